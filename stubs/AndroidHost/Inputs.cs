// Stand-in for the Android device (host program): the device's inputs besides the screen (scanner, picker and camera, location, web page, map) and the results of intents for other apps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Views;
using Android.Webkit;

namespace AndroidHost
{
    public partial class Device
    {
        /// <summary>An intent for another app started for a result that has not come back yet.</summary>
        sealed class Request
        {
            public Activity Requester;
            public int RequestCode;
            public Intent Intent;
        }

        /// <summary>Where relative file names of `pick` are found: the folder the host was started in.</summary>
        readonly string launchDirectory = Directory.GetCurrentDirectory();

        /// <summary>The open picture, camera or file choice, waiting for `pick`.</summary>
        Request choice;

        /// <summary>Other apps started for a result: they give RESULT_CANCELED when the user comes back (the next command).</summary>
        readonly List<Request> returning = new List<Request>();

        /// <summary>The activity that an intent for another app (not for a result) covered during the last command.</summary>
        Entry covered;

        /// <summary>The answer `pick` gave before any choice opened: a file, or null for a cancel.</summary>
        bool hasPick;
        string pickedFile;

        /// <summary>An intent for another app: shown; a choice (picture, camera, file) waits for `pick`, any other result comes back cancelled.</summary>
        void External(Activity from, Intent intent, int requestCode)
        {
            external.Add(intent);
            if (requestCode < 0)
            {
                // The other app comes to the front: the app's screen is paused until the user comes back.
                var top = stack.LastOrDefault();
                if (top != null && top.Resumed)
                {
                    top.Resumed = false;
                    top.Activity.PerformPause();
                    covered = top;
                }
                return;
            }
            if (from == null)
                return;
            var request = new Request { Requester = from, RequestCode = requestCode, Intent = intent };
            if (!IsChoice(intent))
            {
                returning.Add(request);
                return;
            }
            if (hasPick)
            {
                hasPick = false;
                Answer(request, pickedFile);
                return;
            }
            if (choice != null)
                Answer(choice, null);
            choice = request;
        }

        static bool IsChoice(Intent intent)
        {
            var actions = new[] { Intent.ActionGetContent, Intent.ActionOpenDocument, "android.intent.action.PICK", Intent.ActionChooser, Android.Provider.MediaStore.ActionImageCapture, "android.media.action.VIDEO_CAPTURE" };
            return actions.Contains(intent.Action);
        }

        /// <summary>The user came back from the other apps of the last command (the screen they covered resumes) without a result.</summary>
        void ComeBack()
        {
            var uncovered = covered;
            covered = null;
            if (uncovered != null && stack.Contains(uncovered) && !uncovered.Resumed && uncovered == stack.Last())
                Resume(uncovered);
            var back = returning.ToList();
            returning.Clear();
            foreach (var request in back)
                Deliver(request, Result.Canceled, null);
        }

