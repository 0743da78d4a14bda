/*
 * Walks the user through the job costing levels one at a time and fills the LevelNCode and
 * LevelNDescription properties of the clock item passed in, then saves that item as a punch. The
 * fields _currentLevel and _currentCode drive GetLevelCodesFromDatabase, which filters the job
 * matrix by employee, level, parent code and search text. OnNextButtonClicked records a pick and
 * moves to the next level, and GetLevelCodes reloads the list and offers to clock in once a level
 * has no codes left. A second list shows the code sets of earlier clockings, and picking one
 * copies every level and saves at once. The header supplies per-level names and list formats, read
 * through property names built as "Level{n}...".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxlaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobCostingPage : ContentPage
    {
        /// <summary>
        /// Matrix header that supplies each level's name, list format and the IgnoreGeneric filter;
        /// UpdateHeader replaces it, so it can become null.
        /// </summary>
        private JobMatrixDatabaseHeaderItemSettings _header;
        /// <summary>
        /// Punch being built: its level properties are changed in place, and this same instance is
        /// saved or handed to JobCostingExtraPage.
        /// </summary>
        private ClockDatabaseItem _clockDatabaseItem;

        /// <summary>
        /// Chooses whose clocking history is listed and where navigation goes after a save: back
        /// one page when true, to the root when false.
        /// </summary>
        private bool _fromScannerPage;
        /// <summary>
        /// Code picked at the previous level, used as the parent filter for the current one; null
        /// at level 1.
        /// </summary>
        private string _currentCode;
        /// <summary>
        /// 1-based level being chosen; once it passes Constants.JobCostingLevels,
        /// GetLevelCodesFromDatabase returns an empty list, which GetLevelCodes treats as a
        /// finished walk.
        /// </summary>
        private int _currentLevel = 1;
        /// <summary>
        /// Set while the search box is cleared from code, so txtSearch_TextChanged does not start a
        /// search for that change.
        /// </summary>
        private bool _ignoreSearchEvent;

        public JobCostingPage(ClockDatabaseItem clockDatabaseItem, bool fromScannerPage)
        {
            _clockDatabaseItem = clockDatabaseItem;
            _fromScannerPage = fromScannerPage;

            InitializeComponent();

            // The loading indicator is hidden at the end of OnAppearing, after the header, codes
            // and history have loaded or failed.
            DialogService.ShowLoading();
        }

        /// <summary>
        /// Runs again each time the page reappears, for example when returning from
        /// JobCostingExtraPage. The walk restarts at level 1 with no parent code and the punch's
        /// level fields cleared, so no code from an earlier walk is saved with it.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // The header must load first, because the code and history lists read
                // IgnoreGeneric and the Level{n}List formats from it.
                await UpdateHeader();
                _currentLevel = 1;
                _currentCode = null;
                ResetClockitemSelectedCodes();
                listViewSelectedCodes.IsVisible = false;
                listViewPreviousSelectedCodes.IsVisible = false;

                await GetLevelCodes(true);
                await GetPreviousSelectedCodes();

                await JobCostingMatrixLastUpdated();
            }
            catch (Exception)
            {
                await DisplayAlert(Strings.CostingName, "Error loading " + Strings.CostingName.ToLower() + " information", Strings.OK);
            }

            // Runs on success and on failure alike, since the catch above only shows an alert.
            DialogService.HideLoading();
        }

        private async Task UpdateHeader()
        {
            // A new helper is made on each call, and its result replaces the header even when it
            // is null.
            _header = await new JobCostingHelper().GetHeader();
        }

        /// <summary>
        /// Reloads the header and shows its timestamp as day/month/year with 12-hour time; the
        /// label keeps its old text when the header or LastUpdated is null.
        /// </summary>
        private async Task JobCostingMatrixLastUpdated()
        {
            await UpdateHeader();

            if (_header != null)
            {
                if (_header.LastUpdated != null)
                {
                    lblLastUpdated.Text = "Last updated " + ((DateTime)_header.LastUpdated).ToString("dd/MM/yyyy h:mm tt");
                }
            }
        }

        private async void OnRefreshToolbarClicked(object sender, EventArgs e)
        {
            // The toolbar is cleared first so Refresh cannot be tapped again mid-run; each early
            // return puts it back through ShowHideRefreshButton, and the full path does so inside
            // GetLevelCodes.
            ToolbarItems.Clear();

            if (App._isSavingJobCostingMatrix)
            {
                await DisplayAlert(Strings.CostingName, Strings.CostingName + " information is currently being updated in background", Strings.OK);
                ShowHideRefreshButton();
                return;
            }

            await UpdateHeader();

            if (_header != null)
            {
                if (_header.LastUpdated != null)
                {
                    // Throttle: a refresh is refused when the header's timestamp is newer than now
                    // minus Constants.JobCostingRefreshCheckMins minutes.
                    if (_header.LastUpdated > DateTime.Now.AddMinutes(-Constants.JobCostingRefreshCheckMins))
                    {
                        await DisplayAlert(Strings.CostingName, Strings.CostingName + " information was updated within last 2 minutes", Strings.OK);
                        ShowHideRefreshButton();
                        return;
                    }
                }
            }

            await RefreshJobCostingMatrix();
            // Reloads the list at the current level, which is level 1 because
            // ShowHideRefreshButton adds the button only there.
            await GetLevelCodes(false);
        }

        private async Task RefreshJobCostingMatrix()
        {
            // On failure the alert is queued without waiting, and the last-updated label is still
            // refreshed below.
            var resultSavingMatrix = await new JobCostingHelper().SaveJobMatrixData(true, true);

            if (!resultSavingMatrix)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert(Strings.Alert, "Error retrieving " + Strings.CostingName.ToLower() + " information", Strings.OK);
                });
            }

            await JobCostingMatrixLastUpdated();
        }

        /// <summary>
        /// Builds one row per earlier clocking, joining the Display text of each level that has a
        /// code. With codes at levels 1 and 2 the text grows to "A  |  B  |  ", and the trim steps
        /// turn it into "A  |  B". ID, Code and Format end up holding the last filled level, and
        /// only ID is used later, by OnNextButtonClicked. Rows with no codes are dropped. With no
        /// clockings at all, the list stays hidden and the heading is left unchanged.
        /// </summary>
        private async Task GetPreviousSelectedCodes()
        {
            listViewPreviousSelectedCodes.IsVisible = false;

            var resultClockingList = new List<ClockDatabaseItem>();
            // From the scanner page the latest clockings of all employees are listed; otherwise
            // only this employee's.
            if (_fromScannerPage)
            {
                resultClockingList = await App.Database.GetItemsNoEmployeeFilterLatestAsync();
            }
            else
            {
                resultClockingList = await App.Database.GetItemsEmployeeLatestAsync(_clockDatabaseItem.EmployeeCode);
            }
            
            if (resultClockingList.Count >0)
            {
                var previousCodesList = new List<ListViewModel>();
                foreach (var item in resultClockingList)
                {

                    var viewModel = new ListViewModel();
                    for (int i = 1; i <= Constants.JobCostingLevels; i++)
                    {
                        var levelListFormat = JobCostingUtils.GetPropValue(_header, string.Format("Level{0}List", i));

                        var itemCode = JobCostingUtils.GetPropValue(item, string.Format("Level{0}Code", i));
                        var itemDescription = JobCostingUtils.GetPropValue(item, string.Format("Level{0}Description", i));

                        if (!string.IsNullOrEmpty(itemCode))
                        {
                            viewModel.ID = item.ID;
                            viewModel.Format = levelListFormat;
                            viewModel.Code = itemCode;
                            viewModel.Description = itemDescription;
                            viewModel.PreviousSelected += string.Format("{0}  |  ", viewModel.Display);
                        }
                    }

                    if (!string.IsNullOrEmpty(viewModel.PreviousSelected))
                    {
                        viewModel.PreviousSelected = viewModel.PreviousSelected.Trim().TrimEnd('|').Trim();
                    }

                    if (!string.IsNullOrEmpty(viewModel.PreviousSelected))
                    {
                        previousCodesList.Add(viewModel);
                    }
                }

                Device.BeginInvokeOnMainThread(() =>
                {
                    listViewPreviousSelectedCodes.SelectedItem = null;
                    listViewPreviousSelectedCodes.ItemsSource = previousCodesList;

                    listViewPreviousSelectedCodes.IsVisible = true;

                    lblHeading.IsVisible = true;
                    lblHeading.Text = "Previous codes";
                });
            }
        }

        private async Task<List<ListViewModel>> GetLevelCodesFromDatabase(string searchText)
        {
            var result = new List<ListViewModel>();

            // Past the last level there is nothing to pick; the empty list signals GetLevelCodes
            // that the walk is complete.
            if (_currentLevel > Constants.JobCostingLevels)
            {
                return result;
            }

            var resultList = await App.Database.JobMatrix_GetFilterItemsAsync(_clockDatabaseItem.EmployeeCode, _header.IgnoreGeneric, _currentLevel, _currentCode, searchText);

            var codeCalc = string.Format("Level{0}Code", _currentLevel);
            var descriptionCalc = string.Format("Level{0}Description", _currentLevel);

            // Distinct on the anonymous type compares Code and Description by value, so matrix
            // rows that differ only at deeper levels show up as one entry.
            var resultFormatted = resultList.Select(m => new { Code = JobCostingUtils.GetPropValue(m, codeCalc), Description = JobCostingUtils.GetPropValue(m, descriptionCalc) }).Distinct().ToList();

            foreach (var item in resultFormatted)
            {
                var listLevelFormatString = JobCostingUtils.GetPropValue(_header, string.Format("Level{0}List", _currentLevel));
                
                var model = new ListViewModel
                {
                    Code = item.Code,
                    Description = item.Description,
                    Format = listLevelFormatString
                };

                result.Add(model);
            }
                

            return result;
        }

        /// <summary>
        /// With startup true, an empty list only shows a "no information" alert. On a non-search
        /// load that returns nothing, the user is asked whether to clock in. Yes saves and returns.
        /// No restarts the walk at level 1 with cleared codes, a cleared search box and the history
        /// list, and then loads level 1 again.
        /// </summary>
        private async Task GetLevelCodes(bool startup, bool fromSearch = false, string searchText = "")
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Refreshed before the query so the chips show the code picked just before
                    // this call.
                    listViewSelectedCodes.ItemsSource = GetSelectedCodes();
                });

                var listViewLevelCodeList = await GetLevelCodesFromDatabase(searchText);
                if (listViewLevelCodeList.Count == 0 && startup)
                {
                    await DisplayAlert(Strings.CostingName, "No " + Strings.CostingName.ToLower() + " information found", Strings.OK);
                }
                else if (listViewLevelCodeList.Count == 0 && String.IsNullOrEmpty(searchText) && !fromSearch)
                {
                    var resultYesNo = await DisplayAlert(Strings.CostingName, "Clock in using selected codes?", "Yes", "No");
                    
                    if (resultYesNo)
                    {
                        await SaveClockDatabaseItem();
                        return;
                    }

                    {
                        _currentLevel = 1;
                        _currentCode = null;

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            lblHeading.IsVisible = false;
                        });

                        ResetSearchTextBox();

                        await GetPreviousSelectedCodes();
                        ResetClockitemSelectedCodes();

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            listViewSelectedCodes.IsVisible = false;
                            listViewSelectedCodes.ItemsSource = new List<ListViewModel>();
                            listViewSelectedCodes.SelectedItem = null;
                           });
                        
                        listViewLevelCodeList = await GetLevelCodesFromDatabase(string.Empty);
                    }
                }

                SetTitle();

                ShowHideRefreshButton();

                // Stale-result guard: if the box text changed while the query ran, a later
                // TextChanged call owns the list, so these results are dropped.
                if (searchText != txtSearch.Text)
                {
                    return;
                }

                Device.BeginInvokeOnMainThread(() =>
                {
                    listView.ItemsSource = listViewLevelCodeList;
                    listView.SelectedItem = null;

                    // A single match is selected automatically, so Next, or Enter in the search
                    // box, can move on without a tap.
                    if (listViewLevelCodeList.Count==1)
                    {
                        listView.SelectedItem = (listView.ItemsSource as List<ListViewModel>)[0];
                    }
                    else if (listViewLevelCodeList.Count > 1)
                    {
                        listView.ScrollTo((listView.ItemsSource as List<ListViewModel>)[0], ScrollToPosition.Start, false);
                    }
                });
            }
            catch (Exception)
            {
                // Every failure is reduced to one generic alert, which is queued without waiting.
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert(Strings.Alert, "GetLevelCodes Error", Strings.OK);
                });
            }
        }

        /// <summary>
        /// The Refresh item exists only at level 1; at deeper levels the toolbar is left empty.
        /// </summary>
        private void ShowHideRefreshButton()
        {
            ToolbarItems.Clear();
            if (_currentLevel == 1)
            {
                var refreshItem = new ToolbarItem()
                {
                    Text = Strings.Refresh
                };
                refreshItem.Clicked += OnRefreshToolbarClicked;
                ToolbarItems.Add(refreshItem);
            }
        }

        private void ResetSearchTextBox()
        {
            _ignoreSearchEvent = true;
            // Setting Text raises TextChanged, which returns early while the flag is set.
            txtSearch.Text = string.Empty;
            _ignoreSearchEvent = false;
        }

        /// <summary>
        /// Sets every level's code and description to null; Skip relies on this to save a punch
        /// with no costing codes.
        /// </summary>
        private void ResetClockitemSelectedCodes()
        {
            for (int i = 1; i <= Constants.JobCostingLevels; i++)
            {
                JobCostingUtils.SetPropValue(_clockDatabaseItem, string.Format("Level{0}Code", i), null);
                JobCostingUtils.SetPropValue(_clockDatabaseItem, string.Format("Level{0}Description", i), null);
            }
        }

        /// <summary>
        /// Builds one labelled row, "Level n", for each level whose code is not empty; levels
        /// without a code are skipped, not left as blank rows.
        /// </summary>
        private List<ListViewModel> GetSelectedCodes()
        {
            var model = new List<ListViewModel>();
            for (int i = 1; i <= Constants.JobCostingLevels; i++)
            {
                var code = JobCostingUtils.GetPropValue(_clockDatabaseItem, string.Format("Level{0}Code", i));
                var description = JobCostingUtils.GetPropValue(_clockDatabaseItem, string.Format("Level{0}Description", i));

                if (!string.IsNullOrEmpty(code))
                {
                    var levelListFormatString = JobCostingUtils.GetPropValue(_header, string.Format("Level{0}List", i));

                    var itemModel = new ListViewModel
                    {
                        Level = "Level " + i,
                        Code = code,
                        Description = description,
                        Format = levelListFormatString
                    };

                    model.Add(itemModel);
                }
            }
            
            return model;
        }

        private void SetTitle()
        {
            if (_header != null)
            {
                // Names the level now being chosen, using the header's Level{n}Name; with no
                // header the label keeps its old text.
                lblPleaseSelect.Text = "Please select: " + JobCostingUtils.GetPropValue(_header, string.Format("Level{0}Name", _currentLevel));
            }
        }

        /// <summary>
        /// A pick in the current list takes priority over one in the history list. A current pick
        /// stores its code and description at the current level, advances a level and reloads. A
        /// history pick copies every level from the stored clocking, empty ones included, over the
        /// punch and then saves it.
        /// </summary>
        private async void OnNextButtonClicked(object sender, EventArgs e)
        {
            if (listView.SelectedItem == null && listViewPreviousSelectedCodes.SelectedItem == null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert(Strings.Alert, "Please select item from list", Strings.OK);
                });
                
                return;
            }

            var selectedItem = listView.SelectedItem as ListViewModel;
            var previousSelectedItem = listViewPreviousSelectedCodes.SelectedItem as ListViewModel;
            
            if (selectedItem != null)
            {
                DialogService.ShowLoading();

                ResetSearchTextBox();

                // Becomes the parent filter for the next level's query.
                _currentCode = selectedItem.Code;

                JobCostingUtils.SetPropValue(_clockDatabaseItem, string.Format("Level{0}Code", _currentLevel), _currentCode);
                JobCostingUtils.SetPropValue(_clockDatabaseItem, string.Format("Level{0}Description", _currentLevel), selectedItem.Description);

                _currentLevel += 1;

                listViewSelectedCodes.IsVisible = true;
                listViewPreviousSelectedCodes.IsVisible = false;
                lblHeading.IsVisible = true;
                lblHeading.Text = "Selected codes";

                await GetLevelCodes(false);

                DialogService.HideLoading();
            }
            else if (previousSelectedItem != null)
            {
                for (int i = 1; i <= Constants.JobCostingLevels; i++)
                {
                    // Reloads the full clocking by the row's ID, since the row keeps only the
                    // display text and its last level.
                    var previousClocking = await App.Database.GetItemAsync(previousSelectedItem.ID);

                    var codeString = string.Format("Level{0}Code", i);
                    var descriptionString = string.Format("Level{0}Description", i);

                    JobCostingUtils.SetPropValue(_clockDatabaseItem, codeString, JobCostingUtils.GetPropValue(previousClocking, codeString));
                    JobCostingUtils.SetPropValue(_clockDatabaseItem, descriptionString, JobCostingUtils.GetPropValue(previousClocking, descriptionString));
                }

                await SaveClockDatabaseItem();
            }
        }

        /// <summary>
        /// Looks up the codes on the employee's last stored clocking; if any of them has
        /// ShowExtraForm set, the new punch goes to JobCostingExtraPage and is not saved here.
        /// Otherwise SaveItemAsync must report exactly 1, or an alert appears and the page stays.
        /// After a save, App.UpdatePending runs and the page navigates back.
        /// </summary>
        private async Task SaveClockDatabaseItem()
        {
            var employeeLastClocking = await App.Database.GetEmployeeLastClockingAsync(_clockDatabaseItem.EmployeeCode);
            var employeeLastClockDatabaseItem = employeeLastClocking.FirstOrDefault();

            if (employeeLastClockDatabaseItem != null)
            {
                var selectedCodes = await App.Database.JobMatrix_GetByCostingCodesAsync(employeeLastClockDatabaseItem);
                if (selectedCodes.Any(c => c.ShowExtraForm))
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PushAsync(new JobCostingExtraPage(_clockDatabaseItem, employeeLastClockDatabaseItem, selectedCodes, _fromScannerPage));
                    });
                    // Returning from the extra page raises OnAppearing again, which resets the
                    // walk.
                    return;
                }
            }

            var clockResultDatabase = await App.Database.SaveItemAsync(_clockDatabaseItem);
            if (clockResultDatabase != 1)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert(Strings.Alert, Strings.ErrorSavingDatabase, Strings.OK);
                });
                return;
            }

            // Awaited before leaving the page, so it runs only after a successful save.
            await App.UpdatePending();

            if (_fromScannerPage)
            {
                DialogService.ShowLoading();

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync();
                });
            }
            else
            {
                // Uses the punch's CreatedDate, not the time of the save, in the message.
                var punchSuccessMessage = string.Format("Successfully recorded punch entry for {0}", _clockDatabaseItem.CreatedDate.ToString("dd/MM/yyyy h:mm tt"));

                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("Punch Success", punchSuccessMessage, Strings.OK);
                });

                // The success alert is not awaited, so it and the pop to root are queued one after
                // the other on the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopToRootAsync();
                });
            }
        }

        /// <summary>
        /// Saves with every code cleared, so the punch carries no costing codes; it can still be
        /// routed to the extra page.
        /// </summary>
        private async void OnSkipButtonClicked(object sender, EventArgs e)
        {
            ResetClockitemSelectedCodes();
            await SaveClockDatabaseItem();
        }

        private async void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_ignoreSearchEvent)
            {
                return;
            }

            var searchTextInput = ((Entry)sender).Text;

            // fromSearch is true, so a search with no matches never brings up the clock-in prompt.
            await GetLevelCodes(false, true, searchTextInput);
        }

        private void listViewPreviousSelectedCodes_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Tapping one list clears the other's selection, so OnNextButtonClicked sees a pick in
            // only one list.
            listView.SelectedItem = null;
            DependencyService.Get<Forms.Plugin.Abstractions.IKeyboard>().HideKeyboard();
        }

        private void listView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Same rule in the other direction: a tap in the current list clears the history pick.
            listViewPreviousSelectedCodes.SelectedItem = null;
            DependencyService.Get<Forms.Plugin.Abstractions.IKeyboard>().HideKeyboard();
        }

        private void txtSearch_Completed(object sender, EventArgs e)
        {
            // Enter moves on only when an item is already selected, for example the single match
            // chosen automatically by GetLevelCodes.
            if (listView.SelectedItem != null)
            {
                OnNextButtonClicked(sender, e);
            }
        }
    }
}
