namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product id of the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the in-app purchase.
        /// </summary>
        /// <param name="resolution">Resolution type.</param> 
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
