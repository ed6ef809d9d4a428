namespace GoogleMobileAds.Api
{
    /// <summary>
    ///   This enum is to specify banner position on the screen while banner onAdLoad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// TOP banner placement on the screen.
        /// </summary>
        Top,

        /// <summary>
        /// BOTTOM banner placement on the screen.
        /// </summary>
        Bottom
    };
}
