/*
 * Shows clock log entries in a list grouped by date, and opens a log page for a tapped entry. Each
 * time the page appears it rebuilds the toolbar with a single refresh button and reloads. A reload
 * picks a database query by MyType, sorts the entries by descending ID, groups them by
 * DateGrouping, and sets the groups as the list source on the main thread. The loading dialog is
 * shown at construction and at each refresh, and the finally block of each refresh hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxlaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockListPage : ContentPage
    {
        /// <summary>
        /// Compared against the ClockListType values in Refresh; any other value leaves the list
        /// null, so the sort throws and the catch shows an alert.
        /// </summary>
        public int MyType { get; set; }

        public ClockListPage()
        {
            InitializeComponent();

            // The first Refresh, started by OnAppearing, hides this indicator in its finally
            // block.
            DialogService.ShowLoading();

            // Handle when user selects an item
            listView.ItemSelected += async (sender, e) =>
            {
                // The cast yields null if the selected item is not a ClockDatabaseItem, or when the
                // selection is cleared; then there is no log to open.
                var selectedCodeListItem = e.SelectedItem as ClockDatabaseItem;
                if (selectedCodeListItem == null) return;
                await Navigation.PushAsync(new ClockLogPage(selectedCodeListItem));
            };
        }

        /// <summary>
        /// This is async void so it can serve as the toolbar Clicked handler; OnAppearing does not
        /// await it and returns before loading ends. The sender and e arguments are unused, which
        /// is why null is passed.
        /// </summary>
        private async void Refresh(object sender, EventArgs e)
        {
            try
            {
                DialogService.ShowLoading();

                List<ClockDatabaseItem> punchLogItems = null;

                if (MyType == ClockListType.Today)
                {
                    punchLogItems = await App.Database.GetItemsTodayAsync();
                }
                else if (MyType == ClockListType.Last5Days)
                {
                    punchLogItems = await App.Database.GetItemsAsync();
                }
                else if (MyType == ClockListType.All)
                {
                    punchLogItems = await App.Database.GetAllItemsAsync();
                }
                else if (MyType == ClockListType.Failures)
                {
                    punchLogItems = await App.Database.GetItemsFailedAsync();
                }

                // Sorting before grouping orders both the groups and their items by descending ID,
                // because grouping keeps first-seen order. For example, IDs 9 and 7 on one day and
                // 8 on another give the groups [9, 7] then [8].
                var itemsSorted = punchLogItems.OrderByDescending(item => item.ID);

                var itemsGroupedSorted =
                    from item in itemsSorted
                    group item by item.DateGrouping;


                var itemsGrouped = from itemGroup in itemsGroupedSorted
                    select new Grouping<string, ClockDatabaseItem>(itemGroup.Key, itemGroup);

                // Building the collection runs the query here, so only the finished result is
                // handed to the main thread.
                var itemsGroupedSorted2 = new ObservableCollection<Grouping<string, ClockDatabaseItem>>(itemsGrouped);

                Device.BeginInvokeOnMainThread(() =>
                {
                    listView.ItemsSource = itemsGroupedSorted2;
                });

            }
            catch (Exception exc)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert(Strings.Alert, "Exception refreshing list: " + exc.Message, Strings.OK);
                });
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            var refreshItem = new ToolbarItem { Text = Strings.Refresh};
            refreshItem.Clicked += Refresh;
            // Clearing first stops another refresh button being added each time the page
            // reappears.
            ToolbarItems.Clear();
            ToolbarItems.Add(refreshItem);
            Refresh(null, null); 
        }

    }
}
