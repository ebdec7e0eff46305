/*
 * Hosts a web-based print dialog in a WebView and feeds it the document this activity was started
 * with. OnCreate loads the dialog page and exposes a JavaScript bridge, and the web client records
 * whether the current page has the dialog's origin. When the dialog page finishes loading,
 * injected script pulls type, title, content and encoding from the bridge and forwards posted
 * messages back. A close message finishes the activity, and links under the scanner prefix launch
 * a QR scan whose http or https result is loaded into the WebView.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Interop;
using Plugin.CurrentActivity;

namespace SolnoLor.Business.Droid
{

    [Activity(Label = "PrintDialogActivity")]
    public class PrintDialogActivity : Activity
    {
        protected static String PRINT_DIALOG_URL = "https://www.google.com/cloudprint/dialog.html";
        /// <summary>
        /// This is both the name the bridge is registered under and the name the injected script
        /// calls through window.
        /// </summary>
        protected static String JS_INTERFACE = "AndroidPrintDialog";
        protected static String CONTENT_TRANSFER_ENCODING = "base64";
        protected static String ZXING_URL = "http://zxing.appspot.com";
        protected static int ZXING_SCAN_REQUEST = 65743;
        protected static string CLOSE_POST_MESSAGE_NAME = "cp-dialog-on-close";

        private WebView dialogWebView;
        private Intent cloudPrintIntent;
        /// <summary>
        /// The web client sets this on the UI thread, and bridge methods, which the WebView calls
        /// on a separate thread, read it; hence volatile. The bridge hands out no document data
        /// unless it is true.
        /// </summary>
        private volatile bool printDialogPageShown;

        /// <summary>
        /// Compares only scheme and host, case-insensitively, so any path or query on the dialog's
        /// host counts as the dialog, while null or empty URLs never do.
        /// </summary>
        private static bool IsPrintDialogOrigin(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            var expected = Android.Net.Uri.Parse(PRINT_DIALOG_URL);
            var actual = Android.Net.Uri.Parse(url);
            return string.Equals(expected.Scheme, actual.Scheme, StringComparison.OrdinalIgnoreCase)
                && string.Equals(expected.Host, actual.Host, StringComparison.OrdinalIgnoreCase);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.gps_print_dialog_activity);
            dialogWebView = FindViewById<WebView>(Resource.Id.gps_print_dialog_webview);
            // The launching intent carries the document: its Type, a "title" extra and a Data URI
            // that getContent reads.
            cloudPrintIntent = Intent;
            dialogWebView.Settings.JavaScriptEnabled = true;
            dialogWebView.SetWebViewClient(new PrintDialogWebClient(this));
            dialogWebView.AddJavascriptInterface(new PrintDialogJavaScriptInterface(this, cloudPrintIntent), PrintDialogActivity.JS_INTERFACE);
            dialogWebView.LoadUrl(PrintDialogActivity.PRINT_DIALOG_URL);
        }

        protected override void OnActivityResult(int requestCode, [global::Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only a successful result for this request code is handled; an empty scan, or one
            // whose scheme is not http or https, is ignored.
            if (requestCode == ZXING_SCAN_REQUEST && resultCode == Result.Ok)
            {
                var scanResult = data.GetStringExtra("SCAN_RESULT");
                var scanScheme = string.IsNullOrEmpty(scanResult) ? null : Android.Net.Uri.Parse(scanResult).Scheme;
                if (string.Equals(scanScheme, "https", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(scanScheme, "http", StringComparison.OrdinalIgnoreCase))
                {
                    dialogWebView.LoadUrl(scanResult);
                }
            }
        }

        class PrintDialogJavaScriptInterface : Java.Lang.Object
        {

            private Context _context;
            private Intent cloudPrintIntent;

            public PrintDialogJavaScriptInterface(Context context, Intent intent)
            {
                _context = context;
                cloudPrintIntent = intent;
            }

            /// <summary>
            /// Each getter checks this first, so pages from other origins loaded in the same
            /// WebView get null or an empty string instead of document data.
            /// </summary>
            private bool IsPrintDialogPageShown()
            {
                var printActivity = _context as PrintDialogActivity;
                return printActivity != null && printActivity.printDialogPageShown;
            }

            [Export("getType")]
            [Android.Webkit.JavascriptInterface]
            public string getType()
            {
                if (!IsPrintDialogPageShown())
                    return null;
                return cloudPrintIntent.Type;
            }

            [Export("getTitle")]
            [Android.Webkit.JavascriptInterface]
            public string getTitle()
            {
                if (!IsPrintDialogPageShown())
                    return null;
                return cloudPrintIntent.Extras.GetString("title");
            }

            [Export("getContent")]
            [Android.Webkit.JavascriptInterface]
            public string getContent()
            {
                if (!IsPrintDialogPageShown())
                    return "";
                try
                {
                    // Reads the whole stream behind the intent's Data URI and returns it
                    // Base64-encoded, matching the encoding that getEncoding reports; file or IO
                    // errors are printed and give an empty string.
                    return Base64.EncodeToString(Utils.ReadToEnd(_context.ContentResolver.OpenInputStream(cloudPrintIntent.Data)), Base64Flags.Default);
                }
                catch (Java.IO.FileNotFoundException e)
                {
                    e.PrintStackTrace();
                }
                catch (Java.IO.IOException e)
                {
                    e.PrintStackTrace();
                }
                return "";
            }

            [Export("getEncoding")]
            [Android.Webkit.JavascriptInterface]
            public string getEncoding()
            {
                return CONTENT_TRANSFER_ENCODING;
            }

            [Export("onPostMessage")]
            [Android.Webkit.JavascriptInterface]
            public void onPostMessage(string message)
            {
                // Any message whose text begins with the close name ends the activity and returns
                // control to whoever started it.
                if (message.StartsWith(CLOSE_POST_MESSAGE_NAME))
                {
                    (_context as Activity).Finish();
                }
            }

        }

        class PrintDialogWebClient : WebViewClient
        {
            Activity _activity;
            public PrintDialogWebClient(Activity activity)
            {
                _activity = activity;
            }
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // URLs under the scanner prefix start an external QR scan; if no app handles the
                // scan intent, the URL is loaded in the WebView instead.
                if (url.StartsWith(ZXING_URL))
                {
                    Intent intentScan = new Intent("com.google.zxing.client.android.SCAN");
                    intentScan.PutExtra("SCAN_MODE", "QR_CODE_MODE");
                    try
                    {
                        _activity.StartActivityForResult(intentScan, ZXING_SCAN_REQUEST);

                    }
                    catch (ActivityNotFoundException)
                    {
                        view.LoadUrl(url);
                    }
                }
                else
                {
                    view.LoadUrl(url);
                }
                return false;
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                var printActivity = _activity as PrintDialogActivity;
                if (printActivity != null)
                {
                    // This is recomputed on every page start, so navigating away from the dialog's
                    // origin turns the bridge getters off again.
                    printActivity.printDialogPageShown = IsPrintDialogOrigin(url);
                }
                base.OnPageStarted(view, url, favicon);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                // Unlike the origin check, this needs an exact match, so the dialog URL with an
                // added query string, for example, gets no injected script.
                if (PRINT_DIALOG_URL == url)
                {
                    // The first script builds the print document from the four bridge getters. The
                    // second forwards every window message to onPostMessage, which is how the page
                    // asks to close.
                    view.LoadUrl("javascript:printDialog.setPrintDocument(printDialog.createPrintDocument(" + "window." + JS_INTERFACE + ".getType()," + "window." + JS_INTERFACE + ".getTitle()," + "window." + JS_INTERFACE + ".getContent()," + "window." + JS_INTERFACE + ".getEncoding()))");
                    view.LoadUrl("javascript:window.addEventListener('message',function(evt){window." + JS_INTERFACE + ".onPostMessage(evt.data)}, false)");
                }
            }
        }
    }


}
