using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Webkit;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using DownloadVisibility = Android.App.DownloadVisibility;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// Bridges a WebView's download callback to the system DownloadManager, so files are fetched by
    /// the OS rather than by the page.
    /// </summary>
    public class WebViewDownloadListener : Java.Lang.Object, IDownloadListener
    {
        private Context ctx;
        private WebFormServiceViewModel viewModel;

        public WebViewDownloadListener(Context ctx, WebFormServiceViewModel viewModel)
        {
            this.ctx = ctx;
            this.viewModel = viewModel;
        }

        public async void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength)
        {
            Android.Util.Log.Debug("WebViewDownloadListener", "handler");
            // Returns without downloading if storage permission is not granted.
            if (!await PermissionsCheckHelper.GetInstance().CheckPermissions(Common.Helpers.PermissionType.Storage))
                return;

            var uri = Android.Net.Uri.Parse(url);
            // For example, attachment; filename="report.pdf" captures report.pdf in file_name; the
            // quotes are optional and the name stops at a quote or semicolon.
            var regexp = "(filename=)\"?(?<file_name>[^\";]+)";
            var filename = "file";
            if (System.Text.RegularExpressions.Regex.IsMatch(contentDisposition, regexp))
            {
                var match = System.Text.RegularExpressions.Regex.Match(contentDisposition, regexp);
                // GetFileName keeps only the last path segment, so a header value like ../x.pdf
                // becomes x.pdf.
                if (match.Groups.Count > 1)
                    filename = System.IO.Path.GetFileName(match.Groups["file_name"].Value);
                // An empty, "." or ".." result falls back to the default name.
                if (String.IsNullOrEmpty(filename) || filename == "." || filename == "..")
                    filename = "file";
            }
            var request = new DownloadManager.Request(uri);
            // The view model's cookie is attached only for portal URLs, so it is not sent to other
            // hosts.
            if (!String.IsNullOrEmpty(viewModel.CookieString) && WebFormServiceViewModel.IsPortalUrl(url))
                request.AddRequestHeader("Cookie", viewModel.CookieString);
            request.SetDescription(filename);
            request.SetTitle("Загрузка");
            request.AllowScanningByMediaScanner();
            request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
            request.SetVisibleInDownloadsUi(true);
            // The file lands in the public Downloads directory under the derived name.
            request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, filename);
            var manager = (DownloadManager)ctx.GetSystemService(Context.DownloadService);
            // The download id from Enqueue is discarded; completion is handled by the receiver
            // registered next, which is given the same manager.
            manager.Enqueue(request);
            // Прием сообщения об окончании закачки
            ctx.RegisterReceiver(new DownloadCompleteReceiver(ctx, manager), new IntentFilter(DownloadManager.ActionDownloadComplete));
        }
    }
}
