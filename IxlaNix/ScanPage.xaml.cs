/*
 * Runs a camera page that scans QR codes and turns each valid code into a clock entry. The
 * constructor configures the scanner. Each result passes through Zxing_OnScanResult, which decodes
 * it with the stored credentials, may ask for a confirmation, and hands a valid item to
 * CaptureAndSaveClockDatabaseItem. That method adds the device location when one is available,
 * then either opens the job costing page or saves the item and updates pending entries. The
 * _allowScanning flag and zxing.IsAnalyzing together hold off further results until the current
 * one is handled, and the page's appear and disappear events start and stop the camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using IxlaNix.Models;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using static IxlaNix.App;

using Position = Plugin.Geolocator.Abstractions.Position;

namespace IxlaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanPage : ContentPage
    {
        /// <summary>
        /// Holds off new results while one is being handled; it is set again when handling ends or
        /// when the page reappears.
        /// </summary>
        private bool _allowScanning = true;

        public ScanPage()
        {
            InitializeComponent();

            // Limits the scanner to QR codes on the back camera, with no auto-rotation and the
            // more thorough TryHarder decoding.
            var options = new ZXing.Mobile.MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<ZXing.BarcodeFormat>
                {
                    ZXing.BarcodeFormat.QR_CODE
                },
                UseFrontCameraIfAvailable = false,
                AutoRotate = false,
                TryHarder = true,
                DelayBetweenContinuousScans = Constants.DelayBetweenContinuousScans,
                CameraResolutionSelector = (availableResolutions) =>
                {
                    // With no resolutions reported, it falls back to 800x600; otherwise it takes
                    // the widest one.
                    if (availableResolutions == null || availableResolutions.Count < 1)
                    {
                        return new ZXing.Mobile.CameraResolution{ Width = 800, Height = 600 };
                    }
                    else
                    {
                        return FindHighestResolution(availableResolutions);
                    }
                }
            };
    
            zxing.Options = options;

            // The handler is attached once, here, and stays attached across every appear and
            // disappear of the page.
            zxing.OnScanResult += Zxing_OnScanResult;

            //Have to hide the loading overlay after init to allow activity indicator to animate
            DialogService.ShowLoading();
        }

        private async void Zxing_OnScanResult(ZXing.Result result)
        {
            if (!_allowScanning)
            {
                return;
            }

            // Cleared before the first await, so a result that arrives during the awaits below
            // returns at the check above.
            _allowScanning = false;

            //Stop analyzing while dialog and processes are running
            zxing.IsAnalyzing = false;

            // ConfirmationText is read from these credentials below.
            SecurityLocal security = await AccountService.RetrieveCredentials();

            //Play success or failure sound
            QrCodeHelper.PlaySound();

            //Decrypt code
            var clockDatabaseItem = QrCodeHelper.CreateClockDatabaseItem(security, result.Text);
            // Null means the scanned text gave no clock item with these credentials.
            if (clockDatabaseItem == null)
            {
                // Got wrong code
                Device.BeginInvokeOnMainThread( async () =>
                {
                    await QrCodeHelper.ScanFail();
                    {
                        // Scanning resumes only after the failure feedback has finished.
                        zxing.IsAnalyzing = true;
                        _allowScanning = true;
                        return;
                    }
                });
            }
            else
            {
                // Show success
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // With a confirmation text set, the user must accept it before the punch
                    // prompt; declining resumes scanning at once, without the ScanWait delay.
                    if(!string.IsNullOrEmpty(security.ConfirmationText))
                    {
                        if(await Application.Current.MainPage.DisplayAlert("Scan", security.ConfirmationText, "Yes", "No"))
                        {
                            await QrCodeHelper.ScanSuccess();
                            await CaptureAndSaveClockDatabaseItem(clockDatabaseItem);
                        }
                        else
                        {
                            zxing.IsAnalyzing = true;
                            _allowScanning = true;
                        }
                    }
                    else
                    {
                        await QrCodeHelper.ScanSuccess();
                        await CaptureAndSaveClockDatabaseItem(clockDatabaseItem);
                    }
                });
            }
        }

        /// <summary>
        /// Asks the user to confirm the punch. On Yes, it shows loading and adds the location, then
        /// either passes the item to JobCostingPage without saving it here, or saves it and updates
        /// pending entries.
        /// </summary>
        private async Task CaptureAndSaveClockDatabaseItem(ClockDatabaseItem clockDatabaseItem)
        {
            string prompt = $"Create punch entry for {clockDatabaseItem.EmployeePreferredName} ({clockDatabaseItem.EmployeeCode})?";
            if (await Application.Current.MainPage.DisplayAlert("Confirm", prompt, "Yes", "No"))
            {
                DialogService.ShowLoading();

                var locationService = new LocationService();
                var position = await locationService.GetLocation();
                // Without a location, the item keeps whatever Longitude and Latitude it already
                // had.
                if(position.Success)
                {
                    // ToString follows the current culture, so a comma separator is replaced:
                    // "12,5" becomes "12.5".
                    clockDatabaseItem.Longitude = position.Position.Longitude.ToString().Replace(",", ".");
                    clockDatabaseItem.Latitude = position.Position.Latitude.ToString().Replace(",", ".");
                }

                // Check if job costing is enabled
                var credentials = await AccountService.RetrieveCredentials();
                // On this path loading stays shown and scanning stays paused; OnAppearing hides
                // loading and restarts scanning when the page shows again.
                if(credentials.EnableJobCosting)
                {
                    // Need position to show the nearest locations
                    await this.Navigation.PushAsync(new JobCostingPage(clockDatabaseItem, true));
                }
                else
                {
                    DialogService.HideLoading();
                    // Scanning resumes before the save, so an error alert can appear while the
                    // scanner is active again.
                    await Task.Delay(Constants.ScanWait);
                    zxing.IsAnalyzing = true;
                    _allowScanning = true;
                    // Any count other than 1 is treated as a failed save; UpdatePending runs
                    // either way.
                    if (await App.Database.SaveItemAsync(clockDatabaseItem) != 1)
                    {
                        await Application.Current.MainPage.DisplayAlert(Strings.Alert, Strings.ErrorSavingDatabase, Strings.OK);
                    }
                    await App.UpdatePending();
                }
            }
            else
            {
                // Declining waits the same ScanWait before resuming as the save path.
                await Task.Delay(Constants.ScanWait);
                zxing.IsAnalyzing = true;
                _allowScanning = true;
            }
        }

        /// <summary>
        /// Compares width only, so heights are ignored and the first of several equal widths wins:
        /// 640x480, 1280x720, 1280x960 gives 1280x720. First() needs a non-empty list, which the
        /// caller checks.
        /// </summary>
        private ZXing.Mobile.CameraResolution FindHighestResolution(List<ZXing.Mobile.CameraResolution> availableResolutions)
        {
            var resolution = availableResolutions.First();
            foreach (var aResolution in availableResolutions)
            {
                if (resolution.Width < aResolution.Width)
                {
                    resolution = aResolution;
                }
            }

            return resolution;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Hides the loading shown by the constructor or left shown before the job costing
            // navigation.
            DialogService.HideLoading();
            zxing.IsScanning = true;
            zxing.IsAnalyzing = true;
            _allowScanning = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Stops the camera while hidden so that no scan result is handled off-screen;
            // OnAppearing starts it again.
            zxing.IsScanning = false;
            zxing.IsAnalyzing = false;
            _allowScanning = false;
        }
    }
}
