/*
 * Turns incoming Firebase data messages into local notifications and in-app refreshes.
 * OnMessageReceived logs each data pair, then passes the push parameters through a chain of
 * helpers. GetPushParams extracts them, HandleFingerprintKey may switch the fingerprint preference
 * off, GetNotificationId maps the push type to a notification id and reports it to Yandex Metrica,
 * and GetMessageBody reads the text. SendNotification posts the notification only when a PIN is
 * stored, with a tap intent that starts EngineStartService, and RefreshViewModelsData reloads the
 * feed on some screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Util;
using Com.Yandex.Metrica;
using Firebase.Messaging;
using Java.Lang;
using MvvmCross.Platform;
using static SolnoLor.Client.Droid.ContentProvider.SharedPrefsContentProvider;
using SolnoLor.Client.Droid.Views;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Utilities;
using Application = Android.App.Application;


namespace SolnoLor.Client.Droid.BroadcastReceivers
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FirebaseMsgService : FirebaseMessagingService
    {
        // Log tag; EngineStartService logs under the same string literal.
        private const string TAG = "FirebaseMsgService";
        private const string Y_PUSH_RECEIVE_EVENT = "PushReceived";
        // Maps the push type, the first '|' field of the parameters, to a notification id. Android
        // replaces a shown notification when the same id is posted again, so pushes of one type
        // replace each other. GIBDD_DETAILS, ZENDATRA_DETAILS and FSSP_DETAILS share id 10 and
        // replace one another. Types not listed get 99 in GetNotificationId.
        private Dictionary<string, int> paramsDict = new Dictionary<string, int>
        {
            {"FEEDBACK",1},
            {"FEEDBACK_WAITING",2},
            {"FEEDBACK_RESOLVED",3},
            {"FEEDBACK_CLOSED",4},
            {"FEEDBACK_CANCELED",5},
            {"FEEDBACK_NEW_MESSAGE",6},
            {"ORDER_DETAILS",7},
            {"GEPS_TRG",8},
            {"GEPS_MESSAGE_STATUS",9},
            {"GIBDD_DETAILS",10},
            {"ZENDATRA_DETAILS",10},
            {"FSSP_DETAILS",10},
            {"PUSH_NAVIGATION",11},
            {"TRM_DISC", 12 },
            {"SOMETHING_ELSE",0}

        };

        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "OnMessageRecieved");
            var dataDictionary = message.Data;
            if(dataDictionary != null)
            {
                foreach(var key in dataDictionary.Keys)
                {
                    Log.Debug(TAG, $"{key} : {dataDictionary[key]}");
                }

                // GetPushParams returns an empty string rather than null, so the string calls in
                // the helpers below always get a value.
                var pushParameters = GetPushParams(message.Data);
                HandleFingerprintKey(pushParameters);
                int nid = GetNotificationId(pushParameters);
                var msg = GetMessageBody(message.Data);

                // The notification is posted first; RefreshViewModelsData is async void, so this
                // method returns without waiting for the feed reload.
                SendNotification(msg, nid, pushParameters);
                RefreshViewModelsData(pushParameters);
            }
        }

        // Reads data.pguParams and drops a leading "et=" compared ordinally: "et=FEEDBACK|5"
        // becomes "FEEDBACK|5", and a value without the prefix is returned as is. A missing key
        // gives an empty string.
        private string GetPushParams(IDictionary<string, string> dataDictionary)
        {
            if(dataDictionary != null && dataDictionary.ContainsKey("data.pguParams"))
            {
                var param = dataDictionary["data.pguParams"];
                if(param.StartsWith("et=", StringComparison.Ordinal))
                {
                    param = param.Substring(3);
                }

                return param;
            }

            return string.Empty;
        }

        // Matches TRM_DISC anywhere in the parameters, not only as the type. The flag is cleared
        // both in the content-provider preferences and in GuCrossSettings so the two stores agree;
        // any failure is logged and the push is still shown.
        private void HandleFingerprintKey(string pushParameters)
        {
            if(pushParameters.Contains("TRM_DISC"))
            {
                try
                {
                    string content = "content://" + Application.Context.GetString(Resource.String.contentprovider_appauthority);
                    var uri = Android.Net.Uri.Parse(content);
                    var prefs = new AppsSharedPreferences(Application.Context, uri);
                    prefs.Edit().PutBoolean("AndroidUseFingerPrint_key", false).Apply();
                    GuCrossSettings.Current.AddOrUpdateValue("AndroidUseFingerPrint_key", false);
                }
                catch(System.Exception ex)
                {
                    Log.Error(TAG, $"Error accessing sharedPreferences from push processing: {ex.Message}\n\r{ex.StackTrace}");
                }
            }
        }

        // If data.payload is absent the notification is shown with empty text.
        private string GetMessageBody(IDictionary<string, string> dataDictionary)
        {
            if(dataDictionary != null && dataDictionary.ContainsKey("data.payload"))
            {
                return dataDictionary["data.payload"];
            }

            return string.Empty;
        }

        // Unescapes before splitting, so an encoded separator counts: "ORDER_DETAILS%7C42" becomes
        // "ORDER_DETAILS|42", type ORDER_DETAILS, id 7, plus one metrics event. An empty string,
        // or a type not in paramsDict such as ORDER_STATUS, yields 99 and no event.
        private int GetNotificationId(string pushParameters)
        {
            if(!string.IsNullOrEmpty(pushParameters))
            {
                var paramsArray = Uri.UnescapeDataString(pushParameters).Split('|');
                var type = paramsArray != null && paramsArray.Any() ? paramsArray[0] : "no_parametrs";
                if(paramsDict.ContainsKey(type))
                {
                    ReportYandexMetrica(type);
                    return paramsDict[type];
                }
            }
            return 99;
        }

        // Starts the metrics wrapper on every call, then reports the push type under the
        // pushParametr attribute. Errors are logged and swallowed, so a metrics failure does not
        // stop the notification.
        private void ReportYandexMetrica(string key)
        {
            try
            {
                var ym = new YandexMetricaWraper();
                ym.Start("YOUR_YANDEX_METRICA_API_KEY");
                YandexMetrica.ReportEvent(Y_PUSH_RECEIVE_EVENT, new Dictionary<string, Java.Lang.Object>
                {
                    {"pushParametr", key },
                });
            }
            catch(System.Exception ex)
            {
                Log.Error(TAG, $"Error metrica on push event startup : {ex.Message}\n\r{ex.StackTrace}");
            }
        }

        // Acts only for four push types, read with BasePushDataService.GetPushType rather than
        // paramsDict. On a FeedViewModel it runs RefreshCommand; on a ServicesViewModel it awaits
        // GetFeeds; other screens are left alone. Any exception, including a failed Mvx.Resolve,
        // is logged instead of escaping this async void method.
        private async void RefreshViewModelsData(string pushParameters)
        {
            try
            {
                var type = BasePushDataService.GetPushType(pushParameters);
                if(type == "GEPS_MESSAGE_STATUS" ||
                   type == "ORDER_STATUS" ||
                   type == "EQUEUE_NOTIF" ||
                   type == "FEEDBACK")
                {
                    var currentViewModelPlugin = Mvx.Resolve<ICurrentViewModelPlugin>();
                    if(currentViewModelPlugin != null)
                    {
                        var feedViewModel = currentViewModelPlugin.ViewModel as FeedViewModel;
                        if(feedViewModel != null)
                        {
                            feedViewModel.RefreshCommand.Execute(null);
                        }
                        else
                        {
                            var mainViewModel = currentViewModelPlugin.ViewModel as ServicesViewModel;
                            if(mainViewModel != null)
                            {
                                await mainViewModel.GetFeeds();
                            }
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                Log.Error("RefreshViewModelsData", ex.StackTrace);
            }

        }

        // Shows nothing unless a non-empty UserPincode_key exists in the private phys_prefs
        // preferences; the push is then dropped silently, though the caller still refreshes view
        // models.
        private void SendNotification(string msg, int nid, string @params)
        {
            var sharedPrefs = Application.Context.GetSharedPreferences("phys_prefs", FileCreationMode.Private);
            var pin = sharedPrefs.GetString("UserPincode_key", null);

            if(!string.IsNullOrEmpty(pin))
            {
                const string channelId = "default_channel_id";
                const string channelDescription = "Default Channel";

                var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                var intent = new Intent(this, typeof(EngineStartService));
                intent.PutExtra("nid", nid);
                intent.PutExtra("params", @params);
                // Setting the intent's own URI as its data makes each intent distinct.
                // PendingIntent matching ignores extras, so with request code 0 and UpdateCurrent
                // all notifications would otherwise share one PendingIntent, and older ones would
                // open with the latest nid and params.
                var uri = Android.Net.Uri.Parse(intent.ToUri(IntentUriType.Scheme));
                intent.SetData(uri);

                var pIntent = PendingIntent.GetService(this, 0, intent, PendingIntentFlags.UpdateCurrent);

                // From API 26 a notification needs a channel. It is created once with high
                // importance, default sound and vibration; an existing channel is reused
                // unchanged, so edits to these settings do not reach devices that already have it.
                if((int)Build.VERSION.SdkInt >= 26)
                {
                    var channel = notificationManager.GetNotificationChannel(channelId);
                    if(channel == null)
                    {
                        channel = new NotificationChannel(channelId, channelDescription, NotificationImportance.High);
                        channel.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification), null);
                        channel.EnableVibration(true);
                        // The pattern alternates off and on times in milliseconds: wait 500,
                        // vibrate 200.
                        channel.SetVibrationPattern(new long[] { 500, 200 });
                        notificationManager.CreateNotificationChannel(channel);
                    }
                }
                // Both branches build the same notification apart from the small icon.
                if((int)Build.VERSION.SdkInt >= 21)
                {
                    var notificationBuilder = new Android.Support.V4.App.NotificationCompat.Builder(this)
                        .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                        .SetVibrate(new long[] { 500, 200 })
                        .SetSmallIcon(Resource.Drawable.Icon)
                        .SetContentTitle("Госуслуги")
                        .SetStyle(new Android.Support.V4.App.NotificationCompat.BigTextStyle().BigText(msg))
                        .SetContentText(msg)

                        .SetContentIntent(pIntent);
                    if((int)Build.VERSION.SdkInt >= 26)
                    {
                        notificationBuilder.SetChannelId(channelId);
                    }
                    notificationBuilder.SetContentIntent(pIntent);
                    // Posting under nid replaces any shown notification with that id;
                    // EngineStartService later cancels by the same id.
                    notificationManager.Notify(nid, notificationBuilder.Build());
                }
                else
                {
                    var notificationBuilder = new Android.Support.V4.App.NotificationCompat.Builder(this)
                        .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                        .SetVibrate(new long[] { 500, 200 })
                        .SetSmallIcon(Resource.Drawable.DeleteSmall)
                        .SetContentTitle("Госуслуги")
                        .SetStyle(new Android.Support.V4.App.NotificationCompat.BigTextStyle().BigText(msg))
                        .SetContentText(msg)

                        .SetContentIntent(pIntent);
                    notificationBuilder.SetContentIntent(pIntent);
                    notificationManager.Notify(nid, notificationBuilder.Build());
                }
            }

        }
    }
}
