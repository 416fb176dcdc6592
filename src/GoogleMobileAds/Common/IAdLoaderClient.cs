using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing; the outcome arrives only through these two events.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // Raised when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when CustomNativeTemplateAd loaded event is received.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> onCustomNativeTemplateAdLoaded;

        // Loads the ad.
        void LoadAd(AdRequest request);
    }
}
