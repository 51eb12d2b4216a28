using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Represents an object that can report events from a Google interstitial ad client.
    //
    // Implementers of this interface should expose all the events in the list.
    // The banner implementation should hook to the appropriate platform
    // event/callback/notification and report it.
    public interface IInterstitialClient
    {
        // This interstitial client has obtained an ad.
        event EventHandler<EventArgs> OnAdLoaded;
        
        // This interstitial has failed to receive an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This interstitial client is about to present a full-screen view.
        event EventHandler<EventArgs> OnAdOpening;

        // This interstitial client is about to be dismissed.
        event EventHandler<EventArgs> OnAdClosed;
        
        // This interstitial client will be leaving the application
        // (e.g due to the user clicking on an ad that will launch the app store).
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Sends an ad request to the interstitial client with additional custom targeting data.
        void LoadAd(AdRequest request);

        // Returns whether the ad has finished loading.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Frees the resources used by the current IInterstitialClient.
        void DestroyInterstitial();
    }
}
