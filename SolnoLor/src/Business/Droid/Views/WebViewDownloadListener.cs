/*
 * Hands downloads started inside a web view to the system DownloadManager. WebViewDownloadListener
 * takes a file name from the Content-Disposition header, adds the session cookie for portal
 * addresses, and queues the file into the public Downloads folder. It then registers a
 * DownloadCompleteReceiver on the same context. That receiver opens the system downloads list on a
 * completion broadcast and unregisters itself, so each registration acts once.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Webkit;
using Java.IO;
using Java.Lang;
using SolnoLor.Common.ViewModels;
using System.Text.RegularExpressions;

namespace SolnoLor.Business.Droid.Views
{
    public class DownloadCompleteReceiver : BroadcastReceiver
    {
        private Context ctx;
        private DownloadManager dm;

        public DownloadCompleteReceiver(Context ctx, DownloadManager dm)
            : base()
        {
            this.ctx = ctx;
            this.dm = dm;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // Unregistering here means the receiver handles only one completion broadcast.
            if (intent.Action == DownloadManager.ActionDownloadComplete)
            {
                Intent i = new Intent(DownloadManager.ActionViewDownloads);

                ctx.StartActivity(i);
                ctx.UnregisterReceiver(this);
            }
        }
    }


    public class WebViewDownloadListener : Object, IDownloadListener
    {
        private Context ctx;
        private WebFormServiceViewModel viewModel;

        public WebViewDownloadListener(Context ctx, WebFormServiceViewModel viewModel)
        {
            this.ctx = ctx;
            this.viewModel = viewModel;
        }

        public void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength)
        {
            Android.Util.Log.Debug("WebViewDownloadListener", "handler");

            Android.Net.Uri source = Android.Net.Uri.Parse(url);

            // Takes the value after "filename=", without surrounding quotes or later
            // parameters.
            var regex = "(filename=)\"?(?<file_name>[^\";]+)";
            // Used when there is no Content-Disposition header or it has no filename= part.
            string fileName = "file";

            // For example, attachment; filename="report 2.pdf"; size=10 yields report 2.pdf: the
            // quote is skipped and capture stops at the next quote or semicolon.
            if (contentDisposition != null && Regex.IsMatch(contentDisposition, regex))
            {
                Match match = Regex.Match(contentDisposition, regex);
                if (match.Groups.Count > 1)
                {
                    fileName = GetPlainFileName(match.Groups["file_name"].Value);
                }
            }

            var request = new DownloadManager.Request(source);
            // Forwards the web form session cookie so authenticated downloads succeed outside the
            // WebView; only to the portal's hosts, never to another site's download address.
            if (!string.IsNullOrEmpty(viewModel.CookieString) && WebFormServiceViewModel.IsPortalUrl(url))
            {
                request.AddRequestHeader("Cookie", viewModel.CookieString);
            }

            request.SetDescription(fileName);
            request.SetTitle("Загрузка");
            request.AllowScanningByMediaScanner();
            request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
            request.SetVisibleInDownloadsUi(true);
            // The cleaned name becomes the file name inside the public Downloads directory.
            request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, fileName);

            // start the download
            var downloadManager = (DownloadManager)ctx.GetSystemService(Context.DownloadService);
            downloadManager.Enqueue(request);

            // A new receiver is registered for every download started.
            var receiver = new DownloadCompleteReceiver(ctx, downloadManager);
            var filter = new IntentFilter(DownloadManager.ActionDownloadComplete);
            ctx.RegisterReceiver(receiver, filter);
        }

        /// <summary>
        /// Keeps only the last path segment, treating both slashes as separators. For example,
        /// dir\sub\x.txt becomes x.txt, while "..", "." or a name ending in a slash becomes "file".
        /// </summary>
        private static string GetPlainFileName(string name)
        {
            var plain = System.IO.Path.GetFileName(name.Replace('\\', '/'));
            if (string.IsNullOrWhiteSpace(plain) || plain == "." || plain == "..")
            {
                return "file";
            }

            return plain;
        }
    }
}
