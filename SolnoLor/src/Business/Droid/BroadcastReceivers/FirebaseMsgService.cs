/*
 * Turns incoming Firebase data messages into local notifications and app reactions. OnCreate must
 * run first: it opens the shared preferences through a content provider URI and reads the
 * notification channel id and description from resources. For each message, "data.pguParams" loses
 * any "et=" prefix and is unescaped and split on '|'. The first part is the event type, which
 * picks the notification id from paramsDict. SendNotification then posts a notification whose tap
 * starts EngineStartService with that id and the parameters. A "TRM_DISC" parameter also switches
 * the fingerprint setting off, and some push types refresh the feed or services screen currently
 * shown.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Firebase.Messaging;
using Java.Lang;
using MvvmCross.Platform;
using static SolnoLor.Business.Droid.ContentProvider.SharedPrefsContentProvider;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Feed;
using Uri = Android.Net.Uri;

namespace SolnoLor.Business.Droid.BroadcastReceivers
{
    [Service, IntentFilter(new[] {"com.google.firebase.MESSAGING_EVENT"})]
    public class FirebaseMsgService : FirebaseMessagingService
    {
        // Event name reported to analytics along with the event type of each received push.
        private const string Y_PUSH_RECEIVE_EVENT = "PushReceived";
        private const string TAG = "FirebaseMsgService";

        // Set in OnCreate and read by both the TRM_DISC branch and SendNotification's pin code
        // check, so message handling relies on OnCreate having run.
        private AppsSharedPreferences _prefs;

        // Maps a push event type to a notification id. Types sharing an id replace each other's
        // notification; GIBDD, ZENDATRA and FSSP details all use 10.
        private Dictionary<string, int> paramsDict = new Dictionary<string, int>
        {
            {"FEEDBACK", 1},
            {"FEEDBACK_WAITING", 2},
            {"FEEDBACK_RESOLVED", 3},
            {"FEEDBACK_CLOSED", 4},
            {"FEEDBACK_CANCELED", 5},
            {"FEEDBACK_NEW_MESSAGE", 6},
            {"ORDER_DETAILS", 7},
            {"GEPS_TRG", 8},
            {"GEPS_MESSAGE_STATUS", 9},
            {"GIBDD_DETAILS", 10},
            {"ZENDATRA_DETAILS", 10},
            {"FSSP_DETAILS", 10},
            {"PUSH_NAVIGATION", 11},
            {"TRM_DISC", 12},
            {"SOMETHING_ELSE", 0}
        };

        // Both channel fields are read from resources in OnCreate and used only on Android O and
        // later.
        private string _channelId;
        private string _channelDescription;

        public override void OnCreate()
        {
            base.OnCreate();
            // The preferences are reached through a content provider whose authority comes from a
            // string resource.
            var uri = Uri.Parse($"content://{Application.Context.GetString(2131298221)}");
            _prefs = new AppsSharedPreferences(Application.Context, uri);
            _channelId = Resources.GetString(2131298222);
            _channelDescription = Resources.GetString(2131298223);
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "OnMessageRecieved");
            var data = message.Data;
            if (data != null)
            {
                foreach (var key in data.Keys)
                {
                    Log.Debug(TAG, $"{key} : {data[key]}");
                }
            }

            // Without a "data.pguParams" entry this stays empty; "".Split('|') yields one empty
            // string, so the event type is "" and nid ends up 0.
            var pguParams = "";
            if (message.Data.ContainsKey("data.pguParams"))
            {
                pguParams = message.Data["data.pguParams"];
                // For example, "et=GEPS_TRG|x" becomes "GEPS_TRG|x"; the ordinal comparison keeps
                // the prefix check independent of culture.
                if (pguParams.StartsWith("et=", System.StringComparison.Ordinal))
                {
                    pguParams = pguParams.Substring(3);
                }
            }

            // The check matches TRM_DISC anywhere in the still-escaped string, not only as the
            // event type. Both stores are turned off, and a failure is logged without stopping the
            // notification.
            if (pguParams.Contains("TRM_DISC"))
            {
                try
                {
                    _prefs.Edit().PutBoolean("AndroidUseFingerPrint_key", false).Apply();
                    GuCrossSettings.Current.AddOrUpdateValue("AndroidUseFingerPrint_key", false);
                }
                catch (System.Exception ex)
                {
                    Log.Error(TAG, $"Error accessing sharedPreferences from push processing: {ex.Message}\n\r{ex.StackTrace}");
                }
            }

            var split = System.Uri.UnescapeDataString(pguParams).Split('|');
            // For example, "GIBDD_DETAILS|123" gives event type "GIBDD_DETAILS", which maps to nid
            // 10.
            var eventType = split != null && split.Any() ? split[0] : "no_parametrs";
            // Unknown types leave nid at 0, sharing that id with SOMETHING_ELSE, so each one
            // replaces the previous notification.
            paramsDict.TryGetValue(eventType, out var nid);

            string payload = "";
            if (message.Data.ContainsKey("data.payload"))
            {
                payload = message.Data["data.payload"];
            }

            // The notification is posted before analytics and the view refresh, so failures in
            // those steps cannot suppress it.
            SendNotification(payload, nid, pguParams);

            var dict = new Dictionary<string, Java.Lang.Object>(1)
            {
                { "pushParametr", eventType }
            };
            // Analytics errors are logged and swallowed so that the view refresh below still runs.
            try
            {
                var yandexMetrica = new YandexMetricaWraper();
                yandexMetrica.Start("YANDEX_METRICA_API_KEY");
                Com.Yandex.Metrica.YandexMetrica.ReportEvent(Y_PUSH_RECEIVE_EVENT, dict);
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG, $"Error metrica on push event startup : {ex.Message}\n\r{ex.StackTrace}");
            }
            
            // The push type is computed from the prefix-stripped but not unescaped parameters,
            // unlike eventType.
            var pushType =
                SolnoLor.Common.Services.BasePushDataService.GetPushType(pguParams);
            if (pushType == "GEPS_MESSAGE_STATUS" || pushType == "ORDER_STATUS" || pushType == "EQUEUE_NOTIF" ||
                pushType == "FEEDBACK")
            {
                Common.CustomPlugins.ICurrentViewModelPlugin basePlugin;
                try
                {
                    basePlugin = Mvx.Resolve<Common.CustomPlugins.ICurrentViewModelPlugin>();
                }
                catch (System.Exception ex)
                {
                    Log.Error(TAG, $"Error resolving current view model on push event: {ex.Message}\n\r{ex.StackTrace}");
                    // If the plugin cannot be resolved, no refresh is attempted; nothing else
                    // follows in this method.
                    return;
                }
                // Only the currently shown feed or services view model is refreshed; any other
                // screen is left alone.
                if (basePlugin.ViewModel is FeedViewModel)
                {
                    basePlugin.ViewModel.RefreshCommand.Execute(null);
                }

                if (basePlugin.ViewModel is ServicesViewModel)
                {
                    ((ServicesViewModel) basePlugin.ViewModel)?.GetFeeds();
                }
            }
        }
       
      
        // Builds and posts the notification. It returns early when no pin code is stored, so no
        // notification appears until one is set.
        private void SendNotification(string msg, int nid, string @params)
        {
            if (string.IsNullOrEmpty(_prefs.GetString("UserPincode_key", null)))
                return;
            NotificationManager notificationManager = (NotificationManager) GetSystemService(NotificationService);
            var intent = new Intent(this, typeof(EngineStartService));
            intent.PutExtra("nid", nid);
            intent.PutExtra("params", @params);
            // PendingIntent matching compares the intent's data but not its extras. Encoding the
            // intent, extras included, into its own data URI keeps intents with different nid or
            // params distinct. Otherwise request code 0 with UpdateCurrent would make them share
            // one PendingIntent carrying the latest extras.
            var uri = Android.Net.Uri.Parse(intent.ToUri(IntentUriType.Scheme));
            intent.SetData(uri);
            var pIntent = PendingIntent.GetService(this, 0, intent, PendingIntentFlags.UpdateCurrent);
            // On Android O and later the channel is created once; an existing channel is reused as
            // is, and its sound and vibration settings are not reapplied.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = notificationManager.GetNotificationChannel(_channelId);
                if (channel == null)
                {
                    channel = new NotificationChannel(_channelId, _channelDescription,
                        NotificationImportance.High);
                    channel.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification), null);
                    channel.EnableVibration(true);
                    // In Android vibration patterns the first value is the delay before vibrating,
                    // so this waits 500 ms and then vibrates for 200 ms.
                    channel.SetVibrationPattern(new long[] {500, 200});
                    notificationManager.CreateNotificationChannel(channel);
                }
            }

            // The Lollipop and older branches differ only in the small icon resource.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                var notificationBuilder = new NotificationCompat.Builder(this)
                    .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                    .SetVibrate(new long[] {500, 200})
                    .SetSmallIcon(2130837899)
                    .SetContentTitle("Госуслуги")
                    .SetStyle(new NotificationCompat.BigTextStyle().BigText(msg))
                    .SetContentText(msg)
                    .SetContentIntent(pIntent);
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    notificationBuilder.SetChannelId(_channelId);
                }

                notificationBuilder.SetContentIntent(pIntent);
                // Notify with an id already in use replaces that notification instead of adding a
                // new one.
                notificationManager.Notify(nid, notificationBuilder.Build());
            }
            else
            {
                var notificationBuilder = new NotificationCompat.Builder(this)
                    .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                    .SetVibrate(new long[] {500, 200})
                    .SetSmallIcon(2130903040)
                    .SetContentTitle("Госуслуги")
                    .SetStyle(new NotificationCompat.BigTextStyle().BigText(msg))
                    .SetContentText(msg)
                    .SetContentIntent(pIntent);
                notificationBuilder.SetContentIntent(pIntent);
                notificationManager.Notify(nid, notificationBuilder.Build());
            }
        }
    }
}
