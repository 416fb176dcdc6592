namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Denotes an entity's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown Gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Male Gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Female Gender.
        /// </summary>
        Female = 2,
    }
}
