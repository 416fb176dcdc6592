namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positioning of an ad view in a subview container.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The ad is positioned at the top of the view.
        /// </summary>
        Top = 0,

        /// <summary>
        /// The ad is positioned at the bottom of the view.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// The ad is positioned at the top left of the view.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// The ad is positioned at the top right of the view.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// The ad is positioned at the bottom left of the view.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// The ad is positioned at the bottom right of the view.
        /// </summary>
        BottomRight = 5
    }
}
