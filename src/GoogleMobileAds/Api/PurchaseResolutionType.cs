namespace GoogleMobileAds.Api
{

    /// <summary>
    /// An enumeration of the different types of in-app purchase resolutions.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so an unset PurchaseResolutionType reads as Failure.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
