namespace GoogleMobileAds.Api
{
    // Gender options for ad requests.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is the default value of an unset Gender.
        /// </summary>
        Unknown = 0,
        Male,
        Female
    }
}
