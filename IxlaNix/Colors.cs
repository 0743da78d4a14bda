using Xamarin.Forms;

namespace IxlaNix
{
    /// <summary>
    /// Colours shared by the pages and the navigation bar.
    /// </summary>
    public static class Colors
    {
        public static readonly Color NavigationBarColor = Color.FromHex("#015e9f");
        public static readonly Color NavigationBarTextColor = Color.White;
        /// <summary>
        /// Shown while clockings wait to be uploaded.
        /// </summary>
        public static readonly Color NavigationBarColorRed = Color.Red;
        public static readonly Color BackgroundColor = Color.FromHex("#F5F5F5");
        public static readonly Color SeparatorColor = Color.FromHex("#89867e");
        public static readonly Color GroupBackgroundColor = Color.LightGray;
    }
}
