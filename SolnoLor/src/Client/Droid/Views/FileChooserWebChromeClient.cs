/*
 * Hands the WebView's file-upload callback to a delegate supplied by the owner, through both the
 * exported openFileChooser entry points and OnShowFileChooser.
 */
using System;
using Android.Webkit;
using Java.Interop;
using Android.Util;
using Android.Content;
using Java.Net;

namespace SolnoLor.Client.Droid.Views
{
    class FileChooserWebChromeClient : WebChromeClient
    {
        private Action<IValueCallback> callback;

        public FileChooserWebChromeClient(Action<IValueCallback> callback)
        {
            this.callback = callback;
        }

        [Export]
        public void openFileChooser(IValueCallback uploadMsg, Java.Lang.String acceptType)
        {
            callback(uploadMsg);
        }

        [Export]
        public void openFileChooser(IValueCallback uploadMsg, Java.Lang.String acceptType, Java.Lang.String capture)
        {
            callback(uploadMsg);
        }

        // For Android >= 5.0
        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            callback(filePathCallback);
            // Returning true tells the WebView the request is being handled, so the delegate must
            // eventually deliver a result to that callback.
            return true;
        }
    }
}
