using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface defining the client API for native ad loaders.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Load outcomes arrive through these events; LoadAd returns nothing.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs>
                      OnCustomNativeTemplateAdLoaded;
        
        // Load an ad.
        void LoadAd(AdRequest request);
    }
}
