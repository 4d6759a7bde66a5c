namespace GoogleMobileAds.Api
{
    /// <summary>The location where an ad will be positioned when shown.</summary>
    public enum AdPosition
    {
        /// <summary> Ad appears at top-center. </summary>
        Top,

        /// <summary>Ad appears at bottom-center.</summary>
        Bottom,
    }
}
