namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a person's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, the value an unassigned Gender holds.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
