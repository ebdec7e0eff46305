/*
 * Opens a package's store page, first through the market scheme. If starting that activity throws,
 * for instance when nothing handles the scheme, it opens the web page instead. A failure of that
 * fallback propagates to the caller.
 */
namespace SolnoLor.Client.Droid.Helpers
{
    using System;
    using Android.Content;
    using Uri = Android.Net.Uri;

    public class LinkHelper
    {
        public static void GoToPlayMarket(Context ctx, string packageName)
        {
            var uri = Uri.Parse("market://details?id=" + packageName);
            var intent = new Intent(Intent.ActionView, uri);
            try
            {
                ctx.StartActivity(intent);
            }
            catch (Exception)
            {
                var playIntent = new Intent(Intent.ActionView, Uri.Parse("http://play.google.com/store/apps/details?id=" + packageName));
                ctx.StartActivity(playIntent);
            }
        }
    }
}
