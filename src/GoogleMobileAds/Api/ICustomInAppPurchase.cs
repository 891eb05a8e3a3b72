namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface that represents a custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product id that should be checked in to verify an in-app purchase.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the successful in-app purchase.
        /// </summary>
        /// <param name="resolution">Purchase resolution type.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
