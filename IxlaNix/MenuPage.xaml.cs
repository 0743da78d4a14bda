/*
 * Runs the main menu page. Each time it appears, it checks whether the sync service answers and
 * loads the stored credentials. It then shows either the menu with dashboard counts and a costing
 * warning, or only the continue option that leads to login. Button handlers open the clockings
 * tabs, record a punch, show the device position, open help, scan a code or go to the account
 * page. A punch builds a clock record from the credentials plus an optional GPS fix, then either
 * hands it to the job costing page or saves it locally and refreshes the dashboard. Label, title
 * and alert updates are sent to the main thread.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using IxlaNix.RestModels;
using Plugin.Geolocator.Abstractions;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;



namespace IxlaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        /// <summary>
        /// Adds the Account toolbar item in code, next to the controls built by
        /// InitializeComponent.
        /// </summary>
        public MenuPage()
        {
            InitializeComponent();

            var toolbarItem = new ToolbarItem
            {
                Text = "Account",
            };
            toolbarItem.Clicked += OnAccountToolbarClicked;
            this.ToolbarItems.Add(toolbarItem);

            // Only the left side gets padding; the other sides of the new Thickness stay zero.
            StackNavigationIcon.Padding = new Thickness(){Left = 60};
        }

        /// <summary>
        /// Runs on every appearance, so returning from login or costing pages refreshes the title,
        /// counts and menu visibility.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Started without awaiting, so the online check runs alongside the credential load;
            // its result reaches the title later through the main thread.
            CheckSyncServiceOnline();


            var security = await AccountService.RetrieveCredentials();


            // Both flags must be true; an authenticated account whose setup is not complete still
            // gets only the continue option.
            if (security.IsAuthenticated && security.IsSetupComplete)
            {
                // Counts are refreshed before the costing check, so the bar colour is set even if
                // the costing toast follows.
                await UpdateDashboard();

                await UpdateDashboardCosting();

                txtCredentials.Text = $"Subdomain: {security.Subdomain}   Username: {security.Username}   Version: {Plugin.DeviceInfo.CrossDeviceInfo.Current.AppVersion}";
                StackContinue.IsVisible = false;
                StackMenu.IsVisible = true;
                // The scan button and its separator share one visibility value taken from the
                // credentials.
                scanButton.IsVisible = scanButtonSeparator.IsVisible = security.IsQRCodeMenuItemVisible;
            }
            else
            {
                txtCredentials.Text = string.Empty;
                StackMenu.IsVisible = false;
                StackContinue.IsVisible = true;
            }
        }

        /// <summary>
        /// Reads the failed and pending counts from the local database and shows a label only for a
        /// count above zero. For example, 2 failed and 0 pending shows "Clock Syncs Failed: 2",
        /// hides the pending label and turns the bar red because the sum is 2. Any exception is
        /// swallowed, leaving the labels as they were.
        /// </summary>
        public async Task UpdateDashboard()
        {
            try
            {
                var noFails = await App.Database.GetItemsFailedCountAsync();
                var noPending = await App.Database.GetItemsPendingCountAsync();

                // Called from the punch flow after ConfigureAwait(false), so the label and bar
                // changes are marshalled to the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (noFails > 0)
                    {
                        this.txtDashboardFailures.Text = $"Clock Syncs Failed: {noFails}";
                        this.txtDashboardFailures.IsVisible = true;
                    }
                    else
                    {
                        this.txtDashboardFailures.Text = string.Empty;
                        this.txtDashboardFailures.IsVisible = false;
                    }

                    if (noPending > 0)
                    {
                        this.txtDashboardPending.Text = $"Clock Syncs Pending: {noPending}";
                        this.txtDashboardPending.IsVisible = true;
                    }
                    else
                    {
                        this.txtDashboardPending.Text = string.Empty;
                        this.txtDashboardPending.IsVisible = false;
                    }

                    if (noFails + noPending > 0)
                        App._nav.BarBackgroundColor = Colors.NavigationBarColorRed;
                    else
                        App._nav.BarBackgroundColor = Colors.NavigationBarColor;
                });                
            }
            catch {}
        }

        /// <summary>
        /// Skipped entirely while the app flag for saving the costing matrix is set. Otherwise,
        /// with costing enabled, a matrix header whose LastUpdated is earlier than now minus the
        /// configured hours raises a toast. A missing header or a null LastUpdated shows nothing,
        /// and exceptions are swallowed.
        /// </summary>
        public async Task UpdateDashboardCosting()
        {
            try {
                if (!App._isSavingJobCostingMatrix)
                {
                    var security = await AccountService.RetrieveCredentials();

                    if (security.EnableJobCosting) {
                        var matrix = await App.Database.JobMatrixHeader_GetItemAsync();
                        if (matrix != null)
                        {

                            if (matrix.LastUpdated != null)
                            {
                                if(matrix.LastUpdated.Value < DateTime.Now.AddHours(-Constants.JobCostingAutoRefreshCheckHours))
                                {
                                    Device.BeginInvokeOnMainThread(() =>
                                    {

                                        DialogService.ShowToast("Costing information older than 16 hours", false, Constants.TimeSpanFour, Acr.UserDialogs.ToastPosition.Top);
                                    });
                                }
                            }

                         }

                    }

                }

            } catch { }

        }





        /// <summary>
        /// Asks the REST service for its "Online" result and appends "(Offline)" to the title when
        /// the result is null or false.
        /// </summary>
        private async Task CheckSyncServiceOnline()
        {
            var title = "Menu";
            var request = new RestCallWrapperRequest();

            var restCallConfig = new RestService();
            var response = await restCallConfig.ExecuteAsync(request, "Online");

            if (response.OnlineResult == null || response.OnlineResult == false)
                title += "  (Offline)";

            Device.BeginInvokeOnMainThread(() =>
            {
                this.Title = title;
            });

        }

        /// <summary>
        /// Blocks the account change while any clocking is still waiting to upload.
        /// </summary>
        async void OnAccountToolbarClicked(object sender, EventArgs e)
        {
            var items = await App.Database.GetItemsToUploadAsync();

            if (items.Count > 0)
            {
                await DisplayAlert("Account", "All clockings must be processed first", "OK");

            }
            else
            {
                var toolbarItem = sender as ToolbarItem;
                // The handler is detached while the login page is pushed so that repeated taps do
                // not push several pages; it is reattached once the push finishes.
                toolbarItem.Clicked -= OnAccountToolbarClicked;
                await Navigation.PushAsync(new LoginPage());
                toolbarItem.Clicked += OnAccountToolbarClicked;
            }
        }

        /// <summary>
        /// Builds a tabbed page of four clock lists, each filtered by its own ClockListType.
        /// </summary>
        void OnClockListButtonClicked(object sender, EventArgs e)
        {

            var tabbedPage = new Xamarin.Forms.TabbedPage
            {
                Title = "Clockings",
                BackgroundColor = Colors.BackgroundColor,
            };

            if(Device.RuntimePlatform == Device.Android)
            {
                // The tab bar text is set to white on Android only.
                tabbedPage.BarTextColor = Xamarin.Forms.Color.White;
            }

            tabbedPage.Children.Add(new ClockListPage {MyType = ClockListType.Today, Title = "Today", BackgroundColor = Colors.BackgroundColor});
            tabbedPage.Children.Add(new ClockListPage {MyType = ClockListType.Last5Days, Title = "Last 5 Days", BackgroundColor = Colors.BackgroundColor});
            tabbedPage.Children.Add(new ClockListPage {MyType = ClockListType.All, Title = "All", BackgroundColor = Colors.BackgroundColor});
            tabbedPage.Children.Add(new ClockListPage {MyType = ClockListType.Failures, Title = "Failures", BackgroundColor = Colors.BackgroundColor});

            // Swiping between tabs is turned off on Android, so tabs change only by tapping.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage.SetIsSwipePagingEnabled(tabbedPage, false);

             Navigation.PushAsync(tabbedPage);
        }

        /// <summary>
        /// Records a punch: optional confirmation, loading indicator, clock record, GPS fix, then
        /// either the costing page or a direct save.
        /// </summary>
        async void OnPunchButtonClicked(object sender, EventArgs e)
        {
                var security = await AccountService.RetrieveCredentials();

                //1 show warnings
                if (!string.IsNullOrEmpty(security.ConfirmationText))
                {
                    // Without confirmation text the prompt is skipped; answering No ends the punch
                    // before anything is shown or saved.
                    var response = await DisplayAlert("Punch", security.ConfirmationText, "Yes", "No");
                    if (!response) { return; }                
                }

                //2 show loading
                DialogService.ShowLoading("Please wait...");

                //3 save to database
                ClockDatabaseItem clockDatabaseItem = new ClockDatabaseItem()
                {
                    CreatedDate = DateTime.Now,
                    LastUpdated = DateTime.Now,
                    EmployeeCode = security.EmployeeCode,
                    EmployeePreferredName = security.PreferredName,
                    WorkAreaCode = security.WorkAreaCode,
                    WorkAreaDescription = security.WorkAreaDescription,
                    SyncComplete = false
                };


                //4 get GPS
                LocationService location = new LocationService();

                PositionInfo positionInfo = null;
                // ConfigureAwait(false) lets the rest of the method continue off the UI thread,
                // which is why navigation and alerts below go through BeginInvokeOnMainThread.
                positionInfo = await location.GetLocation().ConfigureAwait(false);
                if(positionInfo.Success)
                {
                    // Commas are replaced so coordinates are stored with a dot decimal separator
                    // in any culture, e.g. "51,5" becomes "51.5". After a failed fix, Longitude
                    // and Latitude stay unset.
                    clockDatabaseItem.Longitude = positionInfo.Position?.Longitude.ToString().Replace(",", ".");
                    clockDatabaseItem.Latitude = positionInfo.Position?.Latitude.ToString().Replace(",", ".");
                }

                //5 open job costing page if is enabled
                if (security.EnableJobCosting)
                {
                    // The record is not saved here; it is handed unsaved to the costing page along
                    // with false.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PushAsync(new JobCostingPage(clockDatabaseItem, false));
                    });
                }
                else
                {
                    var saved = await App.Database.SaveItemAsync(clockDatabaseItem);
                    // Exactly one row written counts as success; any other count shows the save
                    // error and no success message.
                    if (saved != 1)
                    {
                        DialogService.HideLoading();
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            DisplayAlert(Strings.Alert, Strings.ErrorSavingDatabase, Strings.OK);
                        });
                        return;
                    }

                    // Refreshes the counts so the new unsynced record shows on the dashboard and
                    // in the bar colour.
                    await this.UpdateDashboard();



                    //6 hide loading
                    DialogService.HideLoading();

                    //7 inform complete
                    var punchSuccessMessage = $"Successfully recorded punch entry for {clockDatabaseItem.CreatedDate.ToString("dd/MM/yyyy h:mm tt")}";
                    // The message uses the record's CreatedDate, written day first with 12-hour
                    // time.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisplayAlert("Punch Success", punchSuccessMessage, Strings.OK);
                    });
                }
        }


        /// <summary>
        /// Removes the current page from the stack, then pushes a new login page.
        /// </summary>
        void OnContinueButtonClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
            Navigation.PushAsync(new LoginPage());
        }

        void HelpButtonClicked(object sender, EventArgs e)
        {
            // Shown as a popup through the Rg popup service, not pushed onto the navigation stack.
            PopupNavigation.Instance.PushAsync(new HelpPopupPage());
        }

        /// <summary>
        /// Shows the current position, or the error message from the location service when no fix
        /// is found.
        /// </summary>
        async void OnPositionButtonClicked(object sender, EventArgs e)
        {
            var location = new LocationService();

            DialogService.ShowLoading("Please wait...");

            string locationString = "Not found";
            PositionInfo positionInfo = null;
            positionInfo = await location.GetLocation().ConfigureAwait(false);
            if(positionInfo.Success)
            {
                locationString = $"Longitude: {positionInfo.Position.Longitude}, Latitude: {positionInfo.Position.Latitude}";
            }
            else
            {
                locationString = "Error: " + positionInfo.Message;
            }
            DialogService.HideLoading();


            // Needed because the location await resumed without the UI context.
            Device.BeginInvokeOnMainThread(() =>
            {
                DisplayAlert("Location", locationString, "OK");
           
            });
        }



        async void OnScanButtonClicked(object sender, EventArgs e)
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
            
            // A camera permission not granted yet is requested; only when the phone refuses it is
            // the user sent to Settings.
            if (status != PermissionStatus.Granted)
            {
                status = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
            }
            if (status != PermissionStatus.Granted)
            {
                await DisplayAlert("Camera", "Camera access is required - please enable in Settings", "OK");
                return;
            }

            // Reached only once camera permission is granted.
            await Navigation.PushAsync(new ScanPage());
        }


    }

}
