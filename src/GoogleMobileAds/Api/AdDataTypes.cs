namespace GoogleMobileAds.Api
{
    // Possible positions for an ad view.
    public enum AdPosition
    {
        /// <summary>
        /// Values are numbered from zero in declaration order, so inserting a name shifts every
        /// later number.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    // Describes the gender of the user used for ad targeting.
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
    
    // Indicates the native ad template that was used.
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
