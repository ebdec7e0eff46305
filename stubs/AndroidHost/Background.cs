// Stand-in for the Android device (host program): the device's inputs that reach the app in the background (fingerprint sensor, push messages and the notification tray, network), the app's manifest package and the apps installed beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Hardware.Fingerprints;
using Android.Net;
using Firebase.Iid;
using Firebase.Messaging;

namespace AndroidHost
{
    public partial class Device
    {
        /// <summary>finger ok|fail, push KEY=VALUE …, network on|off, tap notification N.</summary>
        void Background(string verb, string rest)
        {
            switch (verb)
            {
                case "finger":
                    if (rest != "ok" && rest != "fail")
                        throw new InputError("usage: finger ok|fail");
                    if (!FingerprintManager.Touch(rest == "ok"))
                        throw new InputError("no fingerprint authentication is waiting");
                    break;
                case "push":
                    Push(rest);
                    break;
                case "network":
                    if (rest != "on" && rest != "off")
                        throw new InputError("usage: network on|off");
                    ConnectivityManager.Connected = rest == "on";
                    Application.Context.SendBroadcast(new Intent(ConnectivityManager.ConnectivityAction));
                    break;
                case "tap":
                    var id = rest.Substring("notification".Length).Trim();
                    if (!int.TryParse(id, out var number) || !Tray.Posted.TryGetValue(number, out var notification))
                        throw new InputError("no notification '" + id + "'");
                    if (notification.ContentIntent == null)
                        throw new InputError("notification " + number + " has no action");
                    notification.ContentIntent.Send();
                    break;
            }
        }

        /// <summary>Host setting (`--notification N`): the app starts from a tap on notification N left in the tray by an earlier start, instead of from its launcher icon.</summary>
        public int? FromNotification { get; set; }

        void StartFromNotification(int id)
        {
            if (!Tray.Posted.TryGetValue(id, out var notification) || notification.ContentIntent == null)
                throw new InvalidOperationException("no notification " + id + " in the tray");
            notification.ContentIntent.Send();
        }

        static NotificationManager Tray => (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);

        /// <summary>Delivers a message to the app's messaging service: each KEY=VALUE (a value runs to the next KEY=) as the data entry "data.KEY".</summary>
        void Push(string rest)
        {
            var keys = Regex.Matches(rest, @"(?:^|\s)([A-Za-z_][\w.]*)=").Cast<Match>().ToList();
            if (keys.Count == 0)
                throw new InputError("usage: push KEY=VALUE …");
            var data = new Dictionary<string, string>();
            for (var i = 0; i < keys.Count; i++)
            {
                var start = keys[i].Index + keys[i].Length;
                var end = i + 1 < keys.Count ? keys[i + 1].Index : rest.Length;
                var key = keys[i].Groups[1].Value;
                data[key.StartsWith("data.", StringComparison.Ordinal) ? key : "data." + key] = rest.Substring(start, end - start).Trim();
            }
            var type = Types(app).FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract);
            if (type == null)
                throw new InputError("the app has no messaging service");
            var service = (FirebaseMessagingService)Activator.CreateInstance(type, true);
            service.OnCreate();
            service.OnMessageReceived(new RemoteMessage(data));
        }

        /// <summary>On the app's first start the device's push token is made and the app's instance-id service is told.</summary>
        void RefreshPushToken()
        {
            FirebaseInstanceId.EnsureToken();
        }

        /// <summary>Another app installed beside this one (`--peer`): its content providers answer from its data folder.</summary>
        public void AddPeer(Assembly peerApp, string resourcesDirectory, string dataDirectory)
        {
            Directory.CreateDirectory(dataDirectory);
            ContentResolver.AddPeer(peerApp, resourcesDirectory, dataDirectory, ManifestPackage(resourcesDirectory));
        }

        /// <summary>The package name in the app's Properties/AndroidManifest.xml (beside its Resources folder), or null.</summary>
        static string ManifestPackage(string resourcesDirectory)
        {
            var manifest = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(resourcesDirectory)), "Properties", "AndroidManifest.xml");
            return File.Exists(manifest) ? (string)XDocument.Load(manifest).Root.Attribute("package") : null;
        }

        /// <summary>The notification tray's lines for `screen`.</summary>
        void Notifications(StringBuilder text)
        {
            foreach (var posted in Tray.Posted)
                text.AppendLine("notification " + posted.Key + " " + Quote(posted.Value.Title) + " " + Quote(posted.Value.Text));
        }
    }
}
