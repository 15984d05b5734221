namespace GoogleMobileAds.Api
{
    // Define position of banner view.
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0 and the rest count up by one in declaration order.
        /// </summary>
        Top = 0,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
