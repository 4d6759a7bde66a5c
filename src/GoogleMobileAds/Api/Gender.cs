#region
#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Identifies the user's gender. This information may be used to
    /// personalize advertisements for the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// An unknown gender. This is the default setting.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// A male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// A female gender.
        /// </summary>
        Female = 2
    }
}
