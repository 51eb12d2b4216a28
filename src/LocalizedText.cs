/*
 * Sets the sibling Text component once at Start from the localization key in TextKey, so it does
 * not update on a later language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour
{
    public string TextKey;

    void Start()
    {
        Text text = GetComponent<Text>();
        text.text = LocalizationText.GetText(TextKey);
    }
}
