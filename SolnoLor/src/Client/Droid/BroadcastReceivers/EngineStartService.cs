/*
 * Handles the tap on a notification posted by FirebaseMsgService, which starts this service with
 * the notification id and push navigation parameters. It removes that notification, then routes on
 * the app state held in AppCondition. With a tracked activity, it sets up MvvmCross and stores the
 * parameters in Settings. It then navigates at once in the foreground, or relaunches the current
 * activity type in the background. With no tracked activity, it starts SplashScreen and passes the
 * parameters along as an extra.
 */
using Android.App;
using Android.Content;
using Android.Net;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using static SolnoLor.Client.Droid.ContentProvider.SharedPrefsContentProvider;
using SolnoLor.Client.Droid.Views;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;

namespace SolnoLor.Client.Droid.BroadcastReceivers
{
    [Service]
    public class EngineStartService : IntentService
    {
        protected override void OnHandleIntent(Intent intent)
        {
            // Both extras are written by FirebaseMsgService.SendNotification; nid is the id the
            // notification was shown with, so Cancel below removes exactly that one.
            int nid = intent.GetIntExtra("nid", 0);
            var navigationPushDataParameters = intent.GetStringExtra("params");
            Android.Util.Log.Debug("FirebaseMsgService", "Handling push tap intent with engine start");

            var notificationManager = (NotificationManager)ApplicationContext.GetSystemService(Context.NotificationService);
            notificationManager.Cancel(nid);

            if(AppCondition.Instance.CurrentActivity != null)
            {
                // Makes sure MvvmCross setup has run before the Mvx.Resolve calls below.
                MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();

                Settings.PushParameterToNavigate = navigationPushDataParameters;

                if(AppCondition.Instance.IsForeground)
                {
                    // On UnauthorizedHostActivity nothing navigates here; the parameters are only
                    // left in Settings.
                    if(!(AppCondition.Instance.CurrentActivity is UnauthorizedHostActivity))
                    {
                        var pushDataService = Mvx.Resolve<IPushDataService>();
                        pushDataService.NavigateWithPushParameters();
                    }
                }
                else
                {
                    if(Application.ApplicationContext != null)
                    {
                        // The activity is restarted by its runtime type, so the app comes back to
                        // the screen that was last tracked.
                        var activityIntent = new Intent(Application.ApplicationContext, AppCondition.Instance.CurrentActivity.GetType());
                        activityIntent.AddFlags(ActivityFlags.NewTask);
                        Application.ApplicationContext.StartActivity(activityIntent);
                        var pushDataService = Mvx.Resolve<IPushDataService>();
                        pushDataService.ReportAppStartedWithPushParameters(navigationPushDataParameters);
                        return;
                    }
                }
            }
            else
            {
                // With no tracked activity, the parameters go to SplashScreen under the same
                // data.pguParams key the push used, with null turned into an empty string.
                var intentAppStart = new Intent(Application.ApplicationContext, typeof(SplashScreen));
                intentAppStart.SetFlags(ActivityFlags.NewTask);
                intentAppStart.PutExtra("data.pguParams", navigationPushDataParameters ?? "");
                Application.ApplicationContext.StartActivity(intentAppStart);
            }
        }
    }
}
