namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position of the banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The ad view is positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// The ad view is positioned at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// The ad view is positioned at the top-left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The ad view is positioned at the top-right of the screen
        /// </summary>
        TopRight,

        /// <summary>
        /// The ad view is positioned at the bottom-left of the screen
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The ad view is positioned at the bottom-right of the screen.
        /// </summary>
        BottomRight
    }

    /// <summary>
    /// The gender of the user making the ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The value of gender is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The ad request is on behalf of a male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// The ad request is on behalf of a female.
        /// </summary>
        Female = 2
    }
}