        /// <summary>Hands the chosen file (null: cancelled) to whoever asked: a capture also writes it where the app asked (MediaStore.ExtraOutput).</summary>
        void Answer(Request request, string file)
        {
            if (file == null)
            {
                Deliver(request, Result.Canceled, null);
                return;
            }
            var shown = request.Intent.Action == Intent.ActionChooser ? request.Intent.Extras?.Get(Intent.ExtraIntent) as Intent ?? request.Intent : request.Intent;
            var output = shown.Extras?.Get(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
            var target = output == null ? null : output.Scheme == "file" ? output.Path
                : output.Path != null && output.Path.StartsWith("/files/", StringComparison.Ordinal) ? output.Path.Substring("/files".Length) : null;
            if (target != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            var data = new Intent();
            data.SetData(output ?? Android.Net.Uri.FromFile(new Java.IO.File(file)));
            Deliver(request, Result.Ok, data);
        }

        void Deliver(Request request, Result result, Intent data)
        {
            if (!request.Requester.IsDestroyed)
                request.Requester.PerformActivityResult(request.RequestCode, result, data);
        }

        /// <summary>The device inputs: scan, pick, location, open, js, marker.</summary>
        void DeviceInput(string verb, string rest)
        {
            switch (verb)
            {
                case "scan":
                    ZXing.Mobile.MobileBarcodeScanner.Answer(rest.Length == 0 ? null : Unquote(rest));
                    break;
                case "pick":
                    Pick(rest.Length == 0 ? null : Unquote(rest));
                    break;
                case "location":
                    if (rest == "off" || rest == "on")
                    {
                        // The device's location setting: off leaves no provider enabled.
                        Android.Locations.LocationManager.Enabled = rest == "on";
                        break;
                    }
                    if (rest == "denied" || rest == "granted")
                    {
                        // The app's location permission: denied as by a user who refused it.
                        var permissions = (Plugin.Permissions.PermissionsStandIn)Plugin.Permissions.CrossPermissions.Current;
                        if (rest == "denied")
                            permissions.Statuses[Plugin.Permissions.Abstractions.Permission.Location] = Plugin.Permissions.Abstractions.PermissionStatus.Denied;
                        else
                            permissions.Statuses.Remove(Plugin.Permissions.Abstractions.Permission.Location);
                        break;
                    }
                    var parts = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length != 2 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                        || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
                        throw new InputError("usage: location LAT LON|off|on|denied|granted");
                    Android.Locations.LocationManager.Report(latitude, longitude);
                    foreach (var map in Shown(InputRoot).OfType<MapView>().Select(v => v.Map).Where(m => m != null))
                        map.ReportLocation(Android.Locations.LocationManager.Fix);
                    break;
                case "open":
                    if (rest.Length == 0)
                        throw new InputError("usage: open URL");
                    CurrentWebView().FollowLink(Unquote(rest));
                    break;
                case "js":
                    JavaScript(rest);
                    break;
                case "marker":
                    var title = Unquote(rest);
                    var maps = Shown(InputRoot).OfType<MapView>().Select(v => v.Map).Where(m => m != null).ToList();
                    if (maps.Count == 0)
                        throw new InputError("no map on screen");
                    if (!maps.Any(m => m.TapMarker(title)))
                        throw new InputError("no marker '" + title + "' on the map");
                    break;
            }
        }

        void Pick(string file)
        {
            if (file != null)
            {
                file = Path.GetFullPath(Path.Combine(launchDirectory, file));
                if (!File.Exists(file))
                    throw new InputError("no file " + file);
            }
            if (choice != null)
            {
                var open = choice;
                choice = null;
                Answer(open, file);
                return;
            }
            hasPick = true;
            pickedFile = file;
            // On a web page with a file chooser, the choice is the page's file input.
            var web = Shown(InputRoot).OfType<WebView>().LastOrDefault(w => w.WebChromeClient != null);
            var input = web?.PageFields.FirstOrDefault(f => f.Type == "file");
            if (input != null && file != null)
                web.TapPageField(input);
        }

        /// <summary>
        /// tap, type and submit on a field of the web page on screen (its id or name, a button also by its label) when no view of the
        /// app answers to that name: a tap on a file input opens the app's file choice, on a submit button sends the form.
        /// </summary>
        bool PageInput(string verb, string rest)
        {
            var web = Application.ShowingDialogs.Count > 0 ? null : Shown(InputRoot).OfType<WebView>().LastOrDefault();
            var space = rest.IndexOf(' ');
            var key = Unquote(verb == "type" && space >= 0 ? rest.Substring(0, space) : rest);
            var field = web?.FindPageField(key);
            if (field == null)
                return false;
            try
            {
                Find(key);
                return false;
            }
            catch (InputError)
            {
            }
            switch (verb)
            {
                case "type":
                    if (!field.IsText)
                        throw new InputError("'" + key + "' is not a text field of the page");
                    field.Value = space < 0 ? string.Empty : Unquote(rest.Substring(space + 1));
                    break;
                case "submit":
                    web.SubmitPageForm(field);
                    break;
                default:
                    web.TapPageField(field);
                    break;
            }
            return true;
        }

        WebView CurrentWebView()
        {
            return Shown(InputRoot).OfType<WebView>().LastOrDefault() ?? throw new InputError("no web view on screen");
        }

        /// <summary>js NAME.METHOD ARG…: arguments split at spaces, "quoted" ones may hold spaces.</summary>
        void JavaScript(string rest)
        {
            var words = new List<string>();
            for (var i = 0; i < rest.Length;)
            {
                if (rest[i] == ' ')
                {
                    i++;
                    continue;
                }
                var quoted = rest[i] == '"';
                var end = quoted ? rest.IndexOf('"', i + 1) : rest.IndexOf(' ', i);
                if (end < 0)
                    end = rest.Length;
                words.Add(quoted ? rest.Substring(i + 1, end - i - 1) : rest.Substring(i, end - i));
                i = end + 1;
            }
            var dot = words.Count == 0 ? -1 : words[0].IndexOf('.');
            if (dot <= 0)
                throw new InputError("usage: js NAME.METHOD ARG…");
            var web = CurrentWebView();
            System.Threading.Tasks.Task<object> call;
            try
            {
                call = web.CallFromPage(words[0].Substring(0, dot), words[0].Substring(dot + 1), words.Skip(1).ToArray());
            }
            catch (ArgumentException e)
            {
                throw new InputError(e.Message);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new InputError(e.Message);
            }
            call.ContinueWith(t => Error(t.Exception), System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
