using Acr.UserDialogs;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace IxlaNix
{
    /// <summary>
    /// Helper class to generate, verify and display QR Codes
    /// </summary>
    public class QrCodeHelper
    {
        /// <summary>
        /// Create a Clock Scan object from the QR Code scanned.
        /// Verifies the data scanned is a valid MireRio Clock scan.
        /// </summary>
        /// <param name="result">Scanned QR Code</param>
        /// <returns>ClockDatabaseItem object.</returns>
        public static ClockDatabaseItem CreateClockDatabaseItem(SecurityLocal security, string result)
        {
            ClockDatabaseItem clockData = null;

            // Any failure, including a null result or null security, returns null, so callers
            // treat a null return as an invalid scan.
            try
            {
                // Splitting on '|' keeps empty segments, so "Name||" still yields three parts and
                // is caught later by the check on the code.
                var clockSplit = result.Split('|').ToList();

                // Exactly three segments are accepted: description, marker, code. A name
                // containing '|' gives more parts and is rejected.
                if (clockSplit.Count() != 3)
                {
                    return null;
                }

                var employeeCode = clockSplit.Last();
                var employeeDescription = clockSplit.First();

                // The middle segment must match "MireRio" exactly, case-sensitive, or the scan
                // is not treated as a clock code.
                var mireRioCheck = clockSplit.Skip(1).First();
                if (mireRioCheck != "MireRio")
                {
                    return null;
                }

                // An empty last segment is rejected, since the employee code is the value the
                // record is keyed on.
                if (string.IsNullOrEmpty(employeeCode))
                {
                    return null;
                }

                // The work area comes from the device's stored settings, not from the QR code, so
                // every scan on a device takes that device's area.
                clockData = new ClockDatabaseItem
                {
                    CreatedDate = DateTime.Now,
                    LastUpdated = DateTime.Now,
                    EmployeeCode = employeeCode,
                    EmployeePreferredName = employeeDescription,
                    WorkAreaCode = security.WorkAreaCode,
                    WorkAreaDescription = security.WorkAreaDescription,
                    SyncComplete = false
                };
            }
            catch
            {
                return null;
            }

            return clockData;
        }

        public static void PlaySound()
        {
        }

        /// <summary>
        /// General wait between screen changes and so forth
        /// </summary>
        /// <returns>Task</returns>
        public static async Task WaitDisplay()
        {
            await Task.Delay(Constants.ScanWait);
        }

        /// <summary>
        ///  Display Overlay that the QR Code was accepted
        /// </summary>
        public static async Task ScanSuccess()
        {
            // The toast and the loading overlay show the same text, and the overlay is held for
            // Constants.ScanWait before being hidden.
            try
            {
                DialogService.ShowToast(Strings.ScannerAcceptedCode, false);
                DialogService.ShowLoading(Strings.ScannerAcceptedCode);

                await WaitDisplay();
            }
            catch
            {

            }
            finally
            {
                // HideLoading runs in finally so a failed wait never leaves the overlay blocking
                // the screen.
                DialogService.HideLoading();
            }
        }

        /// <summary>
        ///  Display Overlay that the Picture was taken
        /// </summary>
        public static async Task AutoPictureSuccess()
        {
            try
            {
                DialogService.ShowToast(Strings.ScannerPictureTaken, false);
                DialogService.ShowLoading(Strings.ScannerPictureTaken);

                await WaitDisplay();
            }
            catch
            {

            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Display Overlay that the QR Code was Invalid
        /// </summary>
        public static async Task ScanFail()
        {
            try
            {
                // Passing true shows the error colours (white on red) instead of the accepted
                // colours.
                DialogService.ShowToast(Strings.ScannerInvalidCode, true);
                DialogService.ShowLoading(Strings.ScannerInvalidCode);

                await WaitDisplay();
            }
            catch
            {

            }
            finally
            {
                DialogService.HideLoading();
            }
        }
    }
}
