namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Native Ad Types
    /// </summary>
    public struct NativeAdTypes
    {
        /// <summary>
        /// A bool value indicating whether the native ad request accepts custom template ad.
        /// </summary>
        public bool customTemplateAd;

        /// <summary>
        /// Will be false. Reserved for future use.
        /// </summary>
        public bool appInstallAd;

        /// <summary>
        /// Will be false. Reserved for future use.
        /// </summary>
        public bool contentAd;
    }
}
