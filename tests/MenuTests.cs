/*
 * Checks the main menu from a fresh launch with empty prefs: sound toggling and its stored value,
 * link buttons, the info and language panels, language previews and saving, mode buttons, and what
 * a relaunch reads back. A relaunch is a "quit" followed by Launch on the same prefs file, so
 * saved choices carry over while static state starts again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests : GameTest
    {
        /// <summary>
        /// Button tints the language tests expect: Selected on the tapped language button, Normal
        /// on every other one.
        /// </summary>
        static readonly Color Normal = new Color(1f, 1f, 1f), Selected = new Color(1f, 0.8f, 0f);

        [Fact]
        public void StartsIntoTheMenuWithTheLanguagePanelOpen()
        {
            // The constructor has already launched, so this is the first launch state: no saved
            // language, panel open, no banner, sound on and Play Games signed in.
            Assert.True(Named("LanguagePanel").activeSelf);
            Assert.Equal("Language", TextOf("LanguageText"));
            Assert.Equal("Classic", TextOf("classicLabel"));
            Assert.False(BannerShown);
            Assert.Equal("ON", Named("SoundIcon").GetComponent<Image>().sprite.name);
            Assert.Contains("Play Games: signed in", Output);
        }

        [Fact]
        public void SoundButtonTurnsSoundOffAndOn()
        {
            // The toggle pauses the music and stores "OFF"; with sound off, menu sounds print no
            // "Play:" line at all.
            Assert.Contains("Pause: BackgroundMusic", Run("tap MenuManager.soundBtn"));
            Assert.Equal("OFF", PlayerPrefs.GetString("sounds"));
            Assert.Equal("OFF", Named("SoundIcon").GetComponent<Image>().sprite.name);
            Assert.DoesNotContain("Play:", Run("tap MenuManager.gameMenuButtonSound"));
            Run("tap MenuManager.soundBtn");
            Assert.Equal("ON", Named("SoundIcon").GetComponent<Image>().sprite.name);
            Assert.Contains("Play: MenuButtonSound", Run("tap MenuManager.gameMenuButtonSound"));
        }

        [Fact]
        public void AnyStoredSoundValueButOnIsOff()
        {
            // Written before the reload so Main reads it on start; only the exact value "ON"
            // counts as on, so "on" is read as off and the next tap stores "ON".
            PlayerPrefs.SetString("sounds", "on");
            Run("load Main");
            Assert.Equal("OFF", Named("SoundIcon").GetComponent<Image>().sprite.name);
            Assert.DoesNotContain("Play:", Run("tap MenuManager.gameSelectSound"));
            Run("tap MenuManager.soundBtn");
            Assert.Equal("ON", PlayerPrefs.GetString("sounds"));
        }

        [Fact]
        public void LinksOpenTheirUrls()
        {
            // Run returns everything its commands printed, so one string holds all four opened
            // URLs.
            string printed = Run("tap MenuManager.rateBtn", "tap MenuManager.privacyPolicy", "tap MenuManager.facebookPageLink", "tap MenuManager.moreGamesBtn");
            Assert.Contains("Open URL: market://details?id=" + Application.identifier, printed);
            Assert.Contains("Open URL: http://examplestudio.example/privacy-policy/", printed);
            Assert.Contains("Open URL: https://www.facebook.com/examplestudio/", printed);
            Assert.Contains("Open URL: market://search?q=pub:Example+Studio", printed);
        }

        [Fact]
        public void InfoPanelOpensAndCloses()
        {
            Run("tap MenuManager.InfoPanelBtn");
            Assert.True(Named("InfoPanel").activeSelf);
            Run("tap MenuManager.InfoPanelCloseBtn");
            Assert.False(Named("InfoPanel").activeSelf);
        }

        [Fact]
        public void EachLanguageButtonHighlightsItselfAndPreviewsItsTexts()
        {
            // Each row is a language, then the LanguageText and SaveText it should preview.
            string[,] languages =
            {
                { "English", "Language", "Save" }, { "French", "Langue", "Enregistrer" }, { "Italian", "Lingua", "Salva" },
                { "German", "Sprache", "Speichern" }, { "Spanish", "Idioma", "Guardar" }, { "Chinese", "语言", "保存" }, { "Japanese", "言語", "保存" },
            };
            for (int i = 0; i < languages.GetLength(0); i++)
            {
                Run("tap LanguageManager.Lang_" + languages[i, 0] + "_Btn");
                // All seven buttons are checked after every tap, so the previously tapped one must
                // be back to Normal.
                for (int j = 0; j < languages.GetLength(0); j++)
                {
                    Assert.Equal(i == j ? Selected : Normal, Named(languages[j, 0] + "Button").GetComponent<Image>().color);
                }
                Assert.Equal(languages[i, 1], TextOf("LanguageText"));
                Assert.Equal(languages[i, 2], TextOf("SaveText"));
            }
        }

        [Fact]
        public void SavedLanguageRelabelsTheMenuAndOpensTheNextLaunch()
        {
            // Saving stores the name under GameLanguage, closes the panel, shows the banner and
            // relabels the mode labels.
            Run("tap LanguageManager.Lang_French_Btn", "tap LanguageManager.Save_Btn");
            Assert.Equal("French", PlayerPrefs.GetString("GameLanguage"));
            Assert.False(Named("LanguagePanel").activeSelf);
            Assert.True(BannerShown);
            Assert.Equal("Classique", TextOf("classicLabel"));
            Assert.Equal("Maléfique", TextOf("evilLabel"));

            // Reopening the panel hides the banner again and keeps the saved language highlighted.
            Run("tap LanguageManager.localizationPanelAppear");
            Assert.True(Named("LanguagePanel").activeSelf);
            Assert.Equal(Selected, Named("FrenchButton").GetComponent<Image>().color);
            Assert.False(BannerShown);

            // With a language saved, the next launch skips the panel and opens in French with the
            // banner shown.
            Run("quit");
            Launch();
            Assert.False(Named("LanguagePanel").activeSelf);
            Assert.Equal("Langue", TextOf("LanguageText"));
            Assert.Equal("Expert", TextOf("expertLabel"));
            Assert.Equal("Chrono", TextOf("timerLabel"));
            Assert.True(BannerShown);
        }

        [Fact]
        public void ModeButtonsHideTheBannerStartTheMusicAndLoadTheMode()
        {
            foreach (string mode in new[] { "Classic", "Timer", "Evil", "Expert" })
            {
                // The banner is shown first in every round so the mode button's hiding of it is
                // observable; home returns to the menu for the next mode.
                Run("tap AdManager.ShowBanner");
                string printed = Run("tap SceneLoader.gameType_" + mode);
                Assert.False(BannerShown);
                Assert.Contains("Play: BackgroundMusic", printed);
                // The first MonoBehaviour on Ball is typed "<mode>.Player", which tells which mode
                // scene loaded.
                Assert.Equal(mode + ".Player", Named("Ball").GetComponents<MonoBehaviour>()[0].GetType().FullName);
                Run("tap Manager.homeBtn");
            }
            Run("tap MenuManager.soundBtn");
            Assert.DoesNotContain("Play: BackgroundMusic", Run("tap SceneLoader.gameType_Classic"));
        }

        [Fact]
        public void RelaunchReadsBackSoundAndLanguage()
        {
            Run("tap MenuManager.soundBtn", "tap LanguageManager.Lang_German_Btn", "tap LanguageManager.Save_Btn", "quit");
            Launch();
            Assert.Equal("OFF", Named("SoundIcon").GetComponent<Image>().sprite.name);
            Assert.Equal("German", LocalizationText.GetLanguage());
            Assert.Equal("Klassisch", TextOf("classicLabel"));
        }

        [Fact]
        public void MissingKeyGivesTheKeyBack()
        {
            // A key missing from the current language comes back unchanged.
            LocalizationText.SetLanguage("Spanish");
            Assert.Equal("Guardar", LocalizationText.GetText("saveBtn"));
            Assert.Equal("noSuchKey", LocalizationText.GetText("noSuchKey"));
        }
    }
}
