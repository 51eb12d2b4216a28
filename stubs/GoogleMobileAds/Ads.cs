// Stand-in for the Google Mobile Ads plugin: ads load at once; a banner keeps whether it is visible;
// an interstitial or rewarded video is used up when shown, and the rewarded video raises its
// reward. What the user would see is printed. AdPosition and the client interfaces are the
// plugin's own files in src.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("Ads initialized: " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    public class BannerView
    {
        readonly string adUnitId;

        /// <summary>The position is src's AdPosition, which this library cannot name.</summary>
        public BannerView(string adUnitId, AdSize adSize, Enum position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Console.WriteLine("Banner " + adUnitId + ": loaded, shown");

        public void Show() => Console.WriteLine("Banner " + adUnitId + ": shown");

        public void Hide() => Console.WriteLine("Banner " + adUnitId + ": hidden");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("Interstitial " + adUnitId + ": loaded");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("Interstitial " + adUnitId + ": shown");
            }
        }
    }

    public class RewardBasedVideoAd
    {
        string adUnitId;
        bool loaded;

        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        internal static void Restart() => Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = true;
            Console.WriteLine("Rewarded video " + adUnitId + ": loaded");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("Rewarded video " + adUnitId + ": shown");
                OnAdRewarded?.Invoke(this, new Reward());
            }
        }
    }
}
