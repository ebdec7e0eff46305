/*
 * Bridge object that a web form's JavaScript can call through the exported "notify" and
 * "fileUpload" methods. notify passes the string to the assigned view model, but only when both
 * the string and the view model are set. fileUpload only writes a debug log.
 */
using System;
using Android.Runtime;
using Android.Webkit;
using Java.Interop;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Views
{
    [Register("SolnoLor.Client.Droid.Views.WebFormServiceHandler")]
    public class WebFormServiceHandler : Java.Lang.Object
    {
        public WebFormServiceViewModel ViewModel { get; set; }

        [JavascriptInterface, Export("notify")]
        public void Notify(Java.Lang.String value)
        {
            if (value != null && ViewModel != null)
            {
                ViewModel.ExecuteNotificationAction(value.ToString());
            }
        }

        [JavascriptInterface, Export("fileUpload")]
        public void fileUpload(Java.Lang.String value)
        {
            Android.Util.Log.Debug("WebFormServiceHandler", "handler");
        }
    }
}
