/*
 * Runs the console host as a child process, passing its data folder and position through the
 * environment. Stdout and stderr are collected into one buffer by the asynchronous read callbacks.
 * Commands are written as lines to stdin. WaitFor searches the buffer from a mark that moves past
 * each match, so awaited texts must appear in the order they are awaited. ShowUntil asks for the
 * screen repeatedly and reads it between two separator lines. SignInServer starts the Node sign-in
 * server and blocks until its first line announces it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace IxlaNix.Tests
{
    /// <summary>
    /// The program as a person uses it: the console host (started the way stubs/run.sh starts it,
    /// against the stand-in servers run.sh started) with a phone data folder of its own.
    /// </summary>
    public sealed class HostSession : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();
        /// <summary>
        /// Offset in _output up to which text has been used by a match. WaitFor only moves it
        /// forward.
        /// </summary>
        private int _mark;

        public string DataFolder { get; }

        /// <summary>
        /// True when the caller supplied the folder, which Dispose then leaves in place.
        /// </summary>
        private readonly bool _keepData;

        /// <summary>A phone with a new data folder, or with the given one (kept afterwards).</summary>
        public HostSession(string service = null, string position = "51.5,-0.12", string dataFolder = null)
        {
            _keepData = dataFolder != null;
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "ixlanix-phone-" + Guid.NewGuid().ToString("N"));
            // The value is the argument given to dotnet.
            var host = Environment.GetEnvironmentVariable("IXLANIX_HOST")
                ?? throw new InvalidOperationException("IXLANIX_HOST is unset: run the tests with bash stubs/run.sh test");
            var start = new ProcessStartInfo("dotnet", host)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            start.Environment["IXLANIX_DATA"] = DataFolder;
            start.Environment["IXLANIX_POSITION"] = position;
            // Set only when given, so the host otherwise uses its own service address.
            if (service != null) start.Environment["IXLANIX_SERVICE"] = service;
            _process = Process.Start(start);
            // The callbacks run on other threads, so every access to _output locks it.
            _process.OutputDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.ErrorDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public void Send(params string[] lines)
        {
            foreach (var line in lines) _process.StandardInput.WriteLine(line);
        }

        /// <summary>Waits until the output since the last match holds text; returns that output.</summary>
        public string WaitFor(string text, int seconds = 40)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                lock (_output)
                {
                    // Only the text after the mark is searched.
                    var fresh = _output.ToString(_mark, _output.Length - _mark);
                    var at = fresh.IndexOf(text, StringComparison.Ordinal);
                    if (at >= 0)
                    {
                        // For mark 0, output "abcX" and text "X": at is 3, the mark becomes 4 and
                        // "abcX" is returned. The same X can never match again.
                        _mark += at + text.Length;
                        return fresh.Substring(0, at + text.Length);
                    }
                    // Checked after the search, so a match arriving at the deadline still counts.
                    if (DateTime.Now > until)
                        throw new TimeoutException("\"" + text + "\" did not show; the host printed:\n" + fresh);
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>Sends show until the screen holds text.</summary>
        public string ShowUntil(string text, int seconds = 60)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                Send("show");
                // The host echoes the command, then prints the screen between two separator lines.
                // The second separator wait returns the screen together with its closing line.
                WaitFor("> show", 20);
                WaitFor("==================================================", 20);
                var screen = WaitFor("==================================================", 20);
                if (screen.Contains(text)) return screen;
                if (DateTime.Now > until) throw new TimeoutException("\"" + text + "\" never showed; last screen:\n" + screen);
                Thread.Sleep(1000);
            }
        }

        /// <summary>Signs in with username and password from the menu, camera and location allowed.</summary>
        public void SignIn(string subdomain, string username, string password)
        {
            EnterSubdomain(subdomain);
            WaitFor("[entry txtUsername");
            Send("type txtUsername " + username, "type txtPassword " + password, "tap Next");
        }

        /// <summary>From the menu, camera and location allowed: Continue, the subdomain, Next.</summary>
        public void EnterSubdomain(string subdomain)
        {
            WaitFor("[button Continue]");
            // Camera and location are both allowed before Continue, so later steps get no
            // permission prompts.
            Send("permission camera allow", "permission location allow", "tap Continue");
            WaitFor("[entry txtSubdomain");
            Send("type txtSubdomain " + subdomain, "tap Next");
        }

        public void Dispose()
        {
            try
            {
                // Asks the host to quit, then kills its process tree if it has not exited after 5
                // seconds. Any failure here is ignored, so cleanup still runs.
                Send("quit");
                if (!_process.WaitForExit(5000)) _process.Kill(true);
            }
            catch (Exception) { }
            if (!_keepData)
                try { Directory.Delete(DataFolder, true); } catch (Exception) { }
        }
    }

    /// <summary>The sign-in stand-in (SIGNIN_SERVER, on SIGNIN_PORT) for a test that signs in through it.</summary>
    public sealed class SignInServer : IDisposable
    {
        private readonly Process _process;

        public SignInServer()
        {
            var server = Environment.GetEnvironmentVariable("SIGNIN_SERVER")
                ?? throw new InvalidOperationException("SIGNIN_SERVER is unset: run the tests with bash stubs/run.sh test");
            _process = Process.Start(new ProcessStartInfo("node", server) { RedirectStandardOutput = true, UseShellExecute = false });
            // A first line not starting with "[sign-in]", or none at all, stops the constructor.
            if (_process.StandardOutput.ReadLine()?.StartsWith("[sign-in]") != true)
                throw new InvalidOperationException("the sign-in server did not start");
        }

        public void Dispose()
        {
            // Guards a second Dispose, as when a test stops the server early and its using block
            // disposes it again.
            if (_process.HasExited) return;
            _process.Kill(true);
            _process.WaitForExit();
        }
    }
}
