using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Represents an object that can report events from a Google ad loader client.
    //
    // Implementers of this interface should expose all the events in the list.
    // The ad loader implementation should hook to the appropriate platform
    // event/callback/notification and report it.
    public interface IAdLoaderClient
    {
        // This ad loader client has failed to receive an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        
        // This ad loader client has received a custom native template ad.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        
        // Sends an ad request to the ad loader client with additional custom targeting data.
        void LoadAd(AdRequest request);
    }
}
