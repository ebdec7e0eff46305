/*
 * Shows the rating dialog built by RateHelper and opens the store page. ShowPopup reinitialises
 * one shared RateHelper with the title, type and options, then shows the dialog it returns, sized
 * to its content and centred. Close dismisses the last dialog shown, so ShowPopup must have run
 * first.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using System.Collections.Generic;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Client.Droid.Dialogs;
using Android.Views;

namespace SolnoLor.Client.Droid.Plugins
{
    public class RatePopupPlugin : IRatePopupPlugin
    {
        /// <summary>
        /// Created lazily on the first ShowPopup and reused, but reinitialised on every call.
        /// </summary>
        private RateHelper _rateHelper;
        private Android.App.Dialog _rateDialog;

        public void GoToAppStore()
        {
            var activity = AppCondition.Instance.CurrentActivity;
            var uri = Android.Net.Uri.Parse("https://redirect.appmetrica.yandex.com/serve/APPMETRICA_TRACKING_LINK_ID");
            var intent = new Intent(Intent.ActionView, uri);
            try
            {
                // If starting the first link throws, for example because no app handles it, the
                // store details page for this app's package name is opened instead.
                activity.StartActivity(intent);
            }
            catch (System.Exception)
            {
                activity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + Android.App.Application.Context.PackageName)));
            }
        }

        public void ShowPopup(RateType rateType, string title, IEnumerable<RateOption> options)
        {
            if (_rateHelper == null)
            {
                _rateHelper = new RateHelper();
            }
            _rateHelper.Initialize(title, rateType, options);
            _rateDialog = _rateHelper.GetDialog();

            var winParams = _rateDialog.Window.Attributes;
            winParams.Flags = WindowManagerFlags.ForceNotFullscreen | WindowManagerFlags.KeepScreenOn;
            // -2 is WRAP_CONTENT for both width and height.
            winParams.Width = -2;
            winParams.Height = -2;
            winParams.Gravity = GravityFlags.Center;
            _rateDialog.Window.Attributes = winParams;

            if (!_rateDialog.IsShowing)
            {
                _rateDialog.Window.SetLayout(-2, -2);
                _rateDialog.Show();
            }
        }

        public void Close()
        {
            _rateDialog.Dismiss();
        }
    }
}
