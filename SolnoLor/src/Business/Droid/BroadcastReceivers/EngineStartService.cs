/*
 * Handles a tap on a push notification. It cancels that notification by its id, then routes the
 * push parameters according to the app's state. If an activity is current, it makes sure the
 * MvvmCross setup is initialised and stores the parameters in Settings. In the foreground it
 * navigates at once, unless the current activity is UnauthorizedHostActivity. Otherwise it
 * restarts that activity's type in a new task and reports the parameters. With no current
 * activity, it launches SplashScreen and passes the parameters as the "data.pguParams" extra.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Views;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.BroadcastReceivers
{
    [Service]
    public class EngineStartService : IntentService
    {
        protected override void OnHandleIntent(Intent intent)
        {
            // The nid extra defaults to 0 when missing, so the Cancel below then clears whichever
            // notification was posted with id 0.
            var nid = intent.GetIntExtra("nid", 0);
            var @params = intent.GetStringExtra("params");
            Log.Debug("FirebaseMsgService", "Handling push tap intent with engine start");
            NotificationManager notificationManager =
                (NotificationManager) ApplicationContext.GetSystemService(Context.NotificationService);
            notificationManager.Cancel(nid);
            if (AppCondition.Instance.CurrentActivity != null)
            {
                MvvmCross.Droid.Platform.MvxAndroidSetupSingleton
                    .EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
                Settings.PushParameterToNavigate = @params;
                if (AppCondition.Instance.IsForeground)
                {
                    // On the unauthorized host no navigation happens here, but the parameters stay
                    // stored in Settings.PushParameterToNavigate.
                    if (!(AppCondition.Instance.CurrentActivity is UnauthorizedHostActivity))
                        Mvx.Resolve<IPushDataService>().NavigateWithPushParameters();
                }
                else if (Application.ApplicationContext != null)
                {
                    var intentPush = new Intent(Application.ApplicationContext, AppCondition.Instance.CurrentActivity.GetType());
                    // NewTask is needed because the activity is started from the application
                    // context rather than from an activity.
                    intentPush.AddFlags(ActivityFlags.NewTask);
                    Application.ApplicationContext.StartActivity(intentPush);
                    Mvx.Resolve<IPushDataService>().ReportAppStartedWithPushParameters(@params);
                }
            }
            else
            {
                var intent2 = new Intent(Application.ApplicationContext, typeof(SplashScreen));
                intent2.SetFlags(ActivityFlags.NewTask);
                // A null parameter string is sent as an empty string, so the extra is always
                // present.
                intent2.PutExtra("data.pguParams", @params ?? "");
                Application.ApplicationContext.StartActivity(intent2);
            }
        }
    }
}
