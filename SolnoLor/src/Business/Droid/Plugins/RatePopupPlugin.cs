/*
 * Shows an in-app rating dialog built by RateHelper and sends the user to the store page.
 * ShowPopup must run before Close, because Close dismisses the dialog that ShowPopup stored.
 */
namespace SolnoLor.Business.Droid.Plugins
{
    using System.Collections.Generic;
    using Android.App;
    using Android.Content;
    using Android.Net;
    using Android.Views;
    using Droid.Dialogs;
    using global::SolnoLor.Common;
    using global::SolnoLor.Common.CustomPlugins;

    public class RatePopupPlugin : IRatePopupPlugin
    {
        private RateHelper _rateHelper;

        private Dialog _rateDialog;

        public void GoToAppStore()
        {
            Activity activity = AppCondition.Instance.CurrentActivity;
            var uri = Uri.Parse("https://redirect.appmetrica.yandex.com/serve/APPMETRICA_TRACKING_ID");
            var myAppLinkToMarket = new Intent(Intent.ActionView, uri);
            // If starting the first link throws, for example when nothing can open it, the Play
            // Store web page for this package opens instead.
            try
            {
                activity.StartActivity(myAppLinkToMarket);
            }
            catch (System.Exception)
            {
                activity.StartActivity(new Intent(Intent.ActionView, Uri.Parse("http://play.google.com/store/apps/details?id=" + Application.Context.PackageName)));
            }
        }

        public void ShowPopup(RateType rateType, string title, IEnumerable<RateOption> options)
        {
            // The helper is created once and reused; each call re-initializes it and asks it for
            // the dialog again.
            if (this._rateHelper == null)
            {
                this._rateHelper = new RateHelper();
            }

            this._rateHelper.Initialize(title, rateType, options);
            this._rateDialog = this._rateHelper.GetDialog();

            WindowManagerLayoutParams properties = this._rateDialog.Window.Attributes;
            // Centers the dialog, sizes it to its content, keeps the screen on while it shows and
            // does not force fullscreen.
            properties.Flags = WindowManagerFlags.ForceNotFullscreen | WindowManagerFlags.KeepScreenOn;
            properties.Width = ViewGroup.LayoutParams.WrapContent;
            properties.Height = ViewGroup.LayoutParams.WrapContent;
            properties.Gravity = GravityFlags.Center;
            this._rateDialog.Window.Attributes = properties;

            // Skips Show when the dialog is already on screen.
            if (!this._rateDialog.IsShowing)
            {
                this._rateDialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                this._rateDialog.Show();
            }
        }

        public void Close()
        {
            this._rateDialog.Dismiss();
        }
    }
}
