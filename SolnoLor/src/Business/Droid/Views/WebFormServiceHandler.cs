/*
 * Exposes a JavaScript interface to a web view. notify passes the page's text to the view model's
 * notification action, and fileUpload only writes a debug log entry.
 */
using Android.Runtime;
using Android.Webkit;
using Java.Interop;
using Java.Lang;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views
{
    [Register("solnolor.business.droid.views.WebFormServiceHandler")]
    public class WebFormServiceHandler : Object
    {
        public WebFormServiceViewModel ViewModel { get; set; }

        [Export("notify"), JavascriptInterface]
        public void Notify(String value)
        {
            // Calls arriving before a view model is assigned, or carrying null text, are dropped.
            if (value != null && ViewModel != null)
            {
                ViewModel.ExecuteNotificationAction(value.ToString());
            }
        }

        [Export("fileUpload"), JavascriptInterface]
        public void fileUpload(String value)
        {
            Android.Util.Log.Debug("WebFormServiceHandler", "handler");
        }
    }
}
