namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad controls placement values in a banner ad view. This specifies where in the
    /// safe area the banner is placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Later members count up from 0 (Bottom 1 through Center 6), so reordering changes their
        /// values.
        /// </summary>
        Top = 0,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    /// <summary>
    /// Represents the ad's possible gender choices.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// 0 is also the default value of an unassigned Gender.
        /// </summary>
        Unknown = 0,
        Male,
        Female
    }

    /// <summary>
    /// Native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom native ad template.
        /// </summary>
        CustomTemplate
    }
}
