/*
 * Lets the user choose whether job costing is enabled as the last setup step. Each time the page
 * appears, the stored setting is loaded into a bound view model and a Next toolbar button is
 * added. Next writes the chosen value back into freshly loaded credentials and saves the job
 * matrix data. Only if that save succeeds is setup marked complete and the app returned to the
 * root page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static IxlaNix.Strings;

namespace IxlaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPageSettings : ContentPage
    {
        public LoginPageSettings()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            SecurityLocal loginDataAsAtStartedApp = await AccountService.RetrieveCredentials();

            LoginViewModel userAccount = new LoginViewModel
            {
                EnableJobCosting = loginDataAsAtStartedApp.EnableJobCosting
            };

            BindingContext = userAccount;

            // OnAppearing runs every time the page is shown, so clearing first keeps a single Next
            // button.
            ToolbarItems.Clear();

            var save = new ToolbarItem
            {
                Text = "Next"
            };

            save.Clicked += OnNextButtonClicked;
                
            ToolbarItems.Add(save);
        }

        async void OnNextButtonClicked(object sender, EventArgs e)
        {
            LoginViewModel userAccount = BindingContext as LoginViewModel;
            
            SecurityLocal security = await AccountService.RetrieveCredentials();
            // Only this flag is overwritten; every other stored credential field is kept as
            // loaded.
            security.EnableJobCosting = userAccount.EnableJobCosting;

            JobCostingHelper helper = new JobCostingHelper();
            // On failure, setup stays incomplete and the user remains here to retry.
            if (await helper.SaveJobMatrixData(security.EnableJobCosting, true))
            {
                security.IsSetupComplete = true;               
                await AccountService.SaveCredentials(security);
                await Navigation.PopToRootAsync();
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => {
                    DisplayAlert(Strings.Alert, "Error retrieving " + CostingName.ToLower() + " information", Strings.OK);
                });
            }
        }
    }
}
