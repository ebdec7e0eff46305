/*
 * A web view client that only reports page events to delegate fields. Every requested URL goes to
 * UrlLoading and then loads normally in the web view. Page start, finish and error are forwarded
 * after the base handling.
 */
using System;
using Android.Graphics;
using Android.Webkit;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Extensions
{
    public class CustomWebViewClient : WebViewClient
    {
        public Action<string> PageFinished;
        public Action<string> PageStarted;
        public Action<string> PageError;
        public Action<string> UrlLoading;
        private WebView _act;
        private readonly WebAuthViewModel _webAuthViewModel;

        public CustomWebViewClient(WebView act, WebAuthViewModel webAuthViewModel)
        {
            _act = act;
            _webAuthViewModel = webAuthViewModel;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
        
            if (UrlLoading != null)
                UrlLoading(url);

            // Returning false lets the web view load the URL itself; listeners only observe it.
            return false;
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {

            base.OnPageStarted(view, url, favicon);
            PageStarted?.Invoke(url);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            PageFinished?.Invoke(url);
        }

        public override void OnReceivedError(WebView view,
            ClientError errorCode,
            String description, String failingUrl)


        {
            base.OnReceivedError(view, errorCode, description, failingUrl);
            // Passes the web view's current URL, not failingUrl.
            PageError?.Invoke(view.Url);
        }
    }
}
