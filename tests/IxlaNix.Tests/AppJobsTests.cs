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
        private static string[] ServiceClocks()
        {
            var file = Path.Combine(Environment.GetEnvironmentVariable("CLOCKSERVICE_DATA") ?? ".", "clocks.jsonl");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        /// <summary>Waits until the service has received more clocks that match than it had before.</summary>
        private static void WaitForServiceClock(Func<string, bool> match, int before)
        {
            var until = DateTime.Now.AddSeconds(60);
            while (ServiceClocks().Count(match) <= before)
            {
                Assert.True(DateTime.Now < until, "the service never received the clock");
                Thread.Sleep(500);
            }
        }

        [Fact]
        public void StartsOfflineOfferingOnlyContinueWhichOpensTheAccountPage()
        {
            using (var host = new HostSession(service: "localhost:9/service"))
            {
                var screen = host.ShowUntil("Menu  (Offline)");
                Assert.Contains("[button Continue]", screen);
                Assert.DoesNotContain("[button Punch]", screen);
                host.Send("tap Continue");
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
                host.Send("tap Next");
                host.WaitFor("Missing required fields");
                host.Send("answer OK", "type txtSubdomain nosuchco", "tap Next");
                host.WaitFor("Could not find Subdomain");
                host.Send("answer OK", "type txtSubdomain demotenant", "tap Next");
                host.WaitFor("[entry txtUsername");
                host.Send("type txtUsername demo", "tap Next");
                host.WaitFor("Missing required fields");
                host.Send("answer OK", "type txtPassword wrong", "tap Next");
                host.WaitFor("| Invalid credentials");
                host.Send("answer OK");
                Assert.DoesNotContain("[button Punch]", host.ShowUntil("[entry txtPassword"));
            }
        }

        [Fact]
        public void PunchWithoutCostingIsConfirmedStoredAndUploaded()
        {
            Func<string, bool> located = c => c.Contains("\"D001\"") && c.Contains("\"51.5\"");
            var before = ServiceClocks().Count(located);
            using (var host = new HostSession())
            {
                host.SignIn("demotenant", "demo", "demo123");
                var menu = host.ShowUntil("[button Punch]");
                Assert.Contains("Menu   (bar", menu);
                Assert.Contains("Username: demo", menu);

                host.Send("tap Punch");
                host.WaitFor("Are you at your place of work?");
                host.Send("answer No");
                host.Send("tap Punch");
                host.WaitFor("Are you at your place of work?");
                host.Send("answer Yes");
                host.WaitFor("Punch Success");
                var pending = host.WaitFor("Clock Syncs Pending: 1");
                host.Send("answer OK");
                Assert.Contains("(bar red)", host.ShowUntil("(bar red)"));

                WaitForServiceClock(located, before);
                var cleared = host.ShowUntil("(bar #FF015E9F)");
                Assert.DoesNotContain("Pending", cleared);
            }
        }
    }
}
