using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
    public class AdsAndStoreTests : GameTest
    {
        /// <summary>
        /// Prefix of every printed interstitial line; the tests look for it with the loaded or
        /// shown suffix.
        /// </summary>
        const string Interstitial = "Interstitial ca-app-pub-0000000000000000/0000000002: ";

        static Purchaser Purchaser => Named("Purchaser").GetComponent<Purchaser>();

        /// <summary>
        /// Runs the same tap count times in one Run and returns what those taps printed.
        /// </summary>
        string Calls(int count) => Run(Enumerable.Repeat("tap AdManager.ShowIntersistial", count).ToArray());

        [Fact]
        public void AdsStartOnceWithTheBannerHiddenOnFirstLaunch()
        {
            Assert.Contains("Ads initialized: ca-app-pub-0000000000000000~0000000000", Output);
            Assert.Contains(Interstitial + "loaded", Output);
            Assert.Contains("Rewarded video ca-app-pub-0000000000000000/0000000003: loaded", Output);
            Assert.False(BannerShown);
            AdManager first = AdManager.Instance;
            string again = Run("load Main");
            Assert.Same(first, AdManager.Instance);
            // Reloading Main must not leave a second AdManager beside the kept first one.
            Assert.Single(Host.Objects, gameObject => gameObject.GetComponent<AdManager>() != null);
            Assert.DoesNotContain("Ads initialized", again);
        }

        [Fact]
        public void BannerShowsAndHides()
        {
            Run("tap AdManager.ShowBanner");
            Assert.True(BannerShown);
            Run("tap AdManager.HideBanner");
            Assert.False(BannerShown);
        }

        [Fact]
        public void InterstitialShowsOnTheSixthCallAndReloadsFourSecondsLater()
        {
            // Five calls show nothing, and the sixth shows the loaded interstitial.
            Assert.DoesNotContain(Interstitial + "shown", Calls(5));
            Assert.Contains(Interstitial + "shown", Calls(1));
            // Taking wait's count as frames of 1/60 s, 230 frames is about 3.83 s, which is short
            // of four seconds. The next 10 frames bring the total to 240 frames, exactly 4 s.
            Assert.DoesNotContain(Interstitial + "loaded", Run("wait 230"));
            Assert.Contains(Interstitial + "loaded", Run("wait 10"));
        }

        [Fact]
        public void InterstitialCountSkipsAShowWithNothingLoadedAndReplacesThePendingReload()
        {
            Assert.Equal(1, Count(Calls(6), Interstitial + "shown"));
            // The second six calls meet an interstitial that is still reloading, so none is shown.
            // Over the following 300 frames (5 s), only one load finishes.
            string printed = Calls(6) + Run("wait 300");
            Assert.Equal(0, Count(printed, Interstitial + "shown"));
            Assert.Equal(1, Count(printed, Interstitial + "loaded"));
            // After the reload the count runs again, so six more calls show one interstitial.
            Assert.Equal(1, Count(Calls(6), Interstitial + "shown"));
        }

        [Fact]
        public void RewardedVideoRewardsAndReloads()
        {
            // giveReward is private and holds text, so it is read by reflection.
            FieldInfo giveReward = typeof(AdManager).GetField("giveReward", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True(AdManager.Instance.isAdLoadedForShow());
            AdManager.Instance.ShowRewarded();
            Assert.Equal("Yes", giveReward.GetValue(AdManager.Instance));
            Assert.False(AdManager.Instance.isAdLoadedForShow());
            Assert.Contains("Rewarded video ca-app-pub-0000000000000000/0000000003: shown", Output);
            // At 110 frames the reward flag is back to No, but no new video has loaded; by 120
            // frames one has.
            Run("wait 110");
            Assert.Equal("No", giveReward.GetValue(AdManager.Instance));
            Assert.False(AdManager.Instance.isAdLoadedForShow());
            Run("wait 10");
            Assert.True(AdManager.Instance.isAdLoadedForShow());
        }

        [Fact]
        public void StoreInitialisesOnce()
        {
            Assert.Equal(1, Count(Output, "Store: initializing"));
            Assert.Contains("OnInitialized: PASS", Output);
            Assert.DoesNotContain("Store: initializing", Run("load Main"));
        }

        [Fact]
        public void BuyingRemoveAdsAnswersUnpaid()
        {
            string printed = Run("tap Purchaser.BuyRemoveAds");
            Assert.Contains("Purchasing product asychronously: 'removeads'", printed);
            Assert.Contains("OnPurchaseFailed: FAIL. Product: 'removeads', PurchaseFailureReason: PaymentDeclined", printed);
            Assert.DoesNotContain("you purchased remove ads", printed);
        }

        [Fact]
        public void PurchaseBranches()
        {
            // Pays only the next purchase, so the second tap fails again.
            StandInStore.PayNextPurchase();
            Assert.Contains("you purchased remove ads", Run("tap Purchaser.BuyRemoveAds"));
            Assert.Contains("OnPurchaseFailed", Run("tap Purchaser.BuyRemoveAds"));
            Purchaser.ProcessPurchase(new PurchaseEventArgs(new Product("coins")));
            Assert.Contains("ProcessPurchase: FAIL. Unrecognized product: 'coins'", Output);
        }

        [Fact]
        public void PurchasingBeforeTheStoreAnswersIsNotInitialized()
        {
            // The store is forgotten and set up again, and its answer waits for the end of the
            // frame. Until one frame runs, buying and restoring report that the store is not
            // initialized.
            ForgetStore();
            Purchaser.InitializePurchasing();
            Purchaser.BuyRemoveAds();
            Purchaser.RestorePurchases();
            Assert.Contains("BuyProductID FAIL. Not initialized.", Output);
            Assert.Contains("RestorePurchases FAIL. Not initialized.", Output);
            Assert.Contains("OnInitialized: PASS", Run("wait 1"));
        }

        [Fact]
        public void RestoreIsForAppleOnly()
        {
            Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", Run("tap Purchaser.RestorePurchases"));
            // Application.platform is static and stays IPhonePlayer until Host.Reset sets Android
            // again.
            Application.platform = RuntimePlatform.IPhonePlayer;
            string printed = Run("tap Purchaser.RestorePurchases");
            Assert.Contains("RestorePurchases started ...", printed);
            Assert.Contains("RestorePurchases continuing: True. If no further messages, no purchases available to restore.", printed);
            Assert.DoesNotContain("you purchased", printed);
        }
    }
}
