/*
 * Fragment that shows either a remote page or an HTML fragment from HtmlDisplayViewModel in a
 * WebView, and is registered for both the root and the unauthorized host screens. When UseUrl is
 * set, the view model's cookies are written to the shared CookieManager and the address is loaded.
 * Otherwise the HTML is wrapped in a minimal UTF-8 document and loaded as data. A
 * DeeplinkableWebViewClient reports page events, which show the indicator on start and hide it on
 * finish or error.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views {
	[Register("solnolor.business.droid.views.HtmlDisplayView")]
	[MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute(typeof (RootViewModel),
		Resource.Id.content_frame,
		false,
		ViewModelType = typeof (HtmlDisplayViewModel),
		AddToBackStack =true,
		IsCacheableFragment = true)]
	[MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute(typeof (UnauthorizedHostViewModel),
		Resource.Id.content_frame,
		false,
		ViewModelType = typeof (HtmlDisplayViewModel),
		AddToBackStack =true,
		IsCacheableFragment = true)]
	public class HtmlDisplayView : BusyCapableMvxFragment<HtmlDisplayViewModel> {
		private WebView _webView;
	    
		/// <summary>
		/// Clears every cookie held by the process-wide CookieManager, then adds each view model
		/// pair as a name=value string for one fixed domain; cookies left by earlier pages in any
		/// WebView are removed.
		/// </summary>
		private void SetCookies() {
			var cookieManager=CookieManager.Instance;
			cookieManager.SetAcceptCookie(true);
			cookieManager.RemoveAllCookie();
			foreach (var cookie in ViewModel.Cookies)
				cookieManager.SetCookie(".gosuslugi.ru",cookie.Key+"="+cookie.Value);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
			Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.html_view, null);
			_webView = (WebView)view.FindViewById(Resource.Id.WebView);
			var client = new DeeplinkableWebViewClient(_webView, ViewModel);
			// A plain WebChromeClient gives browser UI callbacks a handler, while page start,
			// finish and error come from the custom client.
			_webView.SetWebChromeClient(new WebChromeClient());
			client.PageStarted += BrowserNavigating;
			client.PageFinished += BrowserNavigated;
			client.PageError += BrowserNavigationFailed;
			_webView.Settings.JavaScriptEnabled = true;
			_webView.Settings.DomStorageEnabled = true;
			_webView.VerticalScrollBarEnabled = true;
			_webView.SetWebViewClient(client);
			if (ViewModel.UseUrl) {
				// Cookies are set before LoadUrl is called, so the first request carries them.
				SetCookies();
				_webView.LoadUrl(ViewModel.UrlString);
			}
			else {
				var htmlStart = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
				                "<html><head>" +
				                "<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />" +
				                "<head><body>"; 
				var htmlEnd = "</body></html>";
				var span = htmlStart + ViewModel.Html + htmlEnd;
				// A null base URL loads the page with no origin. The charset is given in both the
				// MIME type and the encoding argument so that non-ASCII text in Html is decoded as
				// UTF-8.
				_webView.LoadDataWithBaseURL(null, span, "text/html; charset=utf-8", "UTF-8", null);
			}
			return view;
		}
		
		private void BrowserNavigationFailed(string obj) {
			if (ViewModel != null) {
				ViewModel.HideIndicator();
			}
		}

		private void BrowserNavigated(string obj) {
			if (ViewModel != null) {
				ViewModel.HideIndicator();
			}
		}

		/// <summary>
		/// The indicator is shown on every page start once the WebView has a URL, with no
		/// visibility check.
		/// </summary>
		private  void BrowserNavigating(string obj) {
			if (ViewModel != null && _webView.Url != null) {
				ViewModel.ShowIndicator(StringResources.Loading);
			}
		}
	}
}
