/*
 * Collects quantities, yes/no flags and comments for an employee's previous clocking entry,
 * showing only the fields that the selected job matrix codes request. The constructor stores the
 * two clock records, the codes and the navigation choice, changes the bar colour and shows a
 * loading dialog. OnAppearing then builds the summary text, reads the job matrix header for field
 * captions, reveals the requested fields and hides the loading dialog. On Next, each visible
 * quantity must be filled in; the visible values are copied onto the previous record, its sync
 * state is reset, and both records are saved before navigating back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace IxlaNix
{
    /// <summary>
    /// This xamarin page is required when special flags are detected in the jobMatrix field 
    /// These flags tell us to get additional information from the user
    /// </summary>
    public partial class JobCostingExtraPage : ContentPage
    {
        /// <summary>
        /// The new clocking record, saved unchanged after the previous entry has been updated.
        /// </summary>
        private ClockDatabaseItem _clockDatabaseItem;
        /// <summary>
        /// The previous clocking entry; it is the only record that receives the values entered on
        /// this page.
        /// </summary>
        private ClockDatabaseItem _employeeLastClockDatabaseItem;
        /// <summary>
        /// Codes whose ShowEnd flags decide which quantity, flag and comment fields appear.
        /// </summary>
        private List<JobMatrixDatabaseItem> _selectedCodes;
        /// <summary>
        /// Chooses the navigation after saving: two pops when true, otherwise back to the root
        /// page.
        /// </summary>
        private bool _fromScannerPage;

        public JobCostingExtraPage(ClockDatabaseItem clockDatabaseItem, ClockDatabaseItem employeeLastClockDatabaseItem, List<JobMatrixDatabaseItem> selectedCodes, bool fromScannerPage)
        {
            _clockDatabaseItem = clockDatabaseItem;
            _employeeLastClockDatabaseItem = employeeLastClockDatabaseItem;
            _selectedCodes = selectedCodes;
            _fromScannerPage = fromScannerPage;
            InitializeComponent();
            // The bar colour set here lasts only while this page is shown, because OnDisappearing
            // sets it back.
            App._nav.BarBackgroundColor = System.Drawing.Color.DarkOrange;
            // The loading dialog stays up until OnAppearing has finished building the fields.
            DialogService.ShowLoading();
        }

        protected override void OnDisappearing()
        {
            App._nav.BarBackgroundColor = Colors.NavigationBarColor;
            base.OnDisappearing();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            txtLine1.Text = "MireRio has detected extra information required for the previous clocking entry";
            // Both placeholders format the same CreatedDate, giving day/month/year followed by
            // 24-hour time.
            txtLine2.Text = string.Format("{0:dd/MM/yyyy} {1:HH:mm}", _employeeLastClockDatabaseItem.CreatedDate, _employeeLastClockDatabaseItem.CreatedDate);
            // Uses += so the text is appended to whatever txtLine3 already holds; level 1 is
            // always added, and levels 2 to 4 are added on new lines only when their code is
            // non-empty.
            txtLine3.Text += string.Format("{0}  {1}", _employeeLastClockDatabaseItem.Level1Code, _employeeLastClockDatabaseItem.Level1Description);
            if(!string.IsNullOrEmpty(_employeeLastClockDatabaseItem.Level2Code))
            {
                txtLine3.Text += Environment.NewLine;
                txtLine3.Text += string.Format("{0}  {1}", _employeeLastClockDatabaseItem.Level2Code, _employeeLastClockDatabaseItem.Level2Description);
            }

            if (!string.IsNullOrEmpty(_employeeLastClockDatabaseItem.Level3Code))
            {
                txtLine3.Text += Environment.NewLine;
                txtLine3.Text += string.Format("{0}  {1}", _employeeLastClockDatabaseItem.Level3Code, _employeeLastClockDatabaseItem.Level3Description);
            }

            if (!string.IsNullOrEmpty(_employeeLastClockDatabaseItem.Level4Code))
            {
                txtLine3.Text += Environment.NewLine;
                txtLine3.Text += string.Format("{0}  {1}", _employeeLastClockDatabaseItem.Level4Code, _employeeLastClockDatabaseItem.Level4Description);
            }

            // Next free grid row for flags, so shown flags are packed into consecutive rows with
            // no gaps.
            int flagRow = 0;

            // The header supplies the captions for every quantity, flag and comment field.
            JobMatrixDatabaseHeaderItem headerItem = await App.Database.JobMatrixHeader_GetItemAsync();

            // A field appears if any selected code requests it. The IsVisible checks stop a later
            // code from placing a flag again or advancing flagRow twice. Rows follow the order
            // flags are found: if the first code requests flag 4 and the second requests flags 1
            // and 4, flag 4 gets row 0 and flag 1 gets row 1.
            foreach(JobMatrixDatabaseItem item in _selectedCodes)
            {
                if(item.ShowEndQuantity1 && layQuantity1.IsVisible==false)
                {
                    layQuantity1.IsVisible = true;
                    lblQuantity1.Text = headerItem.Quantity1Name;
                    txtQuantity1.Placeholder = "Quantity";
                }

                if (item.ShowEndQuantity2 && layQuantity2.IsVisible == false)
                {
                    layQuantity2.IsVisible = true;
                    lblQuantity2.Text = headerItem.Quantity2Name;
                    txtQuantity2.Placeholder = "Quantity";
                }

                if (item.ShowEndQuantity3 && layQuantity3.IsVisible == false)
                {
                    layQuantity3.IsVisible = true;
                    lblQuantity3.Text = headerItem.Quantity3Name;
                    txtQuantity3.Placeholder = "Quantity";
                }

                if (item.ShowEndQuantity4 && layQuantity4.IsVisible == false)
                {
                    layQuantity4.IsVisible = true;
                    lblQuantity4.Text = headerItem.Quantity4Name;
                    txtQuantity4.Placeholder = "Quantity";
                }

                if (item.ShowEndFlag1 && lblFlag1.IsVisible == false)
                {
                    lblFlag1.IsVisible = true;
                    switchFlag1.IsVisible = true;
                    lblFlag1.Text = headerItem.Flag1Name;
                    layFlag.IsVisible = true;
                    Grid.SetRow(lblFlag1, flagRow);
                    Grid.SetRow(switchFlag1, flagRow);
                    flagRow++;
                }

                if (item.ShowEndFlag2 && lblFlag2.IsVisible == false)
                {
                    lblFlag2.IsVisible = true;
                    switchFlag2.IsVisible = true;
                    lblFlag2.Text = headerItem.Flag2Name;
                    layFlag.IsVisible = true;
                    Grid.SetRow(lblFlag2, flagRow);
                    Grid.SetRow(switchFlag2, flagRow);
                    flagRow++;
                }

                if (item.ShowEndFlag3 && lblFlag3.IsVisible == false)
                {
                    lblFlag3.IsVisible = true;
                    switchFlag3.IsVisible = true;
                    lblFlag3.Text = headerItem.Flag3Name;
                    layFlag.IsVisible = true;
                    Grid.SetRow(lblFlag3, flagRow);
                    Grid.SetRow(switchFlag3, flagRow);
                    flagRow++;
                }

                if (item.ShowEndFlag4 && lblFlag4.IsVisible == false)
                {
                    lblFlag4.IsVisible = true;
                    switchFlag4.IsVisible = true;
                    lblFlag4.Text = headerItem.Flag4Name;
                    layFlag.IsVisible = true;
                    Grid.SetRow(lblFlag4, flagRow);
                    Grid.SetRow(switchFlag4, flagRow);
                    flagRow++;
                }

                if (item.ShowEndComment1 && layComment1.IsVisible==false)
                {
                    layComment1.IsVisible = true;
                    lblComment1.Text = headerItem.Comment1Name;
                    txtComment1.Placeholder = "Comment";
                }

                if (item.ShowEndComment2 && layComment2.IsVisible == false)
                {
                    layComment2.IsVisible = true;
                    lblComment2.Text = headerItem.Comment2Name;
                    txtComment2.Placeholder = "Comment";
                }

                if (item.ShowEndComment3 && layComment3.IsVisible == false)
                {
                    layComment3.IsVisible = true;
                    lblComment3.Text = headerItem.Comment3Name;
                    txtComment3.Placeholder = "Comment";
                }

                if (item.ShowEndComment4 && layComment4.IsVisible == false)
                {
                    layComment4.IsVisible = true;
                    lblComment4.Text = headerItem.Comment4Name;
                    txtComment4.Placeholder = "Comment";
                }
            }
            // The separators are shown even when no extra field was revealed.
            imgSeparator1.IsVisible = imgSeparator2.IsVisible = true;
            DialogService.HideLoading();
        }

        private async void OnNextButtonClicked(object sender, EventArgs e)
        {
            // Only quantities are required; flags and comments may be left as they are.
            bool anError = false;
            if(layQuantity1.IsVisible)
            {
                if(string.IsNullOrEmpty(txtQuantity1.Text))
                {
                    anError = true;
                }
            }

            if (layQuantity2.IsVisible)
            {
                if (string.IsNullOrEmpty(txtQuantity2.Text))
                {
                    anError = true;
                }
            }

            if (layQuantity3.IsVisible)
            {
                if (string.IsNullOrEmpty(txtQuantity3.Text))
                {
                    anError = true;
                }
            }

            if (layQuantity4.IsVisible)
            {
                if (string.IsNullOrEmpty(txtQuantity4.Text))
                {
                    anError = true;
                }
            }

            // Nothing is written to the record when a required quantity is empty; the user stays
            // on the page.
            if(anError)
            {
                Device.BeginInvokeOnMainThread(() => 
                { 
                    DisplayAlert(Strings.Alert, "Quantity field(s) are required", Strings.OK); 
                });
                return;
            }

            // Visibility set in OnAppearing decides which properties are written; properties for
            // hidden fields keep their existing values on the record.
            if (layQuantity1.IsVisible)
            {
                _employeeLastClockDatabaseItem.Quantity1 = txtQuantity1.Text;
            }

            if (layQuantity2.IsVisible)
            {
                _employeeLastClockDatabaseItem.Quantity2 = txtQuantity2.Text;
            }

            if (layQuantity3.IsVisible)
            {
                _employeeLastClockDatabaseItem.Quantity3 = txtQuantity3.Text;
            }

            if (layQuantity4.IsVisible)
            {
                _employeeLastClockDatabaseItem.Quantity4 = txtQuantity4.Text;
            }

            // The switch's own visibility is tested, not layFlag, because layFlag is shown as soon
            // as any single flag is requested.
            if (switchFlag1.IsVisible)
            {
                _employeeLastClockDatabaseItem.Flag1 = switchFlag1.IsToggled;
            }

            if (switchFlag2.IsVisible)
            {
                _employeeLastClockDatabaseItem.Flag2 = switchFlag2.IsToggled;
            }

            if (switchFlag3.IsVisible)
            {
                _employeeLastClockDatabaseItem.Flag3 = switchFlag3.IsToggled;
            }

            if (switchFlag4.IsVisible)
            {
                _employeeLastClockDatabaseItem.Flag4 = switchFlag4.IsToggled;
            }

            if (layComment1.IsVisible)
            {
                _employeeLastClockDatabaseItem.Comment1 = txtComment1.Text;
            }

            if (layComment2.IsVisible)
            {
                _employeeLastClockDatabaseItem.Comment2 = txtComment2.Text;
            }

            if (layComment3.IsVisible)
            {
                _employeeLastClockDatabaseItem.Comment3 = txtComment3.Text;
            }

            if (layComment4.IsVisible)
            {
                _employeeLastClockDatabaseItem.Comment4 = txtComment4.Text;
            }

            // The edited entry is marked as not synced, with its log, sync date and retry count
            // cleared.
            _employeeLastClockDatabaseItem.SyncComplete = false;
            _employeeLastClockDatabaseItem.Log = string.Empty;
            _employeeLastClockDatabaseItem.SyncDate = null;
            _employeeLastClockDatabaseItem.Retries = 0;
            // The previous entry is saved before the new one. A failed save only raises an alert,
            // so navigation below still goes ahead.
            await SaveClockDatabaseItem(_employeeLastClockDatabaseItem);
            await SaveClockDatabaseItem(_clockDatabaseItem);

            // Coming from the scanner, the two queued pops remove this page and then the page
            // beneath it.
            if (_fromScannerPage)
            {
                DialogService.ShowLoading();
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync();
                });

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync();
                });
            }
            else
            {
                // Any other route returns straight to the root page.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopToRootAsync();
                });
            }
        }
 
        /// <summary>
        /// SaveItemAsync returning 1 counts as success; any other count shows an alert. Nothing is
        /// thrown to the caller, which carries on regardless.
        /// </summary>
        private async Task SaveClockDatabaseItem(ClockDatabaseItem clockDatabaseItem)
        {
            if (await App.Database.SaveItemAsync(clockDatabaseItem) != 1)
            {
                Device.BeginInvokeOnMainThread(() => 
                { 
                    DisplayAlert(Strings.Alert, Strings.ErrorSavingDatabase, Strings.OK); 
                });
            }
        }

        /// <summary>
        /// All four quantity entries share CheckQty, so their input rule is the same.
        /// </summary>
        private void TxtQuantity1_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckQty(sender, e);
        }

        private void TxtQuantity2_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckQty(sender, e);
        }

        private void TxtQuantity3_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckQty(sender, e);
        }

        private void TxtQuantity4_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckQty(sender, e);
        }

        /// <summary>
        /// Empty text is accepted so the user can clear the entry. Otherwise, text that
        /// double.TryParse rejects is replaced by the previous text; typing "12a" after "12" puts
        /// back "12". The value is kept as the typed string, not as the parsed number.
        /// </summary>
        private void CheckQty(object sender, TextChangedEventArgs e)
        {
            string newText = e.NewTextValue;
            string oldText = e.OldTextValue;
            if (!string.IsNullOrEmpty(newText) && !double.TryParse(newText, out _))
            {
                (sender as Entry).Text = oldText;
            }
        }
    }
}
