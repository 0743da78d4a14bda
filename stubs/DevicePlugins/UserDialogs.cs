// Stand-in for Acr.UserDialogs (not served here): the loading overlay and toasts, shown as lines
// on the console the app runs in.
using System;
using System.Drawing;

namespace Acr.UserDialogs
{
    public enum ToastPosition { Top, Bottom }

    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(3);
        public ToastPosition Position { get; set; } = ToastPosition.Bottom;
        public Color MessageTextColor { get; set; }
        public Color BackgroundColor { get; set; }
    }

    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        /// <summary>Text of the loading overlay while it shows, else null.</summary>
        public string Loading { get; private set; }

        public void ShowLoading(string title = null)
        {
            Loading = title ?? "Loading";
            Console.WriteLine("[loading: {0}]", Loading);
        }

        public void HideLoading()
        {
            if (Loading != null)
                Console.WriteLine("[loading hidden]");
            Loading = null;
        }

        public void Toast(ToastConfig config)
        {
            Console.WriteLine("[toast {0}: {1}]", config.Position.ToString().ToLowerInvariant(), config.Message);
        }
    }
}
