/*
 * A list cell with a bindable selected-item background colour, defaulting to Color.Default.
 * Nothing in this class applies the colour; it only stores it through the bindable-property
 * system.
 */
using Xamarin.Forms;

namespace IxlaNix
{
    public class CustomViewCell : ViewCell
    {
        public static readonly BindableProperty SelectedItemBackgroundColorProperty =
            BindableProperty.Create("SelectedItemBackgroundColor", typeof(Color), typeof(CustomViewCell), Color.Default);

        /// <summary>
        /// Sets the selected background color
        /// </summary>
        public Color SelectedItemBackgroundColor
        {
            get => (Color)GetValue(SelectedItemBackgroundColorProperty);
            set => SetValue(SelectedItemBackgroundColorProperty, value);
        }
    }
}
