namespace GoogleMobileAds.Api
{
    using UnityEngine;

    /// <summary>
    /// An interface for a custom in-app purchase processor.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when a custom in-app purchase has been initiated.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
