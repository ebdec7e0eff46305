/*
 * A launcher splash activity that starts the MvvmCross app with its splash theme and switches to
 * the app theme once created. Phones are locked to portrait, while tablets keep their orientation
 * free. When the activity pauses, a push parameter carried in the launch intent is saved to
 * Settings and reported to the push data service. It is declared with NoHistory, so it does not
 * stay on the back stack.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using MvvmCross.Droid.Views;
using SolnoLor.Common.Helpers;
using SolnoLor.Utilities;
using SolnoLor.Common.Services;
using MvvmCross.Platform;

namespace SolnoLor.Client.Droid.Views
{
    [Activity(Name = "rt.pririvan.client.droid.views.SplashScreen", Label = "@string/AppName", MainLauncher = true, Icon = "@mipmap/ic_launcher", RoundIcon = "@mipmap/ic_launcher_round", Theme = "@style/Theme.Splash", NoHistory = true)]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen()
            : base(Resource.Layout.SplashScreen)
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            // A failure inside the base startup is logged under the "appstart" tag and swallowed,
            // so the orientation and theme steps below still run.
            try
            {
                base.OnCreate(bundle);
            }
            catch(Exception ex)
            {
                Android.Util.Log.Error("appstart", ex.ToString());
            }
            
            if (!AppCondition.Instance.IsTablet)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }

            // The manifest starts the activity with Theme.Splash, and this line replaces it with
            // AppTheme once creation has finished.
            SetTheme(Resource.Style.AppTheme);
        }

        protected override void OnPause()
        {
            base.OnPause();
            Bundle extras = Intent.Extras;
            // The extras come from the intent that launched the activity. They hold
            // "data.pguParams" when the app was opened by tapping a push notification.
            if (extras != null && extras.ContainsKey("data.pguParams"))
            {
                Android.Util.Log.Debug("FirebaseMsgService",
                    "Handling push tap with splash screen activity startup");
                string pguLink = "";
                pguLink = extras.GetString("data.pguParams");
                // The link is stored in Settings before the service is told about it.
                Settings.PushParameterToNavigate = pguLink;

                var pushDataService = Mvx.Resolve<IPushDataService>();
                pushDataService.ReportAppStartedWithPushParameters(pguLink);
            }
        }
    }
}
