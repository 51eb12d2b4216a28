/*
 * Holds references to one list row's title, subtitle and button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WellaZo.UI
{
    public class ScrollableListItem : MonoBehaviour
    {
        public Text title;
        public Text subtitle;
        public Button button;
    }
}
