/*
 * A WebView client that never lets the WebView follow a clicked link itself. Each URL is stored in
 * Settings.DeeplinkUrl and handed to the deeplink navigation service, with
 * SupportQuestionDetailsViewModel as the source type.
 */
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;

using Android.Graphics;
using Android.Webkit;

using MvvmCross.Platform;

namespace SolnoLor.Client.Droid.Views.Support
{
    public class DeepLinkableWebClient: BusyCapableWebViewClient
    {
        public DeepLinkableWebClient(WebView webView, BusyCapableViewModel viewModel) : base(webView, viewModel) { }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // Root-relative links are made absolute: "/faq/7/" becomes BetaPortalUrl + "faq/7",
            // because Trim strips slashes from both ends.
            if (url.StartsWith("/"))
                url = $"{RequestUrls.BetaPortalUrl}{url.Trim('/')}";

            Settings.DeeplinkUrl = url;
            Mvx.Resolve<IDeeplinkNavigationService>()
               .CheckLink(typeof(SupportQuestionDetailsViewModel), true);
            // Returning true tells the WebView that the load has been handled.
            return true;
        }
    }
}
