namespace GoogleMobileAds.Api
{
    /// <summary>A user's gender.</summary>
    public enum Gender
    {
        /// <summary>Unknown.</summary>
        Unknown,
        /// <summary>Male.</summary>
        Male,
        /// <summary>Female.</summary>
        Female
    }
}
