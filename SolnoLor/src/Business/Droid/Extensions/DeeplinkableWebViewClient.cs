/*
 * WebView client that lets ordinary web links load in the page and hands every other URL to
 * Android as an intent. Intents are marked browsable with explicit component and selector removed,
 * then launched when an activity resolves; otherwise a fallback URL extra, when present, opens in
 * a browser. Busy-state handling comes from BusyCapableWebViewClient.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Util;
using Android.Webkit;
using Java.Net;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Business.Droid.Extensions
{
    public class DeeplinkableWebViewClient : BusyCapableWebViewClient
    {
        public DeeplinkableWebViewClient(WebView webView, BusyCapableViewModel viewModel) : base(webView, viewModel)
        {

        }

        /// <summary>
        /// Leaves http and https urls to the WebView; any other url is parsed as an intent URI;
        /// when it parses, loading stops and true is returned even if
        /// nothing could be launched.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            try
            {
                // The prefix match is case-sensitive, so a scheme written in upper case goes to
                // intent parsing.
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    return false;
                }
                var context = view.Context;
                var intent = Intent.ParseUri(url, IntentUriType.Scheme);
                if (intent != null)
                {
                    view.StopLoading();

                    intent.AddCategory(Intent.CategoryBrowsable);
                    // Clearing component and selector means the URL cannot name a specific
                    // activity; resolution goes only by action, data and categories.
                    intent.SetComponent(null);
                    intent.SetSelector(null);

                    var packageManager = Application.Context.PackageManager;
                    // MatchDefaultOnly keeps to activities that declare the default category,
                    // which implicit StartActivity calls need.
                    var info = packageManager.ResolveActivity(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
                    if (info != null)
                    {
                        intent.SetFlags(ActivityFlags.NewTask);
                        context.StartActivity(intent);
                    }
                    else
                    {
                        // Read from the parsed intent's extras; an empty or missing value means
                        // nothing is launched and the navigation is still consumed.
                        var fallbackUrl = intent.GetStringExtra("browser_fallback_url");
                        if (!string.IsNullOrEmpty(fallbackUrl))
                        {
                            var browserIntent = new Intent(Intent.ActionView, Uri.Parse(fallbackUrl));
                            browserIntent.AddCategory(Intent.CategoryBrowsable);
                            context.StartActivity(browserIntent);
                        }
                    }

                    return true;
                }
            }
            catch (URISyntaxException e)
            {
                // Only URI syntax errors are caught; returning false then lets the WebView try the
                // URL itself, while other exceptions propagate.
                Log.Debug(e.ToString(), "Can't resolve intent://");
            }

            return false;
        }
    }
}
