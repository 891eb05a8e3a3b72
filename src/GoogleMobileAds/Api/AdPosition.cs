namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The values that specify the placement for the AdView on the device screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0 and the default; reordering changes each member's integer value.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
