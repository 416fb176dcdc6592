namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the object responsible for processing in-app purchases.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the completed in app purchase.
        /// </summary>
        /// <param name="result">In App Purchase Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether a given sku is a valid purchase.
        /// </summary>
        /// <returns><c>true</c>, if valid purchase, <c>false</c> otherwise.</returns>
        /// <param name="sku">Product Id.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
