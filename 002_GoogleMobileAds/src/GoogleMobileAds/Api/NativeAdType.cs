namespace GoogleMobileAds.Api
{
    /// <summary>The native ad type.</summary>
    public enum NativeAdType
    {
        /// <summary>Custom native template ad.</summary>
        CustomTemplate
    }
}
