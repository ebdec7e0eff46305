/*
 * Runs a web sign-in page inside a WebView. OnCreateView enables JavaScript, registers
 * TrickJSInterface as TrickHTML, installs a chrome client and a WebAuthViewWebClient, clears
 * cookies and loads the view model's initial URL. The web client shows the loading indicator on
 * page start and hides it on finish. It hands URLs the view model claims to ParseUrl instead of
 * loading them, and turns load, SSL and timeout errors into a blocking error view. Lifecycle
 * overrides pause and resume the WebView, save its state and reset screen orientation.
 */
namespace SolnoLor.Business.Droid.Views
{
    using System;
    using Android.Content;
    using Android.Graphics;
    using Android.OS;
    using Android.Runtime;
    using Android.Webkit;
    using Android.Views;
    using Android.Content.PM;
    using Android.Util;
    using MvvmCross.Droid.Shared.Attributes;
    using Common.ViewModels;
    using Extensions;
    using Android.Net.Http;
    using Android.App;
    using Base;

    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false,
        AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(WebAuthViewModel))]
    [Register("solnolor.business.droid.views.WebAuthView")]
    public class WebAuthView : BusyCapableMvxFragment<WebAuthViewModel>
    {
        private static string TAG = "WebAuthView";

        public override bool ToolbarVisible { get { return true; } }
        public override bool ReplaceFragment { get { return true; } }

        private WebView _webView;
        private BusyCapableWebViewClient _webClient;

        /// <summary>
        /// When set, cookies are cleared again on each resume while the fragment has a parent
        /// activity.
        /// </summary>
        public bool NeedToClearCookieOnResume { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.web_auth_view, null);

            base.OnCreate(savedInstanceState);
            Log.Debug(TAG, "OnCreate");
            var activity = ParentActivity as Activity;
            // Orientation stays locked while the page is shown; OnPause replaces the lock with
            // portrait on phones or sensor-driven rotation on tablets.
            activity.RequestedOrientation = ScreenOrientation.Locked;

            // Without a view model, the layout is returned with no WebView setup or page load.
            if (this.ViewModel != null)
            {
                _webView = view.FindViewById<WebView>(Resource.Id.webview);
                _webView.Settings.JavaScriptEnabled = true;
                var tricker = new TrickJSInterface();
                tricker.MayHideIndicator += Tricker_MayHideIndicator;
                // The page's JavaScript reaches tricker as the global TrickHTML object; its
                // MayHideIndicator event hides the loading indicator.
                _webView.AddJavascriptInterface(tricker, "TrickHTML");

                var wcc = new BaseWebChromeClient(_webView, this.ViewModel);
                // Cookies are cleared before the first load, so sign-in starts with no stored
                // cookies.
                this.CleanCookies();
                wcc.ProgressChanged += Wcc_ProgressChanged;
                this.ViewModel.TimeoutWebAuth += ViewModelOnTimeoutWebAuth;

                _webView.SetWebChromeClient(wcc);
                _webView.Settings.JavaScriptEnabled = true;
                // Настройка Web View
                _webView.Settings.DomStorageEnabled = true;
                _webView.VerticalScrollBarEnabled = true;
                // The web client reports errors and timeouts back through the two events
                // subscribed below, which show blocking error views.
                _webClient = new WebAuthViewWebClient(_webView as WebView, this.ViewModel, this);
                _webClient.ErrorHandle += _webClient_ErrorHandle;
                _webClient.TimeOut += _webClient_TimeOut;
                
                _webView.SetWebViewClient(_webClient);
                // The start page is loaded here on Android, the same way a timeout reloads it.
                ViewModelOnTimeoutWebAuth(this, true);
            }

            return view;
        }

        public override string GetPageTitle()
        {
            return this.ViewModel.PageTitle;
        }

        /// <summary>
        /// Async event handler: on true it awaits the view model's InitialUrl and loads it into the
        /// WebView; on false it does nothing.
        /// </summary>
        private async void ViewModelOnTimeoutWebAuth(object sender, bool b)
        {
            if (b)
            {
                if (this.ViewModel != null)
                {
                    var url = await this.ViewModel.InitialUrl();
                    _webView.LoadUrl(url);
                }
            }
        }

        private void Tricker_MayHideIndicator(object sender, bool e)
        {
            ViewModel.HideIndicator();
        }

        /// <summary>
        /// Shows a blocking timeout error when the web client reports a timeout; it is skipped when
        /// the fragment has no parent activity.
        /// </summary>
        private void _webClient_TimeOut(object sender, EventArgs e)
        {
            if (ParentActivity != null)
            {
                SolnoLor.Entities.Error uiError = new SolnoLor.Entities.Error();
                uiError.Title = "Сетевая ошибка";
                uiError.Message = "Время ожидания ответа истекло.";
                ParentActivity.ShowBlockingView(this, new Common.ViewModels.Entities.DecoratedEntities.CommonErrorDecor(uiError));
            }
        }

        /// <summary>
        /// Same as the timeout handler, but the message is HumanisticClientError's text for the
        /// reported ClientError.
        /// </summary>
        private void _webClient_ErrorHandle(object sender, Android.Webkit.ClientError e)
        {
            if (ParentActivity != null)
            {
                SolnoLor.Entities.Error uiError = new SolnoLor.Entities.Error();
                uiError.Title = "Сетевая ошибка";
                uiError.Message = BusyCapableWebViewClient.HumanisticClientError(e);
                ParentActivity.ShowBlockingView(this, new Common.ViewModels.Entities.DecoratedEntities.CommonErrorDecor(uiError));
            }
        }

        private void Wcc_ProgressChanged(object sender, int e)
        {
        }

        public override void OnStart()
        {
            Log.Debug(TAG, "OnStart");
            base.OnStart();
        }

        private void ScrollWebViewOnTop()
        {
            if(_webView != null)
                _webView.ScrollTo(0,0);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Resumes the WebView paused in OnPause and returns to the top of the page.
            _webView.OnResume();
            ScrollWebViewOnTop();

            if (this.NeedToClearCookieOnResume && ParentActivity != null)
            {
                this.CleanCookies();
            }
        }

        /// <summary>
        /// Removes all WebView cookies and turns off form-data saving.
        /// </summary>
        private void CleanCookies()
        {
            try
            {
                var cm = CookieManager.Instance;

                // Before Lollipop, CookieSyncManager has to be created before CookieManager is
                // used.
                if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
                {
                    CookieSyncManager.CreateInstance(ParentActivity);
                }

                cm.RemoveAllCookie();

                _webView.Settings.SaveFormData = false;
            }
            catch (Exception e)
            {
                // Any failure is only logged at debug level with its stack trace, and the caller
                // carries on.
                Android.Util.Log.Debug(nameof(WebAuthView), e.StackTrace);
            }
        }

        public override void OnPause()
        {
            Log.Debug(TAG, "OnPause");

            _webView.OnPause();
            if (ParentActivity != null)
            {
                (ParentActivity as Activity).RequestedOrientation = ScreenOrientation.Locked;
                // Phones return to portrait and tablets to sensor-driven rotation, replacing the
                // lock set in OnCreateView.
                if (!AppCondition.Instance.IsTablet)
                {
                    (ParentActivity as Activity).RequestedOrientation = ScreenOrientation.Portrait;
                }
                else
                {
                    (ParentActivity as Activity).RequestedOrientation = ScreenOrientation.Sensor;
                }
            }
            base.OnPause();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // WebView history and state go into the fragment's bundle and are restored in
            // OnActivityCreated.
            if (_webView != null)
            {
                _webView.SaveState(outState);
            }
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            if (_webView != null)
            {
                _webView.RestoreState(savedInstanceState);
            }
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // An OK result for ERROR_VIEW_REQUEST_CODE navigates back through GoBackCommand.
            if (requestCode == RequestCodes.ERROR_VIEW_REQUEST_CODE && resultCode == (int)Result.Ok)
            {
                ViewModel.GoBackCommand.Execute(null);
            }
        }
    }

    /// <summary>
    /// Chrome client given the WebView and view model; OnProgressChanged defers to the base
    /// implementation.
    /// </summary>
    public class BaseWebChromeClient : WebChromeClient
    {
        private WebView _webView;
        private WebAuthViewModel _webAuthViewModel;

        public BaseWebChromeClient(WebView webView, WebAuthViewModel webAuthViewModel)
        {
            this._webView = webView;
            this._webAuthViewModel = webAuthViewModel;
        }

        public event EventHandler<int> ProgressChanged;

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);

        }
    }

    /// <summary>
    /// Web client that keeps the parent fragment so that errors can be shown on its activity.
    /// </summary>
    public class WebAuthViewWebClient : BusyCapableWebViewClient
    {
        private WebAuthView _parent;
		private bool _disableTricks = false;

        public WebAuthViewWebClient(WebView _webView, WebAuthViewModel webAuthViewModel, WebAuthView webAuthView) : base(_webView, webAuthViewModel)
        {
            this._parent = webAuthView;
			
        }

		/// <summary>
		/// For URLs the view model claims, it subscribes to ParseComplete before calling ParseUrl,
		/// so a completion raised during the call is still caught. Returning true stops the WebView
		/// from loading the URL; other URLs go to the base client.
		/// </summary>
		public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if ((this._webViewModel as WebAuthViewModel).MustOverrideUrlLoading(url))
            {
                (this._webViewModel as WebAuthViewModel).ParseComplete += ParseComplete;
                (this._webViewModel as WebAuthViewModel).ParseUrl(url);
                return true;
            }

            return base.ShouldOverrideUrlLoading(view, url);
        }

        /// <summary>
        /// Unsubscribes itself, so each intercepted URL's handler runs once, then hides the
        /// indicator.
        /// </summary>
        private void ParseComplete(object sender, bool e)
        {
            (this._webViewModel as WebAuthViewModel).ParseComplete -= ParseComplete;
            this._webViewModel.HideIndicator();
        }

        /// <summary>
        /// Records each started URL as CurrentUrl and shows the loading indicator with the shared
        /// Loading text.
        /// </summary>
        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            this._webViewModel.ShowIndicator(Common.StringResources.Loading);
            (this._webViewModel as WebAuthViewModel).CurrentUrl = url;
            base.OnPageStarted(view, url, favicon);
        }

        /// <summary>
        /// Hides the indicator and scrolls back to the top; the base method is not called.
        /// </summary>
        public override void OnPageFinished(WebView view, string url)
        {
            this._webViewModel.HideIndicator();
            _webView.ScrollTo(0,0);
        }

        /// <summary>
        /// Any load error hides the indicator and shows the blocking network error on the parent
        /// activity, if the fragment still has one.
        /// </summary>
        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
            var ui_error = new SolnoLor.Entities.Error();
            ui_error.Title = "Сетевая ошибка";
            ui_error.Message = "Время ожидания ответа истекло.";
            this._webViewModel.HideIndicator();

            this._parent?.ParentActivity?.ShowBlockingView(this, new Common.ViewModels.Entities.DecoratedEntities.CommonErrorDecor(ui_error));
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            // Cancelling stops the page with the certificate error from loading; the user then
            // sees the same blocking error view.
            handler.Cancel();
            var ui_error = new SolnoLor.Entities.Error();
            ui_error.Title = "Сетевая ошибка";
            ui_error.Message = "Время ожидания ответа истекло.";
            this._webViewModel.HideIndicator();

            this._parent?.ParentActivity?.ShowBlockingView(this, new Common.ViewModels.Entities.DecoratedEntities.CommonErrorDecor(ui_error));
        }

    }
}
