using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A client protocol for a object that initializes Mobile Ads.
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Takes the app id rather than an ad unit id.
        /// </summary>
        void Initialize(string appId);
    }
}
