/*
 * Keeps one ad object alive across scenes that loads a rewarded video, an interstitial and a
 * bottom banner at startup, shows the banner only in villageScene, and pays rewards into the
 * static playerData. A rewarded video watched in villageScene grants one cristal. One watched in
 * mainScene multiplies the pending getTrunks into trunks and reloads the scene. Every closed video
 * or interstitial starts a fresh load so the next one is ready.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdmobManager : MonoBehaviour
{
    public static RewardBasedVideoAd rewardBasedVideo;
    public static GameObject admobInstance;
    private InterstitialAd interstitial;
    private BannerView bannerView;
    public GameObject adloadFailedPanel;
    public string rewardAdsId = "YOUR_REWARD_AD_UNIT_ID";
    public string bannerId = "YOUR_BANNER_AD_UNIT_ID";
    public string interstitialId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    void Start()
    {
        // Only the first instance initializes ads, subscribes handlers and survives scene loads.
        // Copies made when a scene is reloaded destroy themselves, so the handlers are never
        // attached twice.
        if (admobInstance == null)
        {
            admobInstance = gameObject;
            MobileAds.Initialize("YOUR_ADMOB_APP_ID");
            rewardBasedVideo = RewardBasedVideoAd.Instance;
           rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            RequestRewardBasedVideo();
            RequestInterstitial();
            RequestBanner();
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Runs on the surviving object after each scene load, so the banner is visible only while
    /// villageScene is active.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (SceneManager.GetActiveScene().name == "villageScene")
        {
            ShowBanner();
        }
        else
        {
            HideBanner();
        }
    }
    public void ShowBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }
    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
    private void RequestBanner()
    {
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        // The banner is hidden right after loading, so it stays off until a villageScene load
        // calls ShowBanner.
        HideBanner();
    }
    private void RequestRewardBasedVideo()
    {
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, rewardAdsId);
        Debug.Log("admob reward request!");
    }


    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name == "villageScene")
        {
            playerData.cristal++;
            playerData.rewardDate = selfAdsManager.rewardDate;
            SaveSystem.SaveShopData();
            selfAdsManager.instance.isReward = false;
        }
        else
        {
            Scene scene = SceneManager.GetActiveScene();
            if (scene.name == "mainScene")
            {
                // Example: with pet slot 2 owned, 100 pending trunks add 800; without it they add
                // 300. getTrunks is then cleared before the scene reloads.
                if (playerData.pets[2] > 0)
                {
                    playerData.trunks += playerData.getTrunks * 8;
                }
                else
                {
                    playerData.trunks += playerData.getTrunks * 3;
                }
                playerData.getTrunks = 0;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // In mainScene the pending trunks are added at the base rate. If the reward handler
        // already ran, getTrunks is 0 and nothing is added.
        RequestRewardBasedVideo();
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name == "mainScene")
        {
            playerData.trunks += playerData.getTrunks;
            playerData.getTrunks = 0;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
    private void RequestInterstitial()
    {
        // When removeAds is set, no interstitial is created. ShowInterstitial checks the same flag
        // before touching the field.
        if (playerData.removeAds == false)
        {
            interstitial = new InterstitialAd(interstitialId);
            interstitial.LoadAd(new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build());
            // The close handler is attached to each new InterstitialAd, because every close
            // destroys the current one and requests a replacement.
            interstitial.OnAdClosed += HandleOnAdClosed;
        }
    }

    public void ShowInterstitial()
    {
        if (playerData.removeAds == false)
        {
            print(interstitial.IsLoaded());
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
            else
            {
                playerData.trunks += playerData.getTrunks;
                interstitial.Destroy();
                RequestInterstitial();
            }
        }
    }
    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        interstitial.Destroy();
        RequestInterstitial();
    }
}
