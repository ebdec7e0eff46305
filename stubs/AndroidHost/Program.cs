// Stand-in for the Android device (host program): the command line; picks the app, its Resources folder and data folder, then answers line commands from stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace AndroidHost
{
    public static class Program
    {
        const string Usage = "usage: AndroidHost client|business [--data DIR] [--pref KEY=VALUE]... [--peer client|business DIR] [--notification N] [--internet URL]\n"
            + "then one command a line: screen | tap ID|TEXT | type ID TEXT | item ID N | menu TEXT | back | drawer\n"
            + "  | scan [TEXT] | pick [FILE] | location LAT LON | open URL | js NAME.METHOD ARG… | marker TEXT\n"
            + "  | finger ok|fail | push KEY=VALUE ... | network on|off | tap notification N | quit (each answer ends with an empty line)";

        public static int Main(string[] args)
        {
            var folder = args.Length == 0 ? null : args[0] == "client" ? "Client" : args[0] == "business" ? "Business" : null;
            string data = null;
            var prefs = new List<KeyValuePair<string, string>>();
            var peers = new List<KeyValuePair<string, string>>();
            int? notification = null;
            for (var i = 1; folder != null && i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length)
                    data = args[++i];
                else if (args[i] == "--notification" && i + 1 < args.Length && int.TryParse(args[i + 1], out var tapped))
                {
                    notification = tapped;
                    i++;
                }
                else if (args[i] == "--internet" && i + 1 < args.Length && Uri.TryCreate(args[i + 1], UriKind.Absolute, out var internet))
                {
                    ModernHttpClient.NativeMessageHandler.Internet = internet;
                    // Plain web requests (the Business route's directions) go there as to a proxy.
                    System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(internet) { BypassProxyOnLocal = true };
                    i++;
                }
                else if (args[i] == "--peer" && i + 2 < args.Length && (args[i + 1] == "client" || args[i + 1] == "business"))
                    peers.Add(new KeyValuePair<string, string>(args[++i] == "client" ? "Client" : "Business", Path.GetFullPath(args[++i])));
                else if (args[i] == "--pref" && i + 1 < args.Length && args[i + 1].IndexOf('=') > 0)
                    prefs.Add(new KeyValuePair<string, string>(args[++i].Substring(0, args[i].IndexOf('=')), args[i].Substring(args[i].IndexOf('=') + 1)));
                else
                    folder = null;
            }
            if (folder == null)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            // The device's culture: ru-RU as a phone of the apps' time has it, with two decimal digits
            // (this machine's culture data gives three).
            var culture = new CultureInfo("ru-RU");
            culture.NumberFormat.NumberDecimalDigits = 2;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture;
            Assembly app;
            try
            {
                app = Assembly.Load("SolnoLor." + folder + ".Droid");
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("error: the " + args[0] + " app can't be loaded: " + e.Message);
                return 1;
            }
            // Without --data each run gets a new, empty temporary folder, so the app starts as if
            // freshly installed. On a device, an app's data stays from one launch to the next.
            data = Path.GetFullPath(data ?? Directory.CreateTempSubdirectory("solnolor-" + args[0] + "-").FullName);
            // Whatever the app writes to the console goes to stderr; stdout carries only the answers.
            var answers = Console.Out;
            Console.SetOut(Console.Error);
            var device = new Device { FromNotification = notification };
            foreach (var peer in peers)
            {
                try
                {
                    var peerApp = Assembly.Load("SolnoLor." + peer.Key + ".Droid");
                    device.AddPeer(peerApp, FindResources(peerApp, peer.Key), peer.Value);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("error: the " + peer.Key.ToLowerInvariant() + " app beside can't be loaded: " + e.Message);
                    return 1;
                }
            }
            answers.WriteLine(device.Start(app, FindResources(app, folder), data, prefs) + "\n");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                answers.WriteLine(device.Run(line) + "\n");
                answers.Flush();
                if (line.Trim() == "quit")
                    break;
            }
            return 0;
        }

        /// <summary>The app's Resources folder in the repo (searched upward from here and from the program), else the one copied beside the app.</summary>
        static string FindResources(Assembly app, string folder)
        {
            var relative = Path.Combine("SolnoLor", "src", folder, "Droid", "Resources");
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, relative)))
                        return Path.Combine(dir.FullName, relative);
            return Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
        }
    }
}
