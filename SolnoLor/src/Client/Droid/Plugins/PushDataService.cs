/*
 * Supplies Firebase push registration data for Android: token, device name, OS version, Android ID
 * and notification state. It also deletes the Firebase instance ID on unregister. The explicit
 * IPushDataService members forward to the inherited BasePushDataService methods of the same names.
 */
using Android.App;
using Android.Provider;
using SolnoLor.Client.Droid.NotificationUtils;
using SolnoLor.Common.Services;
using SolnoLor.Entities.Pushes;
using System;
using System.Threading.Tasks;
using Firebase.Iid;
using Android.Util;

namespace SolnoLor.Client.Droid.Plugins
{
    public class PushDataService : BasePushDataService, IPushDataService
    {
        public bool IsPushNotificationEnable
        {
            get { return NotificationsUtils.IsNotificationEnabled(Application.Context); }
        }

        /// <summary>
        /// The token is logged before DeleteInstanceId runs. DeleteInstanceId is a blocking call,
        /// so it runs on a background task and Unregister returns at once.
        /// </summary>
        public void Unregister()
        {
            Task.Factory.StartNew(() =>
            {
                Log.Debug("RefreshFirebaseTokenLifecycle", string.Format("Delete token: {0}", FirebaseInstanceId.Instance.Token));
                FirebaseInstanceId.Instance.DeleteInstanceId();

            });
        }

        /// <summary>
        /// Raised only by the Token setter.
        /// </summary>
        public event EventHandler<string> TokenChanged;

        public void RequestNotificationPermission() {}

        public string Name
        {
            get
            {
                return Android.OS.Build.Device;
            }
        }

        public string OsVersion
        {
            get
            {
                return Android.OS.Build.VERSION.Release;
            }
        }

        public string Token
        {
            get
            {
                return FirebaseInstanceId.Instance.Token;
            }
            // The assigned value is ignored; subscribers receive the token Firebase currently
            // reports.
            set
            {
                TokenChanged?.Invoke(this, FirebaseInstanceId.Instance.Token);
            }
        }

        public PushPlatformType PlatformType
        {
            get
            {
                return PushPlatformType.AndroidPhone;
            }
        }

        public string Uid
        {
            get
            {
                // The same Android ID as DeviceService.AdId, but read without a try/catch.
                return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
            }
        }
        void IPushDataService.NavigateWithPushParameters()
        {
            NavigateWithPushParameters();
        }

        bool IPushDataService.IsKnownParameter(string parameter, bool reportError)
        {
            return IsKnownParameter(parameter, reportError);
        }

        void IPushDataService.ReportAppStartedWithPushParameters(string parameterString)
        {
            ReportAppStartedWithPushParameters(parameterString);
        }
    }
}
