/*
 * Checks the cross-promotion panel: it loads its list and shows a game that isn't installed
 * shortly after start, once a session, and its buttons open the store page or close it. List
 * writes a JSON file of chosen games to the temp folder, and UseList points the scene's panel at
 * it before the list loads.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PromotionTests : GameTest
    {
        static readonly string[] Qualifying = { "com.examplestudio.jumpit", "com.examplestudio.stackit" };

        /// <summary>
        /// Takes the text after "PROMOTED APP = " on the first line that begins with it; First
        /// throws if no such line was printed.
        /// </summary>
        static string Promoted(string printed) => printed.Split('\n').First(line => line.StartsWith("PROMOTED APP = ")).Substring("PROMOTED APP = ".Length).Trim();

        /// <summary>A promotion list of its own: the games and their visibility, each with the blank image.</summary>
        static string List(params (string id, string visibility)[] games)
        {
            string file = Path.GetTempFileName();
            // Each game gets its id in GameBundelIDs, its visibility, and an image list of
            // blank.png, which ImgDownloadLink maps to one image path.
            File.WriteAllText(file, "{\"GameBundelIDs\": [" + string.Join(", ", games.Select(game => "\"" + game.id + "\"")) + "], \"Visibility\": {"
                + string.Join(", ", games.Select(game => "\"" + game.id + "\": \"" + game.visibility + "\"")) + "}, "
                + string.Concat(games.Select(game => "\"" + game.id + "\": [\"blank.png\"], ")) + "\"ImgDownloadLink\": {\"blank.png\": \"promo/jumpit.png\"}}");
            return "file://" + file;
        }

        static void UseList(string url) => Named("CrossAppPromotion").GetComponent<crossAppPromotion>().JSONUrl = url;

        [Fact]
        public void PanelShowsAQualifyingGameHalfASecondAfterStart()
        {
            // Nothing loads in the first 28 steps; by step 32 the list is loaded and one
            // qualifying game is shown.
            Assert.DoesNotContain("jsonFileLoaded", Run("wait 28"));
            string printed = Run("wait 4");
            Assert.Contains("Analytics: jsonFileLoaded", printed);
            Assert.Contains("Analytics: PromoAdsShown", printed);
            Assert.Contains(Promoted(printed), Qualifying);
            Assert.True(Named("PromoPanel").activeSelf);
            Sprite sprite = Named("PromoImage").GetComponent<Image>().sprite;
            // A sprite named jumpit is expected at 64 by 32, any other at 48 by 48.
            Assert.Equal(sprite.name == "jumpit" ? 64f : 48f, sprite.rect.width);
            Assert.Equal(sprite.name == "jumpit" ? 32f : 48f, sprite.rect.height);
        }

        [Fact]
        public void PanelShowsOnceASession()
        {
            // Once shown, reloading Main loads nothing more this session.
            Run("wait 40", "load Main");
            Assert.DoesNotContain("jsonFileLoaded", Run("wait 40"));
            Assert.False(Named("PromoPanel").activeSelf);
        }

        [Fact]
        public void GameLinkOpensTheStorePageAndCloses()
        {
            string game = Promoted(Run("wait 40"));
            string printed = Run("tap crossAppPromotion.gameLinkBtn");
            Assert.Contains("Open URL: market://details?id=" + game, printed);
            Assert.Contains("Analytics: PromoGameLinkOpened Promo_GameClick=" + game, printed);
            Assert.False(Named("PromoPanel").activeSelf);
        }

        [Fact]
        public void CloseButtonClosesThePanel()
        {
            Run("wait 40");
            Assert.Contains("Analytics: PromoAdsPanelClosed", Run("tap crossAppPromotion.closeBtn"));
            Assert.False(Named("PromoPanel").activeSelf);
        }

        [Fact]
        public void NothingToShowTriesAgainOnTheNextLoad()
        {
            // A list holding only this app leaves nothing to show; the next load fetches again, so
            // the URL is set once more on the new scene's component.
            string none = List((Application.identifier, "ON"));
            UseList(none);
            Assert.Contains("NOT INSTALLED GAMES COUNT = 0", Run("wait 40"));
            Assert.False(Named("PromoPanel").activeSelf);
            Run("load Main");
            UseList(none);
            Assert.Contains("Analytics: jsonFileLoaded", Run("wait 40"));
        }

        [Fact]
        public void ThisAppHiddenAndInstalledGamesAreLeftOut()
        {
            // This app, the game marked OFF and Scenes.InstalledGame are all dropped, leaving
            // jumpit as the only candidate.
            UseList(List((Application.identifier, "ON"), ("com.examplestudio.dodgeit", "OFF"), (Example.Scenes.InstalledGame, "ON"), ("com.examplestudio.jumpit", "ON")));
            string printed = Run("wait 40");
            Assert.Contains("NOT INSTALLED GAMES COUNT = 1", printed);
            Assert.Equal("com.examplestudio.jumpit", Promoted(printed));
            Assert.True(Named("PromoPanel").activeSelf);
        }
    }
}
