/*
 * WebView client for the login page. It keeps the view model's busy indicator in step with page
 * loads and redirects. It passes every intercepted URL to WebAuthViewModel.ParseUrl and shows a
 * blocking network-error view on main-frame errors and SSL failures. The _loadingFinished and
 * _redirect flags decide whether a finished page is final (indicator hidden, scrolled to top) or
 * an intermediate redirect. OnPageStarted, ShouldOverrideUrlLoading and OnPageFinished all update
 * those flags.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Net.Http;
using Android.Webkit;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities;

namespace SolnoLor.Client.Droid.Views
{
    public class WebAuthViewWebClient : BusyCapableWebViewClient
    {
        private readonly WebAuthView _parent;
        private bool _disableTricks;
        /// <summary>
        /// Starts true, so an override before any page has started does not count as a redirect.
        /// </summary>
        private bool _loadingFinished = true;
        private bool _redirect;

        public WebAuthViewWebClient(WebView webView, WebAuthViewModel webAuthViewModel, WebAuthView webAuthView) : base(webView, webAuthViewModel)
        {
            _parent = webAuthView;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // The client loads the URL in the WebView itself and returns true. Every intercepted
            // URL is both shown and parsed. Example: if page A is still loading and the page
            // navigates to B, _redirect is set. A's finish is then treated as a redirect, and only
            // B's finish hides the indicator.
            if (_webViewModel is WebAuthViewModel model && url != null)
            {
                if (!_loadingFinished)
                {
                    _redirect = true;
                }
                _webView.LoadUrl(url);
                model.ParseUrl(url);
                // When the view model says the redirect should not proceed, the indicator is
                // hidden only once parsing completes.
                if (!model.NeedToProceedRedirect)
                {
                    model.ParseComplete += ParseComplete;
                }
                return true;
            }
            return base.ShouldOverrideUrlLoading(view, url);
        }

        private void ParseComplete(object sender, bool e)
        {
            if (_webViewModel is WebAuthViewModel model)
            {
                // The handler stays subscribed while HoldLoadIndicator is true. It unsubscribes
                // itself the first time parsing completes without a hold.
                if (!model.HoldLoadIndicator)
                {
                    model.ParseComplete -= ParseComplete;
                    model.HideIndicator();
                }
            }
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            _loadingFinished = false;
            _webViewModel.ShowIndicator(StringResources.Loading);
        }

        public override void OnPageFinished(WebView view, string url) {
            // Any URL containing "redirect", in any case, counts as an intermediate page.
            if (url.ToLower().Contains("redirect")) {
                _redirect = true;
            }
            if (!_redirect) {
                _loadingFinished = true;
            }
            if (_loadingFinished && !_redirect && !(_webViewModel as WebAuthViewModel).HoldLoadIndicator) {
                _webViewModel.HideIndicator();
                _webView.ScrollTo(0, 0);
                base.OnPageFinished(view, url);
            } else {
                // A redirect finish resets the flag, so the next non-redirect finish can complete
                // the load.
                _redirect = false;
            }
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            // Errors outside the main frame are ignored, as are error code -15 and requests for
            // the listed font and metrics-script paths. Only the remaining errors show the error
            // view.
            if (!request.IsForMainFrame || (int)error.ErrorCode == -15 || request.Url.Path.Contains("idp/resources/fonts/") || request.Url.Path.Contains("/metrika/tag.js") || request.Url.Path.Contains("resource/fonts/template/")) return;
            var err = new Entities.Error
            {
                Title = "Сетевая ошибка",
                Message = "Время ожидания ответа истекло."
            };
            _webViewModel.HideIndicator();
            _parent?.ParentActivity?.ShowBlockingView(this, new CommonErrorDecor(err));
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            // The SSL error is never accepted. The load is cancelled and the same network-error
            // view is shown.
            handler.Cancel();
            var err = new Entities.Error
            {
                Title = "Сетевая ошибка",
                Message = "Время ожидания ответа истекло."
            };
            _webViewModel.HideIndicator();
            _parent?.ParentActivity?.ShowBlockingView(this, new CommonErrorDecor(err));
        }
    }
}
