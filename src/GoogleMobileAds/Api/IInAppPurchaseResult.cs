namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface that represents the result of a successful in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product id used in this in-app purchase.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }

        /// <summary>
        /// Signifies the completion of the in-app purchase.
        /// </summary>
        void FinishPurchase();
    }
}
