/*
 * Handles an incoming deep link by saving the intent's URI in Settings.DeeplinkUrl and then
 * handing off to another screen, finishing itself each time. If AppCondition reports a current
 * activity, that activity type is brought back to the front; otherwise the app starts from
 * SplashScreen.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Support.V7.AppCompat;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Business.Droid.Views
{
    public class DeeplinkActivity : MvxAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Only a theme is applied here. No layout is inflated, because the activity forwards
            // and then finishes.
            SetTheme(Resource.Style.AppTheme_NoActionBar);
        }

        protected async override void OnStart()
        {
            base.OnStart();
            // Makes sure MvvmCross setup has run, so the framework is initialized even when the
            // process is started from the link.
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();

            // Only stores the link text for later reads through Settings; this activity does no
            // routing on the URL itself.
            Settings.DeeplinkUrl = Intent.Data.ToString();

            if (AppCondition.Instance.CurrentActivity != null)
            {
                // ReorderToFront brings an existing instance of that activity type to the top
                // instead of stacking a new copy.
                var intent = new Intent(this, AppCondition.Instance.CurrentActivity.GetType());
                intent.SetFlags(ActivityFlags.ReorderToFront);
                StartActivity(intent);
                Finish();
            }
            else
            {
                var intent = new Intent(this, typeof(SplashScreen));
                intent.SetFlags(ActivityFlags.NewTask);
                StartActivity(intent);
                Finish();
            }
        }
    }
}
