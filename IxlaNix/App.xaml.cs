/*
 * Runs the app shell and a background loop that syncs clock punches stored in a local SQLite
 * database. A platform timer calls TimerEventHandler, which runs only for an authenticated, set-up
 * account. It stops the timer and runs three steps in order: refresh the confirmation text,
 * refresh the job-costing matrix, then upload pending clock items and delete purgeable ones. Each
 * upload turns a stored ClockDatabaseItem into a SetClock REST call and writes the outcome back to
 * the item. New punches arrive through MessagingCenter handlers subscribed in OnStart, which save
 * items for the loop to send. Static flags shared by these paths, the running flag above all, let
 * OnSleep halt the loop and keep the timer from restarting.
 */
using Acr.UserDialogs;
using Forms.Plugin.Abstractions;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MireRio.DataContracts;
using IxlaNix.RestModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Xamarin.Forms.Xaml;

namespace IxlaNix
{
    public partial class App : Application
    {
        #region Fields

        /// <summary>
        /// Limits the job-costing error alert to one per run of failures; a successful refresh
        /// clears it so the next failure alerts again.
        /// </summary>
        private static bool _errorMessageShown;
        /// <summary>
        /// Backing field for the lazily created Database property below; it stays null until the
        /// first access.
        /// </summary>
        private static ClockDatabase _database;
        private static IAdvancedTimer _timer;

        /// <summary>
        /// Milliseconds, set in the constructor. It is both the timer interval passed to InitTimer
        /// and the minimum gap between the end of one sync and the start of the next.
        /// </summary>
        private readonly int _clockTimerInterval;

        /// <summary>
        /// Pause after a failed upload before the next item is tried, so a server outage is not hit
        /// once per queued item in quick succession.
        /// </summary>
        private readonly TimeSpan _clockErrorTimerInterval;

        /// <summary>
        /// True while a sync is in progress. SendAndPurgeClocks checks it before each item, so
        /// clearing it in OnSleep makes those loops return early.
        /// </summary>
        private static bool _isTimerEventHandlerRunning;

        /// <summary>
        /// Both stamps start at app start, so the first sync waits one timer interval and the first
        /// confirmation-text fetch waits five minutes.
        /// </summary>
        private static DateTime _lastSync = DateTime.Now;
        private static DateTime _lastConfirmationTextSync = DateTime.Now;
        /// <summary>
        /// Kept static so the static UpdateTitle can recolour the navigation bar.
        /// </summary>
        public static NavigationPage _nav;

        /// <summary>
        /// Set only while the job-costing matrix save is awaited in UpdateJobCosting; OnSleep also
        /// clears it.
        /// </summary>
        public static bool _isSavingJobCostingMatrix;

        #endregion Fields

        #region Constructors

