/*
 * Demo swatch button that raises a static event carrying the color of its own Image when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EasyMobile.Demo
{
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(Button))]
    public class ColorChooser : MonoBehaviour
    {
        /// <summary>
        /// The empty default handler lets SelectColor raise the event even when nothing has
        /// subscribed.
        /// </summary>
        public static event System.Action<Color> colorSelected = color => 
        {
            
        };

        Image imgComp;
        Button btnComp;

        void Start()
        {
            imgComp = GetComponent<Image>();
            btnComp = GetComponent<Button>();
            // The listener is added in Start, so clicks before Start have no effect.
            btnComp.onClick.AddListener(SelectColor);
        }

        public void SelectColor()
        {
            colorSelected(imgComp.color);
        }
    }
}
