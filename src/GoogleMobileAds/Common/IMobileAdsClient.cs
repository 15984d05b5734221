namespace GoogleMobileAds.Common
{
    // Interface for global Mobile ads actions.
    public interface IMobileAdsClient
    {
        // Initialize the mobile ads SDK.
        void Initialize(string appId);

        // Sets the application's volume level.
        void SetApplicationVolume(float volume);

        // Sets whether the application is muted.
        void SetApplicationMuted(bool muted);

        // Sets whether banner and interstitial ads should automatically
        // pause when the app is backgrounded.
        // NOTE: This method currently goes connects to no-op code on Android.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