        public App()
        {
            // Both intervals are set before InitializeComponent and before OnStart reads
            // _clockTimerInterval to set up the timer.
            _clockTimerInterval = 5000;
            _clockErrorTimerInterval = new TimeSpan(0, 0, 25);

            InitializeComponent();

            _nav = new NavigationPage(new MenuPage())
            {
                BarBackgroundColor = Colors.NavigationBarColor,
                BarTextColor = Colors.NavigationBarTextColor
            };

            MainPage = _nav;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Opens the database on first use at a platform-specific path from IFileHelper; later
        /// calls return the same instance.
        /// </summary>
        public static ClockDatabase Database
        {
            get
            {
                if (_database == null)
                {
                    _database = new ClockDatabase(
                        DependencyService.Get<IFileHelper>().GetLocalFilePath("ClockDBSQLite.db3", Constants.DatabaseFolder));
                }
                return _database;
            }
        }

        #endregion Properties

        #region Methods

        private async void TimerEventHandler(object o, EventArgs e)
        {
            // Some devices have slow SQL queries and can generate multiple entries
            // We also need to put a little more time between the clock events unless it is the same time
            if ((DateTime.Now - _lastSync).TotalMilliseconds < _clockTimerInterval) return;

            // The running flag stops a second timer tick from overlapping a sync that is still in
            // progress. Timer events can fire again before the awaited work below finishes, so it
            // is set before the first await.
            if (_isTimerEventHandlerRunning) return;
            _isTimerEventHandlerRunning = true;

            // If credentials are not usable, the running flag is cleared without stopping the
            // timer or touching _lastSync, so the next tick checks again.
            var security = await AccountService.RetrieveCredentials();

            if (!security.IsAuthenticated || !security.IsSetupComplete)
            {
                _isTimerEventHandlerRunning = false;
                return;
            }

            try
            {
                // The timer is stopped for the whole sync, and the finally block restarts it
                // unless the app went to sleep meanwhile. This holds even if any step throws.
                StopTimer();

                // Each step runs on the thread pool and is awaited before the next, so the order
                // is fixed: confirmation text, then job costing, then uploads.
                await Task.Run(async () =>
                {
                    await UpdateConfirmationText(security).ConfigureAwait(false);
                });

                await Task.Run(async () =>
                {   
                    await UpdateJobCosting(security).ConfigureAwait(false);
                });

                await Task.Run(async () =>
                {
                    await SendAndPurgeClocks().ConfigureAwait(false);
                });
            }
            catch
            {
            }
            finally
            {   
                // _lastSync is set when the handler finishes, so the next sync starts at least
                // 5000 ms after the previous one ended. OnSleep clears the running flag and stops
                // the timer; OnResume starts it again.
                _lastSync = DateTime.Now;
                // Still true only if OnSleep did not run during the sync; in that case the timer
                // stays stopped until OnResume.
                if (_isTimerEventHandlerRunning)
                {
                    _isTimerEventHandlerRunning = false;
                    StartTimer();
                }
            }
        }

        private async Task UpdateConfirmationText(SecurityLocal security)
        {
            // Update only every 5 minutes
            if(_lastConfirmationTextSync > DateTime.Now.AddMinutes(-5)) return;
            // The stamp is set before the fetch, so a failed or null fetch also waits another five
            // minutes.
            _lastConfirmationTextSync = DateTime.Now;
            var result = await new ClockSettingsHelper().GetClockSettings();
            if(result != null)
            {
                // Credentials are rewritten only when the server call succeeded and the text
                // really changed, which avoids a save on every fetch.
                if(result.Log != null && result.Log.Success && security.ConfirmationText != result.ConfirmationText)
                {
                    security.ConfirmationText = result.ConfirmationText;
                    await AccountService.SaveCredentials(security);
                }
            }
        }

        /// <summary>
        /// Refreshes the job-costing matrix when job costing is enabled and the stored header's
        /// LastUpdated is older than Constants.JobCostingAutoRefreshCheckHours hours. A missing
        /// header or a null LastUpdated skips the refresh.
        /// </summary>
        private async Task UpdateJobCosting(SecurityLocal security)
        {
            try
            {
                if (security.EnableJobCosting)
                {
                    var headers = await Database.JobMatrixHeader_GetItemAsync();
                    if (headers != null)
                    {
                        if (headers.LastUpdated != null)
                        {
                            if (headers.LastUpdated.Value < DateTime.Now.AddHours(-Constants.JobCostingAutoRefreshCheckHours))
                            {
                                var message = "Updating " + Strings.CostingName.ToLower() + " information please leave app open";

                                Device.BeginInvokeOnMainThread(
                                    () => DialogService.ShowToast(message, false, Constants.TimeSpanThree, ToastPosition.Top));

                                // If SaveJobMatrixData throws, the catch below does not reset this
                                // flag; OnSleep does.
                                _isSavingJobCostingMatrix = true;
                                var result = await new JobCostingHelper().SaveJobMatrixData(true, false);
                                _isSavingJobCostingMatrix = false;

                                if (!result)
                                {
                                    {
                                        if (!_errorMessageShown)
                                        {
                                            _errorMessageShown = true;
                                            Device.BeginInvokeOnMainThread(() => MainPage.DisplayAlert(Strings.Alert, "Error retrieving " + Strings.CostingName.ToLower() + " information", Strings.OK));
                                        }
                                    }
                                }
                                else
                                {
                                    _errorMessageShown = false;
                                    DialogService.ShowToast("Successfully updated " + Strings.CostingName.ToLower() + " information", false, Constants.TimeSpanThree, ToastPosition.Top);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception in the refresh shows a toast on the main thread and is not
                // rethrown, so the upload step still runs.
                Device.BeginInvokeOnMainThread(
                    () => DialogService.ShowToast("Exception updating " + Strings.CostingName.ToLower(), false, Constants.TimeSpanThree, ToastPosition.Top));
            }
        }

        private async Task SendAndPurgeClocks()
        {
            try
            {
                // Send
                var itemsToUpload = await Database.GetItemsToUploadAsync();
                // Sorting by ID ascending sends punches in the order they were saved, so the
                // server receives older clocks first.
                itemsToUpload = itemsToUpload.OrderBy(c => c.ID).ToList();
                foreach (var item in itemsToUpload)
                {
                    // Checked before each item so that OnSleep, which clears the flag, stops the
                    // upload loop between items.
                    if (!_isTimerEventHandlerRunning) return;

                    var success = await ProcessClock(item);

                    // Refreshes the dashboard and scan title after each item, so the "To Upload"
                    // count drops as items are sent.
                    await UpdatePending();

                    // Only a failed item causes the pause; the loop then goes on to the next item
                    // rather than retrying this one now.
                    if (!success) await Task.Delay(_clockErrorTimerInterval);
                }

                // Purge
                var itemsToPurge = await Database.GetItemsToPurgeAsync();
                foreach (var item in itemsToPurge)
                {
                    if (!_isTimerEventHandlerRunning) return;

                    await Database.DeleteItemAsync(item);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes pending-upload displays on every MenuPage and ScanPage in the navigation
        /// stack. It does nothing while a JobCostingExtraPage is on top. Any exception, such as
        /// MainPage not being a NavigationPage, is swallowed.
        /// </summary>
        public static async Task UpdatePending()
        {
            try
            { 
                if ((Application.Current.MainPage as NavigationPage).CurrentPage is JobCostingExtraPage)
                {
                    return;
                }

                foreach (var page in Application.Current.MainPage.Navigation.NavigationStack)
                {
                    if (page is MenuPage)
                    {
                        await ((MenuPage)page).UpdateDashboard();
                    }

                    if (page is ScanPage)
                    {
                        await UpdateTitle(page);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uploads one stored clock and records the result on the item. It returns true only when
        /// the server log reports success. The finally block always saves the item, whether the
        /// call succeeded, failed or threw. Retries is raised only for items not yet synced.
        /// </summary>
        private async Task<bool> ProcessClock(ClockDatabaseItem clockDatabaseItem)
        {
            bool success = false;
            bool ignore = false;
            try
            {
                var osVersion = CrossDeviceInfo.Current.Version;
                var appVersion = CrossDeviceInfo.Current.AppVersion;
                var security = await AccountService.RetrieveCredentials();
                // Tags the upload with app and OS versions, the local item ID and its retry count,
                // e.g. "Label [App:x, OS:y, ID:42, Retry:3]".
                var importLabel = string.Format("{0} [App:{1}, OS:{2}, ID:{3}, Retry:{4}]"
                    , security.ImportLabel, appVersion, osVersion, clockDatabaseItem.ID, clockDatabaseItem.Retries);

                var timeSpan = clockDatabaseItem.CreatedDate.TimeOfDay;

                // Time is minutes since midnight with seconds dropped, e.g. a punch at 14:37:50
                // gives 14*60+37 = 877.
                var clock = new Clock
                {
                    EmployeeCode = clockDatabaseItem.EmployeeCode,
                    Date = clockDatabaseItem.CreatedDate.Date,
                    Time = (timeSpan.Hours * 60) + timeSpan.Minutes,
                    ImportLabel = importLabel,
                    ExportLabel = string.Empty,
                    WorkAreaCode = clockDatabaseItem.WorkAreaCode,
                    Level1Code = clockDatabaseItem.Level1Code,
                    Level2Code = clockDatabaseItem.Level2Code,
                    Level3Code = clockDatabaseItem.Level3Code,
                    Level4Code = clockDatabaseItem.Level4Code,
                    Longitude = clockDatabaseItem.Longitude?.Replace(",", "."),
                    Latitude = clockDatabaseItem.Latitude?.Replace(",", "."),
                    Quantity1 = clockDatabaseItem.Quantity1,
                    Quantity2 = clockDatabaseItem.Quantity2,
                    Quantity3 = clockDatabaseItem.Quantity3,
                    Quantity4 = clockDatabaseItem.Quantity4,
                    Flag1 = clockDatabaseItem.Flag1,
                    Flag2 = clockDatabaseItem.Flag2,
                    Flag3 = clockDatabaseItem.Flag3,
                    Flag4 = clockDatabaseItem.Flag4,
                    Comment1 = clockDatabaseItem.Comment1,
                    Comment2 = clockDatabaseItem.Comment2,
                    Comment3 = clockDatabaseItem.Comment3,
                    Comment4 = clockDatabaseItem.Comment4,
                };

                var setClockRequest = new SetClockRequest
                {
                    ClockList = new List<Clock>
                    {
                       clock
                    }
                };

                var restRequest = new RestCallWrapperRequest
                {
                    postData = await RestServiceHelper.CreatePostData(),
                    setClockRequest = setClockRequest
                };

                var setClockResult = await new RestService().ExecuteAsync(restRequest, "SetClock");

                // Log is cleared first so that it holds only this attempt's server messages, one
                // per line.
                clockDatabaseItem.Log = string.Empty;
                if (setClockResult.SetClockResult != null && setClockResult.SetClockResult.Log != null)
                {
                    foreach (var message in setClockResult.SetClockResult.Log.Messages.ToList())
                    {
                        clockDatabaseItem.Log += string.Format("{0}{1}", message.Description, Environment.NewLine);
                    }
                    clockDatabaseItem.LastUpdated = DateTime.Now;

                    if (setClockResult.SetClockResult.Log.Success)
                    {
                        // On success the server's SessionInfo is kept globally. SyncComplete
                        // blocks the retry increment in finally. The return still runs finally,
                        // which saves the item.
                        Globals.SessionInfo = setClockResult.SetClockResult.SessionInfo;

                        clockDatabaseItem.SyncDate = DateTime.Now;
                        clockDatabaseItem.SyncComplete = true;
                        success = true;
                        return success;
                    }
                }
                else
                {
                    // Reached when the response has no SetClockResult or no log; the wrapper's
                    // Message is stored instead. A log with Success false keeps the server
                    // messages and falls through to return false.
                    clockDatabaseItem.Log = string.Format("{0}{1}{2}", "Error saving - no log available from server: ", setClockResult.Message, Environment.NewLine);
                }
            }
            catch (Exception exc)
            {
                // Exceptions only set Log; the item is still saved below with Retries raised.
                clockDatabaseItem.Log = exc.Message;
            }
            finally
            {
                if (!ignore)
                {
                    if (!clockDatabaseItem.SyncComplete)
                    {
                        clockDatabaseItem.Retries++;
                    }

                    // Save database fields
                    if (await Database.SaveItemAsync(clockDatabaseItem) != 1)
                    {
                        Device.BeginInvokeOnMainThread(() => MainPage.DisplayAlert(Strings.Alert, Strings.ErrorSavingDatabase, Strings.OK));
                    }
                }
            }
            return success;
        }

        protected override void OnStart()
        {
            try
            {
                // The timer is set up with the handler and the 5000 ms interval, then started.
                // StartTimer needs _timer set here, or it throws.
                _timer = DependencyService.Get<IAdvancedTimer>();
                _timer.InitTimer(_clockTimerInterval, TimerEventHandler, true);
                StartTimer();
                      
                // Handles a punch request. If setup is incomplete it replies "SetupNotComplete".
                // If job costing is on and earlier selections exist, it sends them as
                // "Phone_JobCostingInfo" so one can be picked. Otherwise it saves a punch at once,
                // refreshes the UI and badge, and then sends "Phone_JobCostingInfo".
                MessagingCenter.Subscribe<object, MessengingCenterData>(this, "Watch_Punch", async (sender, message) =>
                {  
                    var security = await AccountService.RetrieveCredentials();
                    MessengingCenterData messengingCenterData = new MessengingCenterData();
                    if (security.IsAuthenticated && security.IsSetupComplete && security.EnableJobCosting)
                    {
                        messengingCenterData.PreviousSelectedCodes = await GetPreviousSelectedCodes(security);
                    }
                    if (!security.IsAuthenticated || !security.IsSetupComplete)
                    {
                        MessagingCenter.Send<object, MessengingCenterData>(this, "SetupNotComplete", messengingCenterData);
                    }
                    else
                    {
                        // PreviousSelectedCodes is read only when EnableJobCosting is true; the &&
                        // short-circuit skips it otherwise, and in that case it was filled above
                        // because the user is authenticated and set up.
                        if (security.EnableJobCosting && messengingCenterData.PreviousSelectedCodes.Count > 0)
                        {
                            MessagingCenter.Send<object, MessengingCenterData>(this, "Phone_JobCostingInfo", messengingCenterData);
                        }
                        else
                        {
                            await CreatePunchClock(security);
                            await UpdatePending();
                            await UpdateBadge();
                            MessagingCenter.Send<object, MessengingCenterData>(this, "Phone_JobCostingInfo", messengingCenterData);
                        }
                    }

                });

                // Saves a punch whose level codes and descriptions are copied from the earlier
                // item with ID message.SelectedPreviousCode.
                MessagingCenter.Subscribe<object, MessengingCenterData>(this, "Watch_Punch_JobCosting", async (sender, message) =>
                {
                    var security = await AccountService.RetrieveCredentials();
                    // Create punch clock
                    await CreatePunchClock(security, message.SelectedPreviousCode);
                    await UpdatePending();
                    await UpdateBadge();
                });
                                
                base.OnStart();
            }
            catch (Exception exc)
            {
                // Errors during timer setup or subscription are shown as an alert. Errors inside
                // the message handlers happen later and are not caught here.
                Device.BeginInvokeOnMainThread(() => MainPage.DisplayAlert(Strings.Alert, string.Format("Time Exception: {0}", exc.Message), Strings.OK));
            }
        }

        /// <summary>
        /// Builds one list entry per latest clock item of the employee, joining each non-empty
        /// job-costing level's display text with " | ". Code, Format and Description end up as
        /// those of the last non-empty level. Items without any level code are left out.
        /// </summary>
        private async Task<List<ListViewModel>> GetPreviousSelectedCodes(SecurityLocal security)
        {
            var previousCodesList = new List<ListViewModel>();
            var clockDatabaseItems = await Database.GetItemsEmployeeLatestAsync(security.EmployeeCode);
            if (clockDatabaseItems.Count > 0)
            {
                var jobMatrixDatabaseHeaderItemSettings = await new JobCostingHelper().GetHeader();
                foreach (var clockDatabaseItem in clockDatabaseItems)
                {
                    var listViewModel = new ListViewModel();
                    for (int i = 1; i <= Constants.JobCostingLevels; i++)
                    {
                        // Level names are built as strings and read through JobCostingUtils, so
                        // the header must expose Level{n}List and the clock item must expose
                        // Level{n}Code and Level{n}Description for n from 1 to
                        // Constants.JobCostingLevels.
                        var format = JobCostingUtils.GetPropValue(jobMatrixDatabaseHeaderItemSettings, string.Format("Level{0}List", i));
                        var code = JobCostingUtils.GetPropValue(clockDatabaseItem, string.Format("Level{0}Code", i));
                        var description = JobCostingUtils.GetPropValue(clockDatabaseItem, string.Format("Level{0}Description", i));
                        if (!string.IsNullOrEmpty(code))
                        {  
                            listViewModel.ID = clockDatabaseItem.ID;
                            listViewModel.Format = format;
                            listViewModel.Code = code;
                            listViewModel.Description = description;
                            listViewModel.PreviousSelected += string.Format("{0}  |  ", listViewModel.Display);
                        }
                    }
                    if (!string.IsNullOrEmpty(listViewModel.PreviousSelected))
                    {
                        // Removes the trailing separator, e.g. "A  |  B  |  " trims to "A  |  B
                        // |", loses the '|' to give "A  |  B  ", and trims to "A  |  B".
                        listViewModel.PreviousSelected = listViewModel.PreviousSelected.Trim().TrimEnd('|').Trim();
                    }

                    if (!string.IsNullOrEmpty(listViewModel.PreviousSelected))
                    {
                        previousCodesList.Add(listViewModel);
                    }
                }
            }
            return previousCodesList;
        }

        protected override async void OnSleep()
        {
            // Update the badge
            await UpdateBadge();
            // Runs after the badge query finishes. Clearing the flag makes the upload and purge
            // loops stop at their next check, and it stops the handler's finally block from
            // restarting the timer.
            _isTimerEventHandlerRunning = false;
            _isSavingJobCostingMatrix = false;
            StopTimer();
            base.OnSleep();
        }

        protected override void OnResume()
        {
            // StartTimer does nothing if the timer is already enabled, so a resume while the timer
            // runs does not start it twice.
            StartTimer();
            base.OnResume();
        }

        /// <summary>
        /// Shows the pending upload count in a ScanPage title and turns the bar red while any items
        /// wait. The changes run on the main thread because this is called from thread-pool work.
        /// </summary>
        private static async Task UpdateTitle(Page page)
        {
            if (page == null)
            {
                return;
            }

            if ((Application.Current.MainPage as NavigationPage).CurrentPage is JobCostingExtraPage)
            {
                return;
            }

            try
            {
                var numberToUpload = await Database.GetItemsUploadCountAsync();
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (numberToUpload > 0)
                    {
                        page.Title = string.Format("Scan  (To Upload: {0})", numberToUpload);
                        _nav.BarBackgroundColor = Colors.NavigationBarColorRed;
                    }
                    else
                    {
                        page.Title = "Scan";
                        _nav.BarBackgroundColor = Colors.NavigationBarColor;
                    }
                });
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Sets the app icon badge to the number of items still waiting for upload; any error is
        /// swallowed.
        /// </summary>
        private static async Task UpdateBadge()
        {
            try
            {
                var numberToUpload = await Database.GetItemsUploadCountAsync();

                var badge = DependencyService.Get<IBadge>();
                Device.BeginInvokeOnMainThread(() =>
                {
                    badge.SetBadge(numberToUpload);
                });
            }
            catch 
            {
            }
        }

        private static void StopTimer()
        {
            _timer.StopTimer();
        }

        private static void StartTimer()
        {
            // This guard stops a second start when the finally block and OnResume both call
            // StartTimer.
            if (_timer.IsTimerEnabled) return;

            _timer.StartTimer();
        }

        #endregion Methods

        #region Database Punch Clock
        /// <summary>
        /// Saves a new unsynced punch for the current employee and work area, optionally copying
        /// job-costing levels from an earlier item. It adds the device location when available and
        /// returns the item even if the save failed.
        /// </summary>
        private async Task<ClockDatabaseItem> CreatePunchClock(
                    SecurityLocal security,
                    int? SelectedPreviousCode = null)
        {
            var clockDatabaseItemSave = new ClockDatabaseItem()
            {
                CreatedDate = DateTime.Now,
                LastUpdated = DateTime.Now,
                EmployeeCode = security.EmployeeCode,
                EmployeePreferredName = security.PreferredName,
                WorkAreaCode = security.WorkAreaCode,
                WorkAreaDescription = security.WorkAreaDescription,
                SyncComplete = false // set to be sent
            };

            if (SelectedPreviousCode != null)
            {
                // This was selected for previously code, just fill in the matrix values
                var clockDatabaseItemPrevious = await Database.GetItemAsync((int)SelectedPreviousCode);
                for (int i = 1; i <= Constants.JobCostingLevels; i++)
                {
                    var code = string.Format("Level{0}Code", i);
                    var description = string.Format("Level{0}Description", i);
                    JobCostingUtils.SetPropValue(clockDatabaseItemSave, code, JobCostingUtils.GetPropValue(clockDatabaseItemPrevious, code));
                    JobCostingUtils.SetPropValue(clockDatabaseItemSave, description, JobCostingUtils.GetPropValue(clockDatabaseItemPrevious, description));
                }
            }

            // Get the location
            var ls = new LocationService();
            PositionInfo positionInfo = null;
            // After this ConfigureAwait(false) the rest may run off the UI thread, which is why
            // the save-failure alert below goes through BeginInvokeOnMainThread.
            positionInfo = await ls.GetLocation().ConfigureAwait(false);
            if (positionInfo != null)
            {
                if (positionInfo.Success)
                {
                    var message = string.Format("Longitude: {0}, Latitude: {1}",
                        positionInfo.Position.Longitude, positionInfo.Position.Latitude);
                    // Stored with a dot as decimal separator. If the location is missing or fails,
                    // Longitude and Latitude stay null.
                    clockDatabaseItemSave.Longitude =
                        positionInfo.Position?.Longitude.ToString().Replace(",", ".");
                    clockDatabaseItemSave.Latitude =
                        positionInfo.Position?.Latitude.ToString().Replace(",", ".");
                }
                else
                {
                    var message = string.Concat("Error: ", positionInfo.Message);
                }
            }

            if (await Database.SaveItemAsync(clockDatabaseItemSave) != 1)
            {
                Device.BeginInvokeOnMainThread(() => MainPage.DisplayAlert(Strings.Alert, Strings.ErrorSavingDatabase, Strings.OK));
            }
            return clockDatabaseItemSave;
        }
        
        #endregion
    }
}
