/*
 * Hosts the Cloud Print web dialog in a WebView and hands it the document from the launching
 * intent. OnCreate registers a JavaScript bridge under JS_INTERFACE and loads the dialog page.
 * When the web client sees that page finish, it injects script that pulls the type, title, base64
 * content and encoding through the bridge, and routes page messages to onPostMessage. The
 * printDialogPageLoaded flag, set by the web client on every page start and finish, gates the
 * bridge so the intent's data is offered only while the dialog page itself is loaded. ZXing links
 * launch a QR scanner, and an http(s) scan result is loaded back into the WebView.
 */
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Views.Animations;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Webkit;
using Android.Support.V7.App;
using Android.Util;
using Java.Interop;
using SolnoLor.Client.Droid.Extensions;



namespace SolnoLor.Client.Droid
{
    /// <summary>
    /// The launching intent supplies the document as its Data URI, the MIME Type, and a "title"
    /// extra.
    /// </summary>
    [Activity(Label = "PrintDialogActivity")]
    public class PrintDialogActivity : Activity
    {
        private WebView dialogWebView;
        private Android.Content.Intent cloudPrintIntent;
        /// <summary>
        /// Volatile because the bridge methods run on a WebView background thread, while the web
        /// client writes the flag on the UI thread.
        /// </summary>
        private volatile bool printDialogPageLoaded;

        protected static readonly string PRINT_DIALOG_URL = "https://www.google.com/cloudprint/dialog.html";
        protected static readonly string JS_INTERFACE = "AndroidPrintDialog";
        protected static readonly string CONTENT_TRANSFER_ENCODING = "base64";

        protected static readonly string ZXING_URL = "http://zxing.appspot.com";
        protected static int ZXING_SCAN_REQUEST = 65743;

        /// <summary>
        /// A posted message starting with this name closes the activity.
        /// </summary>
        protected static string CLOSE_POST_MESSAGE_NAME = "cp-dialog-on-close";

        private class PrintDialogJavaScriptInterface : Java.Lang.Object
        {
            private Android.Content.Context _context;
            private Android.Content.Intent cloudPrintIntent;

            public PrintDialogJavaScriptInterface(Android.Content.Context context, Android.Content.Intent intent)
            {
                _context = context;
                cloudPrintIntent = intent;
            }

            /// <summary>
            /// Bridge calls answer only while the hosting activity has the dialog page loaded;
            /// after navigating elsewhere, for example, getType returns null.
            /// </summary>
            private bool IsPrintDialogPage()
            {
                var activity = _context as PrintDialogActivity;
                return activity != null && activity.printDialogPageLoaded;
            }

            [JavascriptInterface]
            [Export("getType")]
            public string getType()
            {
                if (!IsPrintDialogPage())
                    return null;
                return cloudPrintIntent.Type;
            }

            [JavascriptInterface]
            [Export("getTitle")]
            public string getTitle()
            {
                if (!IsPrintDialogPage())
                    return null;
                // The title is read from the intent extras under the key "title".
                return cloudPrintIntent.Extras.GetString("title");
            }

            [JavascriptInterface]
            [Export("getContent")]
            public string getContent()
            {
                if (!IsPrintDialogPage())
                    return "";
                try
                {
                    // Reads the whole document behind the intent's Data URI and returns it base64
                    // encoded, matching what getEncoding reports.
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

                // A read failure prints a stack trace and yields an empty string.
                return "";
            }

            [JavascriptInterface]
            [Export("getEncoding")]
            public string getEncoding()
            {
                return PrintDialogActivity.CONTENT_TRANSFER_ENCODING;
            }

            [JavascriptInterface]
            [Export("onPostMessage")]
            public void onPostMessage(string message)
            {
                // The dialog signals that it is done through a posted message; one carrying the
                // close name finishes the hosting activity.
                if (message.StartsWith(CLOSE_POST_MESSAGE_NAME))
                {
                    (_context as Android.App.Activity).Finish();
                }
            }
        }

        private class PrintDialogWebClient : WebViewClient
        {
            private Android.App.Activity _activity;

            public PrintDialogWebClient(Android.App.Activity activity)
            {
                _activity = activity;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {

                // ZXing links try to launch a scanner app; if none is installed, the URL loads in
                // the WebView instead.
                if (url.StartsWith(ZXING_URL))
                {
                    Android.Content.Intent intentScan = new Android.Content.Intent("com.google.zxing.client.android.SCAN");
                    intentScan.PutExtra("SCAN_MODE", "QR_CODE_MODE");
                    try
                    {
                        _activity.StartActivityForResult(intentScan, PrintDialogActivity.ZXING_SCAN_REQUEST);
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
            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                var activity = _activity as PrintDialogActivity;
                if (activity != null)
                    activity.printDialogPageLoaded = PRINT_DIALOG_URL == url;
                base.OnPageStarted(view, url, favicon);
            }
            public override void OnPageFinished(WebView view, string url)
            {
                var activity = _activity as PrintDialogActivity;
                if (activity != null)
                    activity.printDialogPageLoaded = PRINT_DIALOG_URL == url;

                // Scripts are injected only on the dialog page and only after it has finished, so
                // the page's own printDialog object is present.
                if (PRINT_DIALOG_URL == url)
                {

                    // Calls the page's createPrintDocument with the four bridge values and sets
                    // the result as the document to print.
                    view.LoadUrl(
                        "javascript:printDialog.setPrintDocument(printDialog.createPrintDocument(" +
                        "window." + PrintDialogActivity.JS_INTERFACE + ".getType()," +
                        "window." + PrintDialogActivity.JS_INTERFACE + ".getTitle()," +
                        "window." + PrintDialogActivity.JS_INTERFACE + ".getContent()," +
                        "window." + PrintDialogActivity.JS_INTERFACE + ".getEncoding()))"
                        );

                    // Forwards every window message to onPostMessage, which is how the dialog's
                    // close request reaches the activity.
                    view.LoadUrl(
                        "javascript:window.addEventListener('message',function(evt){" +
                        "window." + PrintDialogActivity.JS_INTERFACE + ".onPostMessage(evt.data)}, false)"
                    );
                }
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PrintDialog);
            dialogWebView = FindViewById<WebView>(Resource.Id.webView1);
            // The launching intent is kept so the bridge can serve its document.
            cloudPrintIntent = Intent;

            // JavaScript has to be enabled for both the bridge and the injected scripts.
            dialogWebView.Settings.JavaScriptEnabled = true;
            dialogWebView.SetWebViewClient(new PrintDialogWebClient(this));
            // The bridge is added before LoadUrl so the dialog page can see it under the
            // JS_INTERFACE name.
            dialogWebView.AddJavascriptInterface(new PrintDialogJavaScriptInterface(this, cloudPrintIntent), PrintDialogActivity.JS_INTERFACE);
            dialogWebView.LoadUrl(PRINT_DIALOG_URL);
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only a successful scan from this activity's scanner request is handled.
            if (requestCode == ZXING_SCAN_REQUEST && resultCode == Result.Ok)
            {
                string scanResult = data?.GetStringExtra("SCAN_RESULT");
                string scheme = scanResult == null ? null : Android.Net.Uri.Parse(scanResult).Scheme?.ToLowerInvariant();
                // Only http or https results are loaded; a scanned mailto: text, for example, is
                // ignored.
                if (scheme == "https" || scheme == "http")
                    dialogWebView.LoadUrl(scanResult);
            }
        }
    }
}
