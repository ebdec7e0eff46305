/*
 * Supplies push registration data on Android: the Firebase token, the device name, the OS release
 * and the Android ID as the unique id. It forwards the navigation and parameter calls of
 * IPushDataService to BasePushDataService.
 */
namespace SolnoLor.Business.Droid.Plugins
{
	using System;
	using System.Threading.Tasks;
	using Android.App;
	using Android.OS;
	using Android.Provider;
	using Android.Util;
	using Firebase.Iid;
	using global::SolnoLor.Common.Services;
	using global::SolnoLor.Business.Droid.NotificationUtils;
	using global::SolnoLor.Entities.Pushes;

	public class PushDataService : BasePushDataService, IPushDataService
	{
		public bool IsPushNotificationEnable => NotificationsUtils.IsNotificationEnabled(Application.Context);

		public event EventHandler<string> TokenChanged;

		public void RequestNotificationPermission()
		{
		}

		public string Name => Build.Device;

		public string OsVersion => Build.VERSION.Release;

		public string Token
		{
			get { return FirebaseInstanceId.Instance.Token; }
			// The assigned value is not stored; any assignment raises TokenChanged with the token
			// Firebase currently holds.
			set
			{
				TokenChanged?.Invoke(this, FirebaseInstanceId.Instance.Token);
			}
		}

		public PushPlatformType PlatformType => PushPlatformType.AndroidPhone;

		public string Uid
		{
			get { return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId); }
		}

		public void Unregister()
		{
			// Runs on a background task so the caller does not wait while the instance id, and the
			// token with it, is deleted.
			Task.Factory.StartNew(() =>
			{
				Log.Debug("RefreshFirebaseTokenLifecycle", "Delete token: " + FirebaseInstanceId.Instance.Token);
				FirebaseInstanceId.Instance.DeleteInstanceId();
			});
		}

		/// <summary>
		/// These explicit implementations route the interface calls to the base class methods.
		/// </summary>
		void IPushDataService.NavigateWithPushParameters()
		{
			base.NavigateWithPushParameters();
		}

		bool IPushDataService.IsKnownParameter(string parameter, bool reportError)
		{
			return base.IsKnownParameter(parameter, reportError);
		}

		void IPushDataService.ReportAppStartedWithPushParameters(string parameterString)
		{
			base.ReportAppStartedWithPushParameters(parameterString);
		}
	}
}
