/*
 * Drives the console host end to end through HostSession, typing what a person would (tap, type,
 * answer, scan, watch, sleep) and waiting for text on the screens it prints. For uploads, each
 * test also reads clocks.jsonl, the file the clock service appends each received clock to. It
 * counts the matching lines before the session starts and polls until that count grows, so lines
 * left by earlier tests or runs cannot satisfy the check. The signed-in tests rely on fixed
 * accounts on the servers: demotenant/demo, acme/jane and the ssoco subdomains. Each session gets
 * a fresh data folder unless a test passes one to keep the phone's database across two sessions.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace IxlaNix.Tests
{
    /// <summary>The jobs, through the console host and the stand-in servers, as a person does them.</summary>
    public class AppJobsTests
    {
        /// <summary>
        /// Returns the lines of clocks.jsonl, looked for under CLOCKSERVICE_DATA or the current
        /// directory when that is unset. A missing file is treated as no clocks yet, so the counts
        /// start at zero.
        /// </summary>
        private static string[] ServiceClocks()
        {
            var file = Path.Combine(Environment.GetEnvironmentVariable("CLOCKSERVICE_DATA") ?? ".", "clocks.jsonl");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        /// <summary>Waits until the service has received more clocks that match than it had before.</summary>
        private static void WaitForServiceClock(Func<string, bool> match, int before)
        {
            // Polls every half second for up to 60 seconds. The test is strictly greater than
            // before, so with before = 3 it returns only once a fourth matching line appears.
            var until = DateTime.Now.AddSeconds(60);
            while (ServiceClocks().Count(match) <= before)
            {
                // Once the deadline passes, this assert fails the test with its message instead of
                // looping on.
                Assert.True(DateTime.Now < until, "the service never received the clock");
                Thread.Sleep(500);
            }
        }

        [Fact]
        public void StartsOfflineOfferingOnlyContinueWhichOpensTheAccountPage()
        {
            // The service is pointed at this address instead of the default, and the test then
            // expects the menu title to read Offline.
            using (var host = new HostSession(service: "localhost:9/service"))
            {
                var screen = host.ShowUntil("Menu  (Offline)");
                // Offline, the menu offers Continue but no Punch.
                Assert.Contains("[button Continue]", screen);
                Assert.DoesNotContain("[button Punch]", screen);
                host.Send("tap Continue");
                // WaitFor returns all output up to the empty subdomain entry, so the Account title
                // must come before it.
                Assert.Contains("Account", host.WaitFor("[entry txtSubdomain: ()]"));
            }
        }

        [Fact]
        public void SignInRefusesMissingFieldsUnknownSubdomainAndWrongPassword()
        {
            using (var host = new HostSession())
            {
                host.WaitFor("[button Continue]");
                host.Send("tap Continue");
                host.WaitFor("[entry txtSubdomain");
                // Next with an empty subdomain raises the missing-fields alert. Each alert is
                // dismissed with answer OK before the next field is typed.
                host.Send("tap Next");
                host.WaitFor("Missing required fields");
                host.Send("answer OK", "type txtSubdomain nosuchco", "tap Next");
                host.WaitFor("Could not find Subdomain");
                // Only a known subdomain moves the page on to the username and password entries.
                host.Send("answer OK", "type txtSubdomain demotenant", "tap Next");
                host.WaitFor("[entry txtUsername");
                // A username without a password is still refused as missing fields.
                host.Send("type txtUsername demo", "tap Next");
                host.WaitFor("Missing required fields");
                host.Send("answer OK", "type txtPassword wrong", "tap Next");
                // The leading "| " matches the message line as the host prints it, not some other
                // occurrence of the words.
                host.WaitFor("| Invalid credentials");
                host.Send("answer OK");
                // After the refusal the page stays on the password entry and the menu still has no
                // Punch.
                Assert.DoesNotContain("[button Punch]", host.ShowUntil("[entry txtPassword"));
            }
        }

        [Fact]
        public void PunchWithoutCostingIsConfirmedStoredAndUploaded()
        {
            // Matches a clock line holding employee code D001 and latitude 51.5, the first half of
            // HostSession's default position "51.5,-0.12".
            Func<string, bool> located = c => c.Contains("\"D001\"") && c.Contains("\"51.5\"");
            // Counted before the host starts so that matching clocks from earlier runs do not
            // count.
            var before = ServiceClocks().Count(located);
            using (var host = new HostSession())
            {
                host.SignIn("demotenant", "demo", "demo123");
                var menu = host.ShowUntil("[button Punch]");
                Assert.Contains("Menu   (bar", menu);
                Assert.Contains("Username: demo", menu);

                host.Send("tap Punch");
                host.WaitFor("Are you at your place of work?");
                // After the No, Punch is tapped again and asks again. The pending count of 1 after
                // the Yes shows that the No stored nothing.
                host.Send("answer No");
                host.Send("tap Punch");
                host.WaitFor("Are you at your place of work?");
                host.Send("answer Yes");
                host.WaitFor("Punch Success");
                // WaitFor continues after the Punch Success match, so the pending count must be
                // printed after it.
                var pending = host.WaitFor("Clock Syncs Pending: 1");
                host.Send("answer OK");
                // While the clock waits to be uploaded, the menu bar is shown red.
                Assert.Contains("(bar red)", host.ShowUntil("(bar red)"));

                // Once the service holds the clock, the bar changes to #FF015E9F and the pending
                // line is gone.
                WaitForServiceClock(located, before);
                var cleared = host.ShowUntil("(bar #FF015E9F)");
                Assert.DoesNotContain("Pending", cleared);
            }
        }

        /// <summary>Signs in as demo (no costing) and punches once, answering the confirmation.</summary>
        private static void SignInAndPunchAsDemo(HostSession host)
        {
            host.SignIn("demotenant", "demo", "demo123");
            host.ShowUntil("[button Punch]");
            host.Send("tap Punch");
            host.WaitFor("Are you at your place of work?");
            host.Send("answer Yes");
            host.WaitFor("Punch Success");
            // Leaves the host on the menu with the clock stored. Callers wait for the #FF015E9F
            // bar when they need it uploaded.
            host.Send("answer OK");
        }

        /// <summary>Signs in as jane (costing on) and finishes the costing setup page.</summary>
        private static void SignInAsJaneWithCosting(HostSession host)
        {
            host.SignIn("acme", "jane", "secret");
            // jane's account comes with costing switched on, shown on the settings page. Next on
            // that page finishes the setup.
            Assert.Contains("[switch switchEnableJobCosting: on]", host.ShowUntil("Settings"));
            host.Send("tap Next");
            host.ShowUntil("[button Punch]");
        }

        /// <summary>On the costing page, picks each level's single search hit with Enter.</summary>
        private static void PickBySearch(HostSession host, params string[] searches)
        {
            foreach (var search in searches)
            {
                // Each level starts from an empty search box. The typed text filters the list, and
                // Enter is sent only after a screen containing "*" has shown.
                host.ShowUntil("[entry txtSearch: (Search)]");
                host.Send("type txtSearch " + search);
                host.ShowUntil("*");
                host.Send("enter txtSearch");
            }
            // After the last level the host asks for confirmation, and the callers answer it.
            host.WaitFor("Clock in using selected codes?");
        }

        [Fact]
        public void ClockingsListsByTabAndOpensTheLogWithLocation()
        {
            using (var host = new HostSession())
            {
                SignInAndPunchAsDemo(host);
                // Waits for the upload to finish before opening the clockings list.
                host.ShowUntil("(bar #FF015E9F)");
                host.Send("tap Clockings");
                // The Today tab lists the clock by employee code and name.
                Assert.Contains("D001   Demo User", host.ShowUntil("<Today>"));
                host.Send("tab Failures");
                // A clock that uploaded does not appear under Failures.
                Assert.DoesNotContain("D001", host.ShowUntil("<Failures>"));
                host.Send("tab All", "tap Refresh");
                host.ShowUntil("D001   Demo User");
                // Tapping row 1 opens that clock's log, which shows the saved message and the
                // latitude.
                host.Send("tap 1");
                var log = host.ShowUntil("Lat: 51.5");
                Assert.Contains("Clock saved for D001", log);
            }
        }

        [Fact]
        public void CostingOlderThanSixteenHoursIsFetchedAgain()
        {
            // This folder is passed explicitly, so HostSession keeps it and the second session
            // reopens the same database.
            var folder = Path.Combine(Path.GetTempPath(), "ixlanix-phone-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var host = new HostSession(dataFolder: folder))
                    SignInAsJaneWithCosting(host);
                var path = Path.Combine(folder, Constants.DatabaseFolder, "ClockDBSQLite.db3");
                // Backdates the header by 17 hours, one hour past the 16-hour limit named in the
                // toast.
                using (var database = new SQLite.SQLiteConnection(path, false))
                    database.Execute("update JobMatrixDatabaseHeaderItem set LastUpdated = ?", DateTime.Now.AddHours(-17));
                // The second session starts already signed in, finds the costing stale and fetches
                // it again.
                using (var host = new HostSession(dataFolder: folder))
                {
                    host.WaitFor("[toast top: Costing information older than 16 hours]");
                    host.WaitFor("[toast top: Successfully updated costing information]");
                }
                using (var database = new SQLite.SQLiteConnection(path, false))
                    Assert.True(database.Table<JobMatrixDatabaseHeaderItem>().Single().LastUpdated > DateTime.Now.AddMinutes(-5));
            }
            finally
            {
                // Deleted here because HostSession never deletes a folder it was given.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void HelpPopupOpensAndClosesFromItsImage()
        {
            using (var host = new HostSession())
            {
                host.SignIn("demotenant", "demo", "demo123");
                host.ShowUntil("[button Help]");
                host.Send("tap Help");
                // The help popup explains the red title bar and is closed by tapping its image.
                Assert.Contains("title bar is red", host.ShowUntil("[tappable CloseImage]"));
                host.Send("tap CloseImage");
                // Once closed, the image is gone and the menu is back.
                Assert.DoesNotContain("CloseImage", host.ShowUntil("[button Punch]"));
            }
        }

        [Fact]
        public void SleepShowsTheBadgeAndAccountWaitsForUploads()
        {
            using (var host = new HostSession())
            {
                SignInAndPunchAsDemo(host);
                // After sleep the badge shows 1, the single clock just punched.
                host.Send("sleep");
                host.WaitFor("[badge: 1]");
                // Account is refused while clockings remain to be processed.
                host.Send("tap Account");
                host.WaitFor("All clockings must be processed first");
                // After resume, the test waits for the #FF015E9F bar, meaning the upload finished,
                // and only then does Account open.
                host.Send("answer OK", "resume");
                host.ShowUntil("(bar #FF015E9F)");
                host.Send("tap Account");
                var account = host.ShowUntil("[entry txtSubdomain: demotenant]");
                // demo has no costing, and the account page is expected to show Off.
                Assert.Contains("Off", account);
            }
        }

        [Fact]
        public void CostingSetupThenPunchWithCodesRefreshAndSkip()
        {
            // Matches a clock from EMP01 carrying the level-3 code T4.
            Func<string, bool> coded = c => c.Contains("\"EMP01\"") && c.Contains("\"Level3Code\":\"T4\"");
            var before = ServiceClocks().Count(coded);
            using (var host = new HostSession())
            {
                SignInAsJaneWithCosting(host);
                host.Send("tap Punch");
                // The first level is Site, which lists S1 Head Office and leaves out Old Depot.
                var level1 = host.ShowUntil("Please select: Site");
                Assert.Contains("S1 Head Office", level1);
                Assert.DoesNotContain("Old Depot", level1);
                // Next with no item chosen is refused.
                host.Send("tap Next");
                host.WaitFor("Please select item from list");
                // A Refresh right after setup downloaded the costing is refused as updated within
                // the last 2 minutes.
                host.Send("answer OK", "tap Refresh");
                host.WaitFor("updated within last 2 minutes");
                host.Send("answer OK");
                PickBySearch(host, "Ware", "Stock", "T4");
                // Answering No to the confirmation returns to the Site level for a fresh pick,
                // with nothing stored.
                host.Send("answer No");
                host.ShowUntil("Please select: Site");
                PickBySearch(host, "Ware", "Stock", "T4");
                host.Send("answer Yes");
                host.WaitFor("Punch Success");
                host.Send("answer OK");
                // The service must receive the coded clock before the next punch, which offers it
                // as previous codes.
                WaitForServiceClock(coded, before);

                host.Send("tap Punch");
                host.ShowUntil("Previous codes");
                // This button skips the previous codes and punches at once.
                host.Send("tap No thanks, please clock out");
                host.WaitFor("Punch Success");
            }
        }

        [Fact]
        public void ExtraInformationIsAskedForThePreviousPunchAndBothAreSent()
        {
            // Matches the completed previous punch: quantity 12, flag on and the comment text.
            Func<string, bool> completed = c => c.Contains("\"EMP01\"") && c.Contains("\"Quantity1\":\"12\"") && c.Contains("\"Flag1\":true") && c.Contains("wall cracked");
            // Matches the Yard punch, which picks only two levels and is identified by its level-2
            // code J4.
            Func<string, bool> yard = c => c.Contains("\"EMP01\"") && c.Contains("\"Level2Code\":\"J4\"");
            var before = ServiceClocks().Count(completed);
            var beforeYard = ServiceClocks().Count(yard);
            using (var host = new HostSession())
            {
                SignInAsJaneWithCosting(host);
                host.Send("tap Punch");
                PickBySearch(host, "Head", "Fit", "T1");
                host.Send("answer Yes");
                host.WaitFor("Punch Success");
                host.Send("answer OK", "tap Punch");
                PickBySearch(host, "Head", "Fit", "T2");
                host.Send("answer Yes");
                // The second punch after T1 opens Info Required for the previous punch.
                host.ShowUntil("Info Required");
                // Going back leaves the info page unsent. The next punch picks Yard then Sweep,
                // only two levels, and the page opens again.
                host.Send("back");
                PickBySearch(host, "Yard", "Sweep");
                host.Send("answer Yes");
                var extra = host.ShowUntil("Info Required");
                Assert.Contains("Bags used", extra);
                // The page labels the quantity Bags used and starts with the flag off.
                Assert.Contains("[switch switchFlag1: off]", extra);
                host.Send("tap Next");
                // Next with no quantity is refused.
                host.WaitFor("Quantity field(s) are required");
                host.Send("answer OK", "type txtQuantity1 abc");
                // A non-numeric quantity is not kept, and the entry shows its placeholder again.
                Assert.Contains("[entry txtQuantity1: (Quantity)]", host.ShowUntil("Info Required"));
                host.Send("type txtQuantity1 12", "toggle switchFlag1", "type txtComment1 wall cracked", "tap Next");
                host.ShowUntil("[button Punch]");
                // Both clocks reach the service: the earlier one with its extra information and
                // the new Yard one.
                WaitForServiceClock(completed, before);
                WaitForServiceClock(yard, beforeYard);
                // The Yard clock's level-3 code is sent as null, since only two levels were
                // picked.
                Assert.Contains("\"Level3Code\":null", ServiceClocks().Where(yard).Last());
                host.ShowUntil("(bar #FF015E9F)");
            }
        }

        [Fact]
        public void ScannerRefusesWithoutCameraAndWrongCodesAndRetriesARefusedPunch()
        {
            using (var host = new HostSession())
            {
                host.SignIn("demotenant", "demo", "demo123");
                host.ShowUntil("[button Scan QR code]");
                // With the camera denied, scanning only shows the settings message.
                host.Send("permission camera deny", "tap Scan QR code");
                host.WaitFor("Camera access is required - please enable in Settings");
                // After a reset, the host asks for permission again before opening the camera.
                host.Send("answer OK", "permission camera reset", "tap Scan QR code");
                host.WaitFor("Allow IxlaNix to use the camera?");
                host.Send("answer Allow");
                host.ShowUntil("[camera: looking for a QR code]");
                // Plain text is refused as an invalid QR code, and the camera goes back to
                // looking.
                host.Send("scan hello");
                host.WaitFor("Error - Invalid QR Code");
                host.ShowUntil("[camera: looking for a QR code]");
                // A well-formed code for an unknown employee is accepted on the phone. It asks the
                // place-of-work question, then confirms with the name and code.
                host.Send("scan Ghost|MireRio|NOPE");
                host.WaitFor("Are you at your place of work?");
                host.Send("answer Yes");
                host.WaitFor("Create punch entry for Ghost (NOPE)?");
                host.Send("answer Yes");
                // The scan page title counts the clock waiting to be uploaded.
                host.ShowUntil("Scan  (To Upload: 1)");
                host.Send("back");
                // The service refuses NOPE, so the menu reports one failed sync.
                host.ShowUntil("Clock Syncs Failed: 1");
                host.Send("tap Clockings", "tab Failures");
                // The failed row shows code, name and a retry count of 1.
                Assert.Contains("NOPE   Ghost   1 Retry", host.ShowUntil("<Failures>"));
                host.Send("tap 1");
                // Its log holds the service's refusal.
                host.ShowUntil("Employee code NOPE not found");
            }
        }

        [Fact]
        public void WatchPunchesNeedSetupAndOfferPreviousCodes()
        {
            Func<string, bool> coded = c => c.Contains("\"EMP01\"") && c.Contains("\"Level3Code\":\"T4\"");
            var before = ServiceClocks().Count(coded);
            using (var host = new HostSession())
            {
                host.WaitFor("[button Continue]");
                host.Send("watch punch");
                // A watch punch before sign-in is answered with SetupNotComplete.
                host.WaitFor("[watch receives SetupNotComplete]");
                SignInAsJaneWithCosting(host);
                host.Send("watch punch");
                // After setup the watch gets the costing info, with no previous codes yet.
                host.WaitFor("[watch receives Phone_JobCostingInfo: 0 previous codes]");
                host.Send("tap Punch");
                PickBySearch(host, "Ware", "Stock", "T4");
                host.Send("answer Yes");
                host.WaitFor("Punch Success");
                host.Send("answer OK");
                WaitForServiceClock(coded, before);
                host.ShowUntil("(bar #FF015E9F)");
                host.Send("watch punch");
                // Once the coded clock has uploaded, the watch is offered it as one previous code.
                host.WaitFor("[watch receives Phone_JobCostingInfo: 1 previous codes]");
                // Takes the text after the last "[watch]   " up to its first colon, which is the
                // id printed before those codes. For "[watch]   abc: S2 Warehouse  |  Stocktake  |
                // T4" the id is abc.
                var id = host.WaitFor(": S2 Warehouse  |  Stocktake  |  T4").Split("[watch]   ").Last().Split(':')[0];
                host.Send("watch punch " + id);
                // Waiting past before + 1 needs a second matching clock, the one sent from the
                // watch.
                WaitForServiceClock(coded, before + 1);
            }
        }

        [Fact]
        public void SingleSignOnSignsInAndOutAlsoWithTheSignInServerDown()
        {
            // The sign-in server must run for the whole session.
            using (var signIn = new SignInServer())
            using (var host = new HostSession())
            {
                // ssoco signs in through the sign-in server with no username or password typed, as
                // alice.
                host.EnterSubdomain("ssoco");
                Assert.Contains("Username: alice", host.ShowUntil("[button Punch]"));
                host.Send("tap Account");
                host.ShowUntil("[button Logout]");
                host.Send("tap Logout");
                Assert.DoesNotContain("[button Punch]", host.ShowUntil("[button Continue]"));

                host.Send("tap Continue");
                host.WaitFor("[entry txtSubdomain");
                host.Send("type txtSubdomain ssoco", "tap Next");
                host.ShowUntil("[button Punch]");
                host.Send("tap Account");
                host.ShowUntil("[button Logout]");
                // The sign-in server is stopped before logout. Logout then reports the discovery
                // error but still ends signed out.
                signIn.Dispose();
                host.Send("tap Logout");
                host.WaitFor("Error loading discovery document");
                host.Send("answer OK");
                Assert.DoesNotContain("[button Punch]", host.ShowUntil("[button Continue]"));
            }
        }

        [Fact]
        public void SingleSignOnRefusesAUserTheCompanyDoesNotKnow()
        {
            using (new SignInServer())
            using (var host = new HostSession())
            {
                // The sign-in server returns alice, but the company refuses her.
                host.EnterSubdomain("ssonew");
                host.WaitFor("Invalid credentials for: ");
                // The name is awaited separately, after the message text.
                host.WaitFor("alice");
            }
        }
    }
}
