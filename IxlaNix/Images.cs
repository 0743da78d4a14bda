namespace IxlaNix
{
    /// <summary>
    /// The images contains file names used within the solution. We use this
    /// structure so that the names are statically defined. The images must
    /// be placed within the Resources/drawable directory before building the
    /// Android application. Similarly for iOS project we need to add an image
    /// set to the Images.xcassets. More details here:
    /// https://developer.xamarin.com/guides/ios/application_fundamentals/working_with_images_in_ios/
    /// </summary>
    public class Images
    {
        /// <summary>
        /// These names must match the platform image resources exactly. GreyCheckmark points to a
        /// file spelled GrayCheckmark.
        /// </summary>
        public static readonly string CancelButton = "CancelButton.png";
        public static readonly string ClockButton = "ClockButton.png";
        public static readonly string GreenCheckmark = "GreenCheckmark.png";
        public static readonly string GreyCheckmark = "GrayCheckmark.png";
        public static readonly string Icon = "Icon512.png";
        public static readonly string Iconv2 = "titlev2.png";
    }
}
