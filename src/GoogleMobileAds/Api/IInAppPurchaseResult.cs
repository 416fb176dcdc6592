namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product id of the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Concludes the in app purchase service.
        /// </summary>
        void FinishPurchase();
    }
}
