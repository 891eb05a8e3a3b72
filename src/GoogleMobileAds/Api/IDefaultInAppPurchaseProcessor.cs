namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface for the default in-app purchase processor.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Returns true if purchase is valid, false otherwise.
        /// </summary>
        /// <param name="sku">The SKU of the purchase.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Completes the in-app purchase.
        /// </summary>
        /// <param name="result">The result of the in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// The Android public key.
        /// </summary>
        /// <value>The Android public key.</value>
        string AndroidPublicKey { get; }
    }
}
