/*
 * Shows help content as a popup page that removes itself from the popup stack when its close
 * control is tapped.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;

namespace IxlaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPopupPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        public HelpPopupPage()
        {
            InitializeComponent();
        }

        void OnCloseButtonTapped(object sender, System.EventArgs e)
        {
            // Pops the topmost popup through the Rg.Plugins.Popup navigation extension, without
            // awaiting the returned task.
            Navigation.PopPopupAsync();
        }
    }
}
