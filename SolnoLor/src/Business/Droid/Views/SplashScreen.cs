/*
 * Launcher activity that shows the splash layout while MvvmCross starts up; NoHistory keeps it off
 * the back stack. OnCreate locks phones to portrait and swaps in the main theme. OnPause checks
 * the launching intent for a push payload and passes it on to settings and the push data service.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using Plugin.Settings;

namespace SolnoLor.Business.Droid.Views
{
    [Activity(
        Label = "@string/AppName",
        Name = "solnolor.business.droid.views.SplashScreen",
        NoHistory = true,
        MainLauncher = true,
        Theme = "@style/Theme.Splash",
        Icon = "@mipmap/ic_launcher",
        RoundIcon = "@mipmap/ic_launcher_round"
        )]
    public class SplashScreen : MvxSplashScreenActivity
    {

        public SplashScreen() : base(Resource.Layout.SplashScreen)
        {

        }

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                // A failure in base startup is logged and not rethrown, so the orientation and
                // theme below are still applied.
                base.OnCreate(bundle);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("quavimex", ex.ToString());
            }

            if (!AppCondition.Instance.IsTablet)
                RequestedOrientation = ScreenOrientation.Portrait;

            // Replaces the Theme.Splash declared on the activity with AppTheme.
            SetTheme(Resource.Style.AppTheme);
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Only intents whose extras hold "data.pguParams" are handled. The string is stored in
            // Settings.PushParameterToNavigate and reported to the resolved IPushDataService; the
            // log calls this a push tap.
            var extras = this.Intent.Extras;
            if (extras != null && extras.ContainsKey("data.pguParams"))
            {
                Android.Util.Log.Debug("FirebaseMsgService", "Handling push tap with splash screen activity startup");
                var data = "";
                data = extras.GetString("data.pguParams");
                Settings.PushParameterToNavigate = data;
                var pushDataService = Mvx.Resolve<IPushDataService>();
                pushDataService.ReportAppStartedWithPushParameters(data);
            }
        }
    }
}
