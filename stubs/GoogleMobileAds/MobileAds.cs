// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): requested ads load, shown ads are logged and raise their events.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class MobileAds
    {
        public static void Initialize(string appId)
        {
            Debug.Log("[Ads] initialized: " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                // The device id is ignored, unlike the plug-in's builder, which records it on the
                // request for test ads.
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public int Width;
        public int Height;

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        string adUnitId;
        bool loaded;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RewardBasedVideoAd();
                }
                return instance;
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            // Loads at once, with no network call and no load event, where the plug-in loads
            // asynchronously and raises OnAdLoaded or OnAdFailedToLoad.
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // The player watches the video to its end: rewarded, then closed.
        public void Show()
        {
            if (!loaded)
            {
                Debug.Log("[Ads] reward video not loaded");
                return;
            }
            loaded = false;
            Debug.Log("[Ads] reward video shown: " + adUnitId);
            if (OnAdRewarded != null)
            {
                // The reward is always type "reward" with amount 1, raised synchronously inside
                // Show, where the plug-in takes both from the ad unit's settings.
                OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdClosed;

        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                Debug.Log("[Ads] interstitial not loaded");
                return;
            }
            loaded = false;
            Debug.Log("[Ads] interstitial shown: " + adUnitId);
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        // Releases the ad: it can no longer be shown.
        public void Destroy()
        {
            loaded = false;
        }
    }

    public class BannerView
    {
        string adUnitId;
        AdSize size;
        AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        // A loaded banner shows itself.
        public void LoadAd(AdRequest request)
        {
            Show();
        }

        public void Show()
        {
            Debug.Log("[Ads] banner shown: " + adUnitId + " (" + size.Width + "x" + size.Height + ", " + position + ")");
        }

        public void Hide()
        {
            Debug.Log("[Ads] banner hidden: " + adUnitId);
        }
    }
}
