/*
 * Displays web content in a WebView inside the content frame of either the root host or the
 * unauthorized host. If the view model's UseUrl is set, it installs the view model's cookies and
 * loads a remote address. Otherwise it builds an HTML page from the view model's Text, with an
 * optional highlighted header. A deep-link aware web view client raises page events that switch
 * the view model's busy indicator: a started page shows it, and a finished or failed page hides
 * it.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Webkit;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame,
        false, ViewModelType = typeof(HtmlDisplayViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]

    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame,
        false, ViewModelType = typeof(HtmlDisplayViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]
    public class HtmlDisplayView : BusyCapableMvxFragment<HtmlDisplayViewModel>
    {
        private WebView _webView;

        private void SetCookies()
        {
            var cookieManager = CookieManager.Instance;
            cookieManager.SetAcceptCookie(true);
            // All existing cookies are removed first, so the page receives only the pairs supplied
            // by the view model.
            cookieManager.RemoveAllCookie();

            // Each pair is stored as a name=value cookie for one fixed domain.
            foreach (KeyValuePair<string, string> cookie in ViewModel.Cookies)
            {
                cookieManager.SetCookie(".gosuslugi.ru", cookie.Key + "=" + cookie.Value);
            }

        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.htmlview_layout, null);

            _webView = view.FindViewById<WebView>(Resource.Id.web_content);

            var browserClient = new DeeplinkableWebViewClient(_webView, ViewModel);
            _webView.SetWebChromeClient(new WebChromeClient());
            browserClient.PageStarted += BrowserNavigating;
            browserClient.PageFinished += BrowserNavigated;
            browserClient.PageError += BrowserNavigationFailed;

            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.VerticalScrollBarEnabled = true;
            _webView.SetWebViewClient(browserClient);

            // Cookies are set before LoadUrl is called, so the first request carries them.
            if (ViewModel.UseUrl)
            {
                SetCookies();
                _webView.LoadUrl(ViewModel.UrlString);
            }
            else
            {
                // Stays empty unless AdditionalText has a value. In that case the page gets a head
                // with an inline style and a header block above the body.
                var additionalHead = string.Empty;
                if (ViewModel.AdditionalText.HasValue())
                {
                    var additionalStyle = "<style type=text/css>header {background-color: rgb(255,249,231); display: table-cell; padding: 15px 15px 15px 15px;}</style>";
                    additionalHead = $"<head>{additionalStyle}</head><header>{ViewModel.AdditionalText}</header>";
                }

                // Example: Text "abc" with no additional text gives <!DOCTYPE
                // html><html><body><p>abc</p></body></html>.
                var source = $"<!DOCTYPE html><html>{additionalHead}<body><p>{ViewModel.Text}</p></body></html>";
                // With a null base URL the markup is loaded as data with no origin. UTF-8 is
                // declared both in the MIME type and in the encoding argument.
                _webView.LoadDataWithBaseURL(null, source, "text/html; charset=utf-8", "UTF-8", null);
            }

            return view;
        }

        private void BrowserNavigationFailed(string obj)
        {
            if (ViewModel != null)
            {
                ViewModel.HideIndicator();
            }
        }

        private void BrowserNavigated(string obj)
        {
            if (ViewModel != null)
            {
                ViewModel.HideIndicator();
            }
        }

        private void BrowserNavigating(string obj)
        {
            // Page starts before the web view has a current URL show no indicator.
            if (ViewModel != null && _webView.Url != null)
            {
                ViewModel.ShowIndicator(StringResources.Loading);
            }
        }
    }
}
