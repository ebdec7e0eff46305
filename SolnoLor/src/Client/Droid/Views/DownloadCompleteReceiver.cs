/*
 * Opens the system downloads screen once a download-complete broadcast arrives. It uses the
 * context and download manager given at construction.
 */
using Android.App;
using Android.Content;
using MvvmCross.Plugins.File;
using SolnoLor.Common.ViewModels.Entities;

namespace SolnoLor.Client.Droid.Views
{
    public class DownloadCompleteReceiver : BroadcastReceiver
    {
        private Context ctx;
        private DownloadManager dm;

        public DownloadCompleteReceiver(Context ctx, DownloadManager dm)
        {
            this.ctx = ctx;
            this.dm = dm;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == DownloadManager.ActionDownloadComplete)
            {
                var i = new Intent(DownloadManager.ActionViewDownloads);
                ctx.StartActivity(i);
                // Unregistering from the stored context here means that only the first completion
                // broadcast opens the downloads screen.
                ctx.UnregisterReceiver(this);
            }
        }
    }
}
