using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Represents an object that can report events from a Google Native Express client.
    //
    // Implementers of this interface should expose all the events in the list.
    // The native express implementation should hook to the appropriate platform
    // event/callback/notification and report it.
    public interface INativeExpressAdClient
    {
        
        // This native express client has loaded an ad.
        event EventHandler<EventArgs> OnAdLoaded;
        
        // This native express client has failed to receive an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        
        // This native express  client is about to present a full-screen view.
        event EventHandler<EventArgs> OnAdOpening;
        
        // This native express client has dismissed a full-screen view.
        event EventHandler<EventArgs> OnAdClosed;
        
        // This native express client will be leaving the application
        // (e.g due to the user clicking on an ad that will launch the app store)
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a new native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a new native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Sends an ad request to the native express client with additional custom targeting data.
        void LoadAd(AdRequest request);

        // Shows the native express ad view on the screen.
        void ShowNativeExpressAdView();
        
        // Hides the native express ad view from the screen.
        void HideNativeExpressAdView();

        // Frees the resources used by the current INativeExpressAdClient.
        void DestroyNativeExpressAdView();
    }
}
