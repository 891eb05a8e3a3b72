namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enumeration of the different types of native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The sole member, so it is also the default value, 0.
        /// </summary>
        CustomTemplate,
    }
}
