namespace GoogleMobileAds.Api
{
    // Defines the base type of a NativeAd object.
    public enum NativeAdType
    {
        // Indicates a custom native ad, which defines its own
        // presentation. Currently, this is the only supported native ad type.
        CustomTemplate
    }
}
