namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines the interface that the mobile ads implementation must provide.
    /// </summary>
    public interface IMobileAdsClient
    {
        // Initialize the Google Mobile Ads SDK with an AdMob app ID.
        void Initialize(string appId);

        // Sets the app's volume.
        void SetApplicationVolume(float volume);

        // Indicates that this app is muted.
        void SetApplicationMuted(bool muted);

        // Informs AdMob on whether a pause should happen when an iOS app moves to background.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
