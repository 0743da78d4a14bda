using Acr.UserDialogs;
using System;

namespace IxlaNix
{
    /// <summary>
    /// USER DIALOGS
    /// https://github.com/aritchie/userdialogs
    /// </summary>
    public class DialogService
    {
        /// <summary>
        /// Show the Wait Message Display. 
        /// </summary>
        public static void ShowLoading()
        {
            UserDialogs.Instance.ShowLoading();
        }

        /// <summary>
        /// Show the Wait Message Display. 
        /// </summary>
        /// <param name="message">Message</param>
        public static void ShowLoading(string message)
        {
            UserDialogs.Instance.ShowLoading(message);
        }

        /// <summary>
        /// Hide the Wait Message Display.
        /// </summary>
        public static void HideLoading()
        {
            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Show the Toast Message Display. 
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="isError">Is this Error Message - color coded red</param>
        /// <param name="wait">Amount of time to wait before resetting</param>
        /// <param name="position">Positioning on screen</param>
        public static void ShowToast(string message, bool isError, TimeSpan? wait = null, ToastPosition position = ToastPosition.Bottom)
        {
            // With no duration given, toasts last Constants.ScanWait, the same time the scan
            // overlay is shown.
            if (!wait.HasValue)
            {
                wait = Constants.ScanWait;
            }

            var config = new ToastConfig(message)
            {
                Duration = wait.Value,
                Position = position
            };

            // Errors show white on red; other messages show black on yellow.
            if (isError)
            {
                config.MessageTextColor = System.Drawing.Color.White;
                config.BackgroundColor = System.Drawing.Color.Red;
            }
            else
            {
                config.MessageTextColor = System.Drawing.Color.Black;
                config.BackgroundColor = System.Drawing.Color.Yellow;
            }

            UserDialogs.Instance.Toast(config);
        }
    }
}
