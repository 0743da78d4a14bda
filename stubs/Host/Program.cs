// Console host for the IxlaNix app: it does the phone's part (Xamarin.Forms' platform, the main
// thread, the page lifecycle, alerts, a text screen, typed taps) and the device's part (files,
// timer, badge, keyboard, browser, GPS position, permission answers, camera, watch, sleep and
// resume). Commands are read one per line from standard input; "help" lists them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Forms.Plugin.Abstractions;
using IdentityModel.OidcClient.Browser;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

namespace IxlaNix.Host
{
    /// <summary>The host's settings, from environment variables.</summary>
    static class Settings
    {
        /// <summary>IXLANIX_DATA: the phone's data folder (SQLite file, secure storage).</summary>
        public static string DataFolder;

        /// <summary>IXLANIX_POSITION: "latitude,longitude" that the GPS reports; none means no fix.</summary>
        public static Position Position;

        public static void Read()
        {
            DataFolder = Environment.GetEnvironmentVariable("IXLANIX_DATA");
            if (string.IsNullOrEmpty(DataFolder))
            {
                DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IxlaNix");
                Environment.SetEnvironmentVariable("IXLANIX_DATA", DataFolder);
            }
            Directory.CreateDirectory(DataFolder);
            var position = Environment.GetEnvironmentVariable("IXLANIX_POSITION");
            if (!string.IsNullOrEmpty(position))
            {
                var parts = position.Split(',');
                Position = new Position
                {
                    Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                    Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture)
                };
            }
        }
    }

    /// <summary>A question on the screen that the person answers with one of its buttons.</summary>
    class Question
    {
        public string Title;
        public string Message;
        public string[] Buttons;
        public Action<string> Answer;
    }

    static class Program
    {
        private static readonly Queue<Question> _questions = new Queue<Question>();
        private static bool _screenDue = true;
        private static readonly object _watch = new object();

        static void Main()
        {
            Settings.Read();
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IFileHelper, FileHelper>();
            DependencyService.Register<IAdvancedTimer, AdvancedTimer>();
            DependencyService.Register<IBadge, Badge>();
            DependencyService.Register<IKeyboard, Keyboard>();
            DependencyService.Register<IBrowser, Browser>();
            CrossGeolocator.Current.DevicePosition = Settings.Position;
            CrossPermissions.Current.Ask = AskPermission;

            MessagingCenter.Subscribe<Page, AlertArguments>(_watch, Page.AlertSignalName, (page, alert) =>
            {
                var buttons = alert.Cancel == null ? new[] { alert.Accept } : alert.Accept == null ? new[] { alert.Cancel } : new[] { alert.Accept, alert.Cancel };
                Ask(new Question { Title = alert.Title, Message = alert.Message, Buttons = buttons, Answer = b => alert.SetResult(b == alert.Accept) });
            });
            MessagingCenter.Subscribe<object, MessengingCenterData>(_watch, "Phone_JobCostingInfo", (sender, data) =>
            {
                Console.WriteLine("[watch receives Phone_JobCostingInfo: {0} previous codes]", data.PreviousSelectedCodes.Count);
                foreach (var code in data.PreviousSelectedCodes)
                    Console.WriteLine("[watch]   {0}: {1}", code.ID, code.PreviousSelected);
            });
            MessagingCenter.Subscribe<object, MessengingCenterData>(_watch, "SetupNotComplete", (sender, data) => Console.WriteLine("[watch receives SetupNotComplete]"));

            MainLoop.Post(() =>
            {
                var app = new App();
                app.SendStart();
            });
            var reader = new System.Threading.Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var command = line;
                    MainLoop.Post(() => Command(command));
                }
                MainLoop.Quit();
            }) { IsBackground = true };
            reader.Start();
            MainLoop.Run(Screen.SyncLifecycle, () =>
            {
                if (!_screenDue) return;
                _screenDue = false;
                Console.WriteLine(Screen.Render());
                if (_questions.Count > 0) Print(_questions.Peek());
            });
        }

        static void Ask(Question question)
        {
            _questions.Enqueue(question);
            if (_questions.Count == 1) Print(question);
        }

        static void Print(Question question)
        {
            Console.WriteLine("+--- {0} ---", question.Title);
            Console.WriteLine("| {0}", (question.Message ?? string.Empty).Replace("\n", "\n| "));
            Console.WriteLine("+--- answer: {0}", string.Join(" / ", question.Buttons));
        }

        static Task<bool> AskPermission(Permission permission)
        {
            var answer = new TaskCompletionSource<bool>();
            MainLoop.Post(() => Ask(new Question
            {
                Title = "Permission",
                Message = "Allow IxlaNix to use the " + permission.ToString().ToLowerInvariant() + "?",
                Buttons = new[] { "Allow", "Deny" },
                Answer = b => answer.SetResult(b == "Allow")
            }));
            return answer.Task;
        }

        static readonly string[] Help =
        {
            "show                         print the screen",
            "tap NAME|TEXT|ROW            tap a button, toolbar item, tappable element or list row number",
            "type ENTRY TEXT              type TEXT into an entry (replaces its text)",
            "enter ENTRY                  press enter in an entry",
            "toggle SWITCH                flip a switch",
            "tab TITLE                    choose a tab",
            "back                         the back button",
            "answer BUTTON                answer the open alert",
            "scan TEXT                    hold a QR code holding TEXT to the camera",
            "permission camera|location allow|deny|reset   change a permission in the phone's settings",
            "watch punch [ID]             the watch asks for a punch (with a previous punch's codes)",
            "sleep / resume               send the app to the background / bring it back",
            "quit",
        };

        static void Command(string line)
        {
            line = line.Trim();
            if (line.Length == 0) return;
            Console.WriteLine("> " + line);
            var space = line.IndexOf(' ');
            var verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            var rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            _screenDue = true;
            switch (verb)
            {
                case "show": break;
                case "help": Console.WriteLine(string.Join(Environment.NewLine, Help)); _screenDue = false; break;
                case "tap": Tap(rest); break;
                case "type":
                    {
                        var name = rest.Split(' ')[0];
                        if (Screen.Find(name) is Entry entry)
                        {
                            // Only this host's record of the focused entry changes here. Focus()
                            // is not called, so IsFocused stays false. The Focused and Unfocused
                            // events that a real tap on an Entry raises in Xamarin.Forms never
                            // fire.
                            Screen.FocusedEntry = entry;
                            // The whole text arrives as one assignment, so TextChanged fires once
                            // instead of once per keystroke as on a device. MaxLength, which
                            // Xamarin.Forms enforces in the platform's input control rather than
                            // in the Text property, is not applied.
                            entry.Text = rest.Substring(name.Length).Trim();
                        }
                        else Say("no entry " + name);
                        break;
                    }
                case "enter":
                    if (Screen.Find(rest) is Entry completed) completed.SendCompleted();
                    else Say("no entry " + rest);
                    break;
                case "toggle":
                    if (Screen.Find(rest) is Switch toggle) toggle.IsToggled = !toggle.IsToggled;
                    else Say("no switch " + rest);
                    break;
                case "tab":
                    {
                        var tabbed = Screen.Top?.Parent as TabbedPage;
                        var child = tabbed?.Children.FirstOrDefault(c => string.Equals(c.Title, rest, StringComparison.OrdinalIgnoreCase));
                        if (child != null) tabbed.CurrentPage = child;
                        else Say("no tab " + rest);
                        break;
                    }
                case "back":
                    if (PopupNavigation.Instance.PopupStack.Count > 0) PopupNavigation.Instance.PopAsync();
                    else (Application.Current.MainPage as NavigationPage)?.SendBackButtonPressed();
                    break;
                case "answer":
                    {
                        var question = _questions.Count > 0 ? _questions.Peek() : null;
                        var button = question?.Buttons.FirstOrDefault(b => string.Equals(b, rest, StringComparison.OrdinalIgnoreCase));
                        if (button == null) { Say(question == null ? "no alert is open" : "answer one of: " + string.Join(" / ", question.Buttons)); break; }
                        _questions.Dequeue();
                        question.Answer(button);
                        break;
                    }
                case "scan":
                    {
                        var scanner = Screen.Elements().OfType<ZXingScannerView>().FirstOrDefault();
                        if (scanner == null) Say("no camera on this page");
                        else if (!scanner.Deliver(rest)) Say("the scanner is not taking codes now");
                        break;
                    }
                case "permission":
                    {
                        var parts = rest.ToLowerInvariant().Split(' ');
                        var permission = parts[0] == "camera" ? Permission.Camera : parts[0] == "location" ? Permission.Location : Permission.Unknown;
                        if (permission == Permission.Unknown || parts.Length < 2) { Say("permission camera|location allow|deny|reset"); break; }
                        CrossPermissions.Current.SetStatus(permission, parts[1] == "allow" ? PermissionStatus.Granted
                            : parts[1] == "reset" ? PermissionStatus.Unknown : PermissionStatus.Denied);
                        break;
                    }
                case "watch":
                    {
                        var parts = rest.Split(' ');
                        if (parts.Length > 1 && int.TryParse(parts[1], out var id))
                            MessagingCenter.Send<object, MessengingCenterData>(_watch, "Watch_Punch_JobCosting", new MessengingCenterData { SelectedPreviousCode = id });
                        else
                            MessagingCenter.Send<object, MessengingCenterData>(_watch, "Watch_Punch", new MessengingCenterData());
                        break;
                    }
                case "sleep": Application.Current.SendSleep(); break;
                case "resume": Application.Current.SendResume(); break;
                case "quit": MainLoop.Quit(); _screenDue = false; break;
                default: Say("unknown command; try help"); break;
            }
        }

        static void Tap(string target)
        {
            var top = Screen.Top;
            if (int.TryParse(target, out var number))
            {
                var rows = 0;
                foreach (var list in Screen.Elements().OfType<ListView>())
                    foreach (var row in Screen.Rows(list).Where(r => r.Item != null && r.Enabled))
                        if (++rows == number)
                        {
                            if (row.Group >= 0) list.NotifyRowTapped(row.Group, row.Index, null);
                            else list.NotifyRowTapped(row.Index, null);
                            return;
                        }
                Say("no row " + number);
                return;
            }
            var element = Screen.Find(target);
            if (element is Button button)
            {
                button.SendClicked();
                return;
            }
            for (var e = element; e != null && e != top; e = e.Parent)
                if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
                {
                    // Only the first tap recognizer found on the element or its parents fires, and
                    // it fires on a single tap command whatever its NumberOfTapsRequired. On a
                    // real device, a recognizer that needs two taps fires only after a double tap.
                    tap.SendTapped(view);
                    return;
                }
            var item = Screen.FindToolbarItem(target);
            if (item != null)
            {
                ((IMenuItemController)item).Activate();
                return;
            }
            Say("nothing to tap called " + target);
        }

        static void Say(string text)
        {
            Console.WriteLine("[host: {0}]", text);
        }
    }
}
