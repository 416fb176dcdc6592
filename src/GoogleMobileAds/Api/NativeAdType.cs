namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Represents a custom template native ad type.
        /// </summary>
        CustomTemplate
    }
}
