/*
 * Drives the language-selection panel. On Awake, a language saved under "GameLanguage" is applied
 * through LocalizationText and the panel stays hidden. With no saved language, the panel opens
 * with English as the default. Each language button stores a pending choice, highlights its button
 * and previews the choice right away. Save_Btn persists the choice and reloads the first scene so
 * the text refreshes. localizationPanelAppear reopens the panel from the current LocalizationText
 * language and hides the banner while it is open.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{

    /// <summary>
    /// Pending choice; it is written to PlayerPrefs only by Save_Btn, although preview already
    /// pushes it into LocalizationText.
    /// </summary>
    private string language;

    public GameObject langLocalizationPanel;

    public GameObject LocLangText;
    public GameObject LocSaveBtnText;

    [HideInInspector]
    public bool showPanelTesting = false;


    public Color normalBtn, selectedBtn;
    public GameObject Btn_US, Btn_france, Btn_italy, Btn_germany, Btn_spain, Btn_china, Btn_japan;


    // Use this for initialization
    void Awake()
    {
        //check value already saved
        if (PlayerPrefs.HasKey("GameLanguage")) {
            language = PlayerPrefs.GetString("GameLanguage");
            // Applies the stored language before any LocalizedText Start runs, so the scene's text
            // comes up in that language.
            preview();
            langLocalizationPanel.SetActive(false);
            // The "showBanner" flag is "true" only once a language has been saved; on first run it
            // is "false" while the panel is up.
            PlayerPrefs.SetString("showBanner", "true");
        }
        else {
            language = "English";
            langLocalizationPanel.SetActive(true);
            PlayerPrefs.SetString("showBanner", "false");
        }

        Debug.Log(LocalizationText.GetLanguage());
        Debug.Log(PlayerPrefs.GetString("GameLanguage"));
    }

    void Start()
    {
        // Runs after Awake, so every flag button starts out in the normal color even when a
        // language is already saved.
        buttonColorReset();
    }

    private void buttonColorReset()
    {
        Btn_US.GetComponent<Image>().color = normalBtn;
        Btn_france.GetComponent<Image>().color = normalBtn;
        Btn_italy.GetComponent<Image>().color = normalBtn;
        Btn_germany.GetComponent<Image>().color = normalBtn;
        Btn_spain.GetComponent<Image>().color = normalBtn;
        Btn_china.GetComponent<Image>().color = normalBtn;
        Btn_japan.GetComponent<Image>().color = normalBtn;
    }

    /// <summary>
    /// Each Lang_*_Btn follows the same steps: set the name, reset all colors, highlight one
    /// button, then preview. The name must match a value LocalizationText accepts.
    /// </summary>
    public void Lang_English_Btn()
    {
        language = "English";
        buttonColorReset();
        Btn_US.GetComponent<Image>().color = selectedBtn;
        preview();
    }

    public void Lang_French_Btn()
    {
        language = "French";
        buttonColorReset();
        Btn_france.GetComponent<Image>().color = selectedBtn;
        preview();
    }

    public void Lang_Italian_Btn()
    {
        language = "Italian";
        buttonColorReset();
        Btn_italy.GetComponent<Image>().color = selectedBtn;
        preview();
    }

    public void Lang_German_Btn()
    {
        language = "German";
        buttonColorReset();
        Btn_germany.GetComponent<Image>().color = selectedBtn;
        preview();
    }

    public void Lang_Spanish_Btn()
    {
        language = "Spanish";
        buttonColorReset();
        Btn_spain.GetComponent<Image>().color = selectedBtn;
        preview();
    }

    public void Lang_Chinese_Btn()
    {
        language = "Chinese";
        buttonColorReset();
        Btn_china.GetComponent<Image>().color = selectedBtn;
        preview();
    }

    public void Lang_Japanese_Btn()
    {
        language = "Japanese";
        buttonColorReset();
        Btn_japan.GetComponent<Image>().color = selectedBtn;
        preview();
    }

    /// <summary>
    /// Only the panel's own two labels are refreshed here; other LocalizedText labels set their
    /// text once in Start and keep their old text.
    /// </summary>
    private void preview()
    {
        LocalizationText.SetLanguage(language);

        LocLangText.GetComponent<Text>().text = LocalizationText.GetText("language");
        LocSaveBtnText.GetComponent<Text>().text = LocalizationText.GetText("saveBtn");
    }

    public void Save_Btn()
    {
        // Persisting the choice means the Awake branch is taken on the next load.
        PlayerPrefs.SetString("GameLanguage", language);

        langLocalizationPanel.SetActive(false);
        AdManager.Instance.ShowBanner();
        // Reloading the first scene makes every LocalizedText run Start again and fetch text in
        // the new language.
        SceneManager.LoadScene(0);
    }

    public void localizationPanelAppear()
    {
        // Highlights the button for the active language. An unmatched value highlights nothing,
        // and the panel still opens.
        string val = LocalizationText.GetLanguage();

        if (val.Equals("English")) {
            Btn_US.GetComponent<Image>().color = selectedBtn;
        }else if (val.Equals("French")) {
            Btn_france.GetComponent<Image>().color = selectedBtn;
        }
        else if (val.Equals("Italian")) {
            Btn_italy.GetComponent<Image>().color = selectedBtn;
        }
        else if (val.Equals("German")) {
            Btn_germany.GetComponent<Image>().color = selectedBtn;
        }
        else if (val.Equals("Spanish")) {
            Btn_spain.GetComponent<Image>().color = selectedBtn;
        }
        else if (val.Equals("Chinese")) {
            Btn_china.GetComponent<Image>().color = selectedBtn;
        }
        else if (val.Equals("Japanese")) {
            Btn_japan.GetComponent<Image>().color = selectedBtn;
        }

        langLocalizationPanel.SetActive(true);
        // The banner stays hidden until Save_Btn shows it again.
        AdManager.Instance.HideBanner();
    }

}
