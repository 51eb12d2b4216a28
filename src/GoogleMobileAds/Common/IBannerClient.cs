using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Represents an object that can report events from a Google banner ad client.
    //
    // Implementers of this interface should expose all the events in the list.
    // The banner implementation should hook to the appropriate platform
    // event/callback/notification and report it.
    public interface IBannerClient
    {
        // This banner client has loaded an ad.
        event EventHandler<EventArgs> OnAdLoaded;
        
        // This banner client has failed to receive an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This banner client is about to present a full-screen view.
        event EventHandler<EventArgs> OnAdOpening;

        // This banner client has dismissed a full-screen view.
        event EventHandler<EventArgs> OnAdClosed;

        // This banner client will be leaving the application
        // (e.g due to the user clicking on an ad that will launch the app store).
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a new banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a new banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);
        
        // Sends an ad request to the banner client with additional custom targeting data.
        void LoadAd(AdRequest request); 

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Frees the resources used by the current IBannerClient.
        void DestroyBannerView();
    }
}
