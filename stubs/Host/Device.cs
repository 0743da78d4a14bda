// The phone's platform and device, standing in for Xamarin.Forms' Android platform and the
// Android head's services: Forms' platform services, the file system, the timer, the badge,
// the keyboard and the browser.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Forms.Plugin.Abstractions;
using IdentityModel.OidcClient.Browser;
using IxlaNix;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace IxlaNix.Host
{
    class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !MainLoop.IsMainThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// This is always Light in this stub, whereas Forms on Android reports the system's dark or
        /// light setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => MainLoop.Post(action);

        /// <summary>
        /// This throws here, so any Forms animation fails, whereas Forms on Android returns a
        /// ticker that runs animations.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException("No animations on a text screen");

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
        }

        /// <summary>
        /// Every name gives Color.Default in this stub, whereas Forms on Android maps the names to
        /// Android's system colours.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Large: return 22;
                default: return 18;
            }
        }

        /// <summary>
        /// Every view measures 100 by 20 here whatever the constraints, whereas Forms on Android
        /// measures the native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            => new SizeRequest(new Size(100, 20));

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
                return new MemoryStream(await client.GetByteArrayAsync(uri));
        }

        /// <summary>
        /// This throws here, unlike Forms on Android, which returns the app's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// This only prints the address, whereas Forms on Android opens it through an Android
        /// activity.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("[browser opens {0}]", uri);

        public void QuitApplication() => MainLoop.Quit();

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => MainLoop.Post(() => { if (!callback()) timer.Dispose(); }), null, interval, interval);
        }
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>Files under the data folder, in the folder the app names.</summary>
    class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename, string folder)
        {
            var directory = Path.Combine(Settings.DataFolder, folder ?? string.Empty);
            Directory.CreateDirectory(directory);
            return Path.Combine(directory, filename);
        }

        public void SaveFile(string filename, string folder, byte[] bytes) => File.WriteAllBytes(GetLocalFilePath(filename, folder), bytes);

        public byte[] LoadFile(string filename, string folder)
        {
            var path = GetLocalFilePath(filename, folder);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }

    /// <summary>A real timer whose ticks run on the main thread.</summary>
    class AdvancedTimer : IAdvancedTimer
    {
        private Timer _timer;
        private int _interval;
        private EventHandler _handler;
        private bool _autoReset;

        public bool IsTimerEnabled { get; private set; }

        public void InitTimer(int interval, EventHandler e, bool autoReset)
        {
            _interval = interval;
            _handler = e;
            _autoReset = autoReset;
            _timer = new Timer(_ => MainLoop.Post(Tick));
        }

        private void Tick()
        {
            if (!IsTimerEnabled) return;
            if (!_autoReset) StopTimer();
            _handler?.Invoke(this, EventArgs.Empty);
        }

        public void StartTimer()
        {
            IsTimerEnabled = true;
            _timer.Change(_interval, _interval);
        }

        public void StopTimer()
        {
            IsTimerEnabled = false;
            _timer?.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }

    class Badge : IBadge
    {
        public void SetBadge(int count) => Console.WriteLine("[badge: {0}]", count);
    }

    class Keyboard : IKeyboard
    {
        public void HideKeyboard()
        {
            Screen.FocusedEntry?.Unfocus();
            Screen.FocusedEntry = null;
        }
    }

    /// <summary>
    /// The phone's browser: follows the sign-in server's redirects until the address reaches the
    /// app's callback, and hands that address (or the form a server posts to it) back.
    /// </summary>
    class Browser : IBrowser
    {
        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
        {
            Console.WriteLine("[browser opens {0}]", new Uri(options.StartUrl).GetLeftPart(UriPartial.Path));
            var cookies = new CookieContainer();
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies }))
            {
                var url = options.StartUrl;
                for (var hop = 0; hop < 20; hop++)
                {
                    if (url.StartsWith(options.EndUrl, StringComparison.OrdinalIgnoreCase))
                        return new BrowserResult { ResultType = BrowserResultType.Success, Response = url };
                    HttpResponseMessage response;
                    try
                    {
                        response = await client.GetAsync(url, cancellationToken);
                    }
                    catch (Exception ex)
                    {
                        return new BrowserResult { ResultType = BrowserResultType.HttpError, Error = ex.Message };
                    }
                    var status = (int)response.StatusCode;
                    if (status >= 300 && status < 400 && response.Headers.Location != null)
                    {
                        url = new Uri(new Uri(url), response.Headers.Location).ToString();
                        continue;
                    }
                    var body = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        return new BrowserResult { ResultType = BrowserResultType.HttpError, Error = body };
                    var form = FormPost.Read(body, options.EndUrl);
                    if (form != null)
                        return new BrowserResult { ResultType = BrowserResultType.Success, Response = form };
                    return new BrowserResult { ResultType = BrowserResultType.UnknownError, Error = "The sign-in page did not return to the app" };
                }
            }
            return new BrowserResult { ResultType = BrowserResultType.UnknownError, Error = "Too many redirects" };
        }
    }

    /// <summary>Reads the hidden fields of a page that posts a form to the callback.</summary>
    static class FormPost
    {
        public static string Read(string html, string endUrl)
        {
            var action = System.Text.RegularExpressions.Regex.Match(html, "<form[^>]*action=\"([^\"]*)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!action.Success || !WebUtility.HtmlDecode(action.Groups[1].Value).StartsWith(endUrl, StringComparison.OrdinalIgnoreCase))
                return null;
            var fields = new List<string>();
            foreach (System.Text.RegularExpressions.Match input in System.Text.RegularExpressions.Regex.Matches(html, "<input[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                fields.Add(Uri.EscapeDataString(WebUtility.HtmlDecode(input.Groups[1].Value)) + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(input.Groups[2].Value)));
            return string.Join("&", fields);
        }
    }
}
