namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specified an in-app purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The in-app purchase has failed.
        /// </summary>
        Failure,

        /// <summary>
        /// The in-app purchase has succeeded.
        /// </summary>
        Success,

        /// <summary>
        /// The in-app purchase has been cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Invalid product.
        /// </summary>
        InvalidProduct
    }
}
