namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This enum is to specify gender while you doing targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Selecting gender as unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Selecting gender as Male.
        /// </summary>
        Male,

        /// <summary>
        /// Selecting gender as Female.
        /// </summary>
        Female
    };
}
