/*
 * Shows the stored log of one clock record, with optional job costing details and location
 * appended. The constructor keeps the record passed in and opens a loading indicator. OnAppearing
 * then reloads that record from App.Database by its ID, sets the page title and builds the text
 * box content one block after another. The loading indicator is closed only at the end of
 * OnAppearing, after every awaited call has finished.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxlaNix
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockLogPage : ContentPage
    {
        /// <summary>
        /// Only the ID of this item is read; every displayed value comes from the copy reloaded in
        /// OnAppearing.
        /// </summary>
        ClockDatabaseItem _clockDatabaseItem;
        public ClockLogPage(ClockDatabaseItem clockDatabaseItem)
        {
            _clockDatabaseItem = clockDatabaseItem;
            InitializeComponent();

            // This indicator stays visible until OnAppearing reaches its last line.
            DialogService.ShowLoading();
        }

        /// <summary>
        /// Being async void, this returns to the framework at the first await, and the remaining
        /// steps run when each awaited call completes.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();                       

            var item = await App.Database.GetItemAsync(_clockDatabaseItem.ID);
            
            // The same CreatedDate fills both date placeholders: day/month/year, then 24-hour
            // hours and minutes, after the employee code and three spaces.
            Title = string.Format("{0}   ({1:dd/MM/yyyy} {2:HH:mm})", item.EmployeeCode, item.CreatedDate, item.CreatedDate);

            // A null or empty log gets placeholder text, so later blocks are never appended to a
            // blank box.
            if (string.IsNullOrEmpty(item.Log))
            {
                txtLog.Text = "No Log Available";
            }
            else
            {
                txtLog.Text = item.Log;
            }
            
            var credentials = await AccountService.RetrieveCredentials();

            // The job matrix header only supplies display names for the quantity, flag and comment
            // lines below.
            if(credentials.EnableJobCosting)
            {
                var jobMatrixHeaderItem = await App.Database.JobMatrixHeader_GetItemAsync();

                // Two line breaks leave one blank line between the log and the costing block.
                txtLog.Text += Environment.NewLine;
                txtLog.Text += Environment.NewLine;

                txtLog.Text += Strings.CostingName + Environment.NewLine; 
                // All four level lines are written even when their code and description are empty.
                txtLog.Text += String.Format("Level 1: {0}  {1}{2}", item.Level1Code, item.Level1Description, Environment.NewLine);
                txtLog.Text += String.Format("Level 2: {0}  {1}{2}", item.Level2Code, item.Level2Description, Environment.NewLine);
                txtLog.Text += String.Format("Level 3: {0}  {1}{2}", item.Level3Code, item.Level3Description, Environment.NewLine);
                txtLog.Text += String.Format("Level 4: {0}  {1}{2}", item.Level4Code, item.Level4Description, Environment.NewLine);

                // Quantity and comment lines appear only when their value is non-empty.
                if (!string.IsNullOrEmpty(item.Quantity1))
                {
                    txtLog.Text += String.Format("Quantity 1: {0}  {1}{2}", jobMatrixHeaderItem.Quantity1Name, item.Quantity1, Environment.NewLine);
                }

                if (!string.IsNullOrEmpty(item.Quantity2))
                {
                    txtLog.Text += String.Format("Quantity 2: {0}  {1}{2}", jobMatrixHeaderItem.Quantity2Name, item.Quantity2, Environment.NewLine);
                }

                if (!string.IsNullOrEmpty(item.Quantity3))
                {
                    txtLog.Text += String.Format("Quantity 3: {0}  {1}{2}", jobMatrixHeaderItem.Quantity3Name, item.Quantity3, Environment.NewLine);
                }

                if (!string.IsNullOrEmpty(item.Quantity4))
                {
                    txtLog.Text += String.Format("Quantity 4: {0}  {1}{2}", jobMatrixHeaderItem.Quantity4Name, item.Quantity4, Environment.NewLine);
                }

                // Flag lines appear only when the flag is true, so the value printed is always
                // True, e.g. "Flag 1: <Flag1Name>  True".
                if (item.Flag1)
                {
                    txtLog.Text += String.Format("Flag 1: {0}  {1}{2}", jobMatrixHeaderItem.Flag1Name, item.Flag1, Environment.NewLine);
                }

                if (item.Flag2)
                {
                    txtLog.Text += String.Format("Flag 2: {0}  {1}{2}", jobMatrixHeaderItem.Flag2Name, item.Flag2, Environment.NewLine);
                }

                if (item.Flag3)
                {
                    txtLog.Text += String.Format("Flag 3: {0}  {1}{2}", jobMatrixHeaderItem.Flag3Name, item.Flag3, Environment.NewLine);
                }


                if (item.Flag4)
                {
                    txtLog.Text += String.Format("Flag 4: {0}  {1}{2}", jobMatrixHeaderItem.Flag4Name, item.Flag4, Environment.NewLine);
                }


                if (!string.IsNullOrEmpty(item.Comment1))
                {
                    txtLog.Text += String.Format("Comment 1: {0}  {1}{2}", jobMatrixHeaderItem.Comment1Name, item.Comment1, Environment.NewLine);
                }

                if (!string.IsNullOrEmpty(item.Comment2))
                {
                    txtLog.Text += String.Format("Comment 2: {0}  {1}{2}", jobMatrixHeaderItem.Comment2Name, item.Comment2, Environment.NewLine);
                }

                if (!string.IsNullOrEmpty(item.Comment3))
                {
                    txtLog.Text += String.Format("Comment 3: {0}  {1}{2}", jobMatrixHeaderItem.Comment3Name, item.Comment3, Environment.NewLine);
                }

                if (!string.IsNullOrEmpty(item.Comment4))
                {
                    txtLog.Text += String.Format("Comment 4: {0}  {1}{2}", jobMatrixHeaderItem.Comment4Name, item.Comment4, Environment.NewLine);
                }

            }

            credentials = await AccountService.RetrieveCredentials();

            // Location is added only for the "demotenant" subdomain, matched case-insensitively
            // under the current culture.
            if (credentials.Subdomain.Equals("demotenant", StringComparison.CurrentCultureIgnoreCase))
            {
                txtLog.Text += Environment.NewLine;
                // Latitude and longitude each go on their own line under a "Location" heading.
                txtLog.Text += String.Format("Location{0}Lat: {1}{2}Lon: {3}{4}", Environment.NewLine, item.Latitude, Environment.NewLine, item.Longitude, Environment.NewLine);
             
            }


            // Closes the indicator opened in the constructor.
            DialogService.HideLoading();
        }
    }
}
