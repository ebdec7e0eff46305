using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using SolnoLor.Utilities;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// One start of an app in the stand-in device, the way the README starts it
    /// (`dotnet AndroidHost.dll client|business --data DIR --pref …`), pointed at a server through the
    /// app's own Custom server setting. Commands go in on stdin; each answer (the screen, "ok" or
    /// error lines) ends with an empty line.
    /// </summary>
    public sealed class StartSession : IDisposable
    {
        /// <summary>Longest wait for one answer (the host itself gives up on a command after 15 s).</summary>
        private static readonly TimeSpan AnswerWait = TimeSpan.FromSeconds(30);

        /// <summary>Longest life of one start.</summary>
        private static readonly TimeSpan SessionWait = TimeSpan.FromMinutes(2);

        private readonly Process _host;
        private readonly DateTime _deadline = DateTime.UtcNow + SessionWait;

        /// <summary>A data folder that this session made and deletes when it ends.</summary>
        private string _ownData;

        /// <param name="options">More host options, e.g. "--peer", "business", DIR.</param>
        public StartSession(string app, string data, string serverUrl, params string[] options)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardInputEncoding = new UTF8Encoding(false),
                StandardOutputEncoding = Encoding.UTF8
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll"));
            start.ArgumentList.Add(app);
            start.ArgumentList.Add("--data");
            start.ArgumentList.Add(data);
            var prefs = new[]
            {
                "GuServerType_key=" + (int)GuServer.Custom, "BaseGuUrl_key=" + serverUrl, "BetaPortalUrl_key=" + serverUrl,
                "LkPortalUrl_key=" + serverUrl, "BaseValnozo_key=" + serverUrl
            };
            foreach (var pref in prefs)
            {
                start.ArgumentList.Add("--pref");
                start.ArgumentList.Add(pref);
            }
            foreach (var option in options)
            {
                start.ArgumentList.Add(option);
            }
            _host = Process.Start(start);
            // The app's own console output goes to stderr; it is read only so the pipe never fills.
            _host.ErrorDataReceived += (sender, e) => { };
            _host.BeginErrorReadLine();
            Started = Answer("start");
        }

        /// <summary>The host's answer to the start ("ok" or error lines).</summary>
        public string Started { get; }

        /// <summary>
        /// stubs/Server started in this process on a free loopback port; url is its address with a
        /// trailing "/", as the apps' server settings want it.
        /// </summary>
        public static WebApplication StartServer(out string url)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = $"http://127.0.0.1:{port}/";
            var server = SolnoLor.Server.Program.Create(new[] { "--urls", url.TrimEnd('/') });
            server.StartAsync().GetAwaiter().GetResult();
            return server;
        }

        /// <summary>
        /// A first start of the app on a new data folder (deleted when the session ends), signed in
        /// through the Custom server setting as the first user of stubs/Server/data with PIN 1234:
        /// the Client on its root screen, the Business app (declining its fingerprint offer) on the root
        /// screen of its first organisation.
        /// </summary>
        public static StartSession SignedIn(string app, string serverUrl)
        {
            return SignedInWithOptions(app, serverUrl);
        }

        /// <summary>As <see cref="SignedIn(string, string)"/>, with more host options (e.g. "--pref", "KEY=VALUE").</summary>
        public static StartSession SignedInWithOptions(string app, string serverUrl, params string[] options)
        {
            var data = Directory.CreateTempSubdirectory("solnolor-" + app + "-").FullName;
            var session = SignedIn(app, serverUrl, data, options);
            session._ownData = data;
            return session;
        }

        /// <summary>The same first start and sign-in on the given data folder, which stays when the session ends.</summary>
        public static StartSession SignedIn(string app, string serverUrl, string data, params string[] options)
        {
            var session = new StartSession(app, data, serverUrl, options);
            Assert.Equal("ok", session.Started);
            var business = app == "business";
            var pin = "1234".Select(digit => (business ? "tap digit_" : "tap digit") + digit);
            var steps = business
                ? new[] { "item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave", "tap login_button" }
                : new[] { "item view_pager 4", "tap choose_server_button", "tap Custom", "tap btn_save", "tap login_button" };
            var root = session.Do(steps.Concat(pin).Concat(pin).Concat(business ? new[] { "tap fragment_fingerprint_no", "item list 0" } : new string[0]).ToArray());
            Assert.StartsWith("activity RootView", root);
            return session;
        }

        /// <summary>As <see cref="SignedIn(string, string)"/>, with the internet's fixed addresses sent to the server (--internet).</summary>
        public static StartSession SignedInOnline(string app, string serverUrl)
        {
            return SignedInWithOptions(app, serverUrl, "--internet", serverUrl);
        }

        /// <summary>
        /// A first start of the app on a new data folder (deleted when the session ends), pointed at
        /// the server through the Custom server setting but not yet signed in.
        /// </summary>
        public static StartSession Fresh(string app, string serverUrl)
        {
            var data = Directory.CreateTempSubdirectory("solnolor-" + app + "-").FullName;
            return new StartSession(app, data, serverUrl) { _ownData = data };
        }

        /// <summary>As <see cref="Fresh(string, string)"/>, with more host options (e.g. "--internet", URL).</summary>
        public static StartSession Fresh(string app, string serverUrl, params string[] options)
        {
            var data = Directory.CreateTempSubdirectory("solnolor-" + app + "-").FullName;
            return new StartSession(app, data, serverUrl, options) { _ownData = data };
        }

        /// <summary>Sends one command line and returns its answer.</summary>
        public string Send(string command)
        {
            _host.StandardInput.WriteLine(command);
            _host.StandardInput.Flush();
            return Answer(command);
        }

        /// <summary>The screen once it shows the text (loads that run on timers), asked again every pause ms, at most tries times.</summary>
        public string WaitFor(string text, int tries = 20, int pause = 500)
        {
            var screen = Send("screen");
            for (var i = 0; i < tries && !screen.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(pause);
                screen = Send("screen");
            }
            return screen;
        }

        /// <summary>Runs the commands, each of which must answer "ok", then returns the screen.</summary>
        public string Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                var answer = Send(command);
                Assert.True(answer == "ok", "'" + command + "' answered:\n" + answer);
            }
            return Send("screen");
        }

        private string Answer(string command)
        {
            var lines = new List<string>();
            var reading = Task.Run(() =>
            {
                string line;
                while ((line = _host.StandardOutput.ReadLine()) != null && line.Length > 0)
                {
                    lines.Add(line);
                }
                return line != null;
            });
            var wait = TimeSpan.FromTicks(Math.Clamp((_deadline - DateTime.UtcNow).Ticks, 0, AnswerWait.Ticks));
            if (!reading.Wait(wait))
            {
                throw new TimeoutException("no answer to '" + command + "'");
            }
            if (!reading.Result)
            {
                throw new InvalidOperationException("the host ended at '" + command + "':\n" + string.Join("\n", lines));
            }
            return string.Join("\n", lines);
        }

        public void Dispose()
        {
            try
            {
                if (!_host.HasExited)
                {
                    _host.StandardInput.WriteLine("quit");
                    _host.StandardInput.Close();
                }
            }
            catch (IOException)
            {
            }
            if (!_host.WaitForExit(10000))
            {
                _host.Kill(true);
                _host.WaitForExit();
            }
            _host.Dispose();
            if (_ownData != null)
            {
                Directory.Delete(_ownData, true);
            }
        }
    }
}
