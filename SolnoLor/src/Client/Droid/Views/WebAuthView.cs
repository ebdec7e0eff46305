/*
 * Hosts a login page in a WebView inside the unauthorized host. When the view is created, it
 * clears cookies, enables JavaScript and DOM storage, attaches a JavaScript bridge and a
 * WebAuthViewWebClient, and loads the view model's initial URL. Network errors, timeouts and SSL
 * failures reported by the client become a blocking error view on the parent activity. A timeout
 * signalled by the view model reloads the initial URL. Orientation is locked while the page is
 * shown and set to portrait on phones or sensor-driven on tablets when the fragment pauses.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities;
using Android.Content.PM;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(WebAuthViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.WebAuthView")]
    public class WebAuthView : BusyCapableMvxFragment<WebAuthViewModel>
    {
        [BindView(Resource.Id.auth_web_view)]
        private WebView AuthWebView { get; set; }

        private WebAuthViewWebClient _webClient;
        private static string TAG = "WebAuthView";

        /// <summary>
        /// The toolbar is shown only when the view model is redirecting to recovery.
        /// </summary>
        public override bool ToolbarVisible => ViewModel.RedirectToRecovery;
        public override bool ReplaceFragment => true;

        /// <summary>
        /// Set by other code. When true and an activity is attached, each resume clears the cookies
        /// again.
        /// </summary>
        public bool NeedToClearCookieOnResume { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.fragment_auth_web, null);
            Cheeseknife.Bind(this, view);

            Log.Debug(TAG, "OnCreate");
            // Orientation stays locked while the login page is on screen. OnPause then sets it
            // according to device type.
            ParentActivity.RequestedOrientation = ScreenOrientation.Locked;

            InitAuthWebView();

            return view;
        }

        /// <summary>
        /// async void, so OnCreateView returns before the initial URL is loaded. If the view model
        /// is not set yet, the WebView is left unconfigured.
        /// </summary>
        private async void InitAuthWebView()
        {
            if (ViewModel != null)
            {
                AuthWebView.Settings.JavaScriptEnabled = true;
                var tricker = new TrickJSInterface();
                tricker.MayHideIndicator += Tricker_MayHideIndicator;
                // The page's script can reach the bridge under the name "TrickHTML". Its
                // MayHideIndicator event hides the view model's busy indicator.
                AuthWebView.AddJavascriptInterface(tricker, "TrickHTML");

                // Cookies are cleared before the first load, so the login does not start from an
                // earlier session.
                CleanCookies();

                ViewModel.TimeoutWebAuth += ViewModelOnTimeoutWebAuth;

                AuthWebView.Settings.JavaScriptEnabled = true;
                AuthWebView.Settings.DomStorageEnabled = true;
                AuthWebView.VerticalScrollBarEnabled = true;
                _webClient = new WebAuthViewWebClient(AuthWebView, ViewModel, this);
                _webClient.ErrorHandle += _webClient_ErrorHandle;
                _webClient.TimeOut += _webClient_TimeOut;
                AuthWebView.SetWebViewClient(_webClient);
                // The initial URL comes from the view model asynchronously. It is loaded only
                // after the web client is attached, so the client sees the first page load.
                AuthWebView.LoadUrl(await ViewModel.InitialUrl());
            }
        }

        private async void ViewModelOnTimeoutWebAuth(object sender, bool b)
        {
            // Only a true flag reloads. A false value does nothing.
            if (b && ViewModel != null)
            {
                var initialUrl = await ViewModel.InitialUrl();
                AuthWebView.LoadUrl(initialUrl);
            }
        }

        private void Tricker_MayHideIndicator(object sender, bool e)
        {
            ViewModel.HideIndicator();
        }

        private void _webClient_TimeOut(object sender, EventArgs e)
        {
            if (ParentActivity == null) return;
            var err = new Entities.Error
            {
                Title = "Сетевая ошибка",
                Message = "Время ожидания ответа истекло."
            };
            ParentActivity.ShowBlockingView(this, new CommonErrorDecor(err));
        }

        private void _webClient_ErrorHandle(object sender, ClientError e)
        {
            var err = new Entities.Error();
            // err is created before this check but only used after it. Without an activity no
            // error is shown.
            if (ParentActivity == null) return;
            err.Title = "Сетевая ошибка";
            // The message text is built from the client error by the base client's helper. The
            // title stays fixed.
            err.Message = BusyCapableWebViewClient.HumanisticClientError(e);
            ParentActivity.ShowBlockingView(this, new CommonErrorDecor(err));
        }

        public override void OnStart()
        {
            Log.Debug(TAG, "OnStart");
            base.OnStart();
        }

        private void ScrollWebViewOnTop()
        {
            AuthWebView?.ScrollTo(0, 0);
        }

        public override void OnResume()
        {
            base.OnResume();
            AuthWebView.OnResume();
            ScrollWebViewOnTop();
            if (NeedToClearCookieOnResume && ParentActivity != null)
            {
                CleanCookies();
            }
            ViewModel.HideIndicator();
        }

        private void CleanCookies()
        {
            try
            {
                // A failure from the cookie manager or the WebView settings is only logged at
                // debug level.
                Android.Webkit.CookieManager.Instance.RemoveAllCookie();
                AuthWebView.Settings.SaveFormData = false;
            }
            catch (Exception ex)
            {
                Log.Debug("WebAuthView", ex.StackTrace);
            }
        }

        public override void OnPause()
        {
            Log.Debug(TAG, "OnPause");
            AuthWebView.OnPause();
            if (ParentActivity != null)
            {
                // The orientation is locked first and then set to portrait on phones or
                // sensor-driven on tablets, as the fragment leaves the screen.
                ParentActivity.RequestedOrientation = ScreenOrientation.Locked;
                if (!AppCondition.Instance.IsTablet)
                {
                    ParentActivity.RequestedOrientation = ScreenOrientation.Portrait;
                }
                else
                {
                    ParentActivity.RequestedOrientation = ScreenOrientation.Sensor;
                }
            }
            base.OnPause();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The WebView's history and state are saved in the fragment's bundle and restored from
            // it in OnActivityCreated.
            AuthWebView?.SaveState(outState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            AuthWebView?.RestoreState(savedInstanceState);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // When the error view returns with OK, the view model navigates back.
            if (requestCode == RequestCodes.ERROR_VIEW_REQUEST_CODE && resultCode == (int)Android.App.Result.Ok)
            {
                ViewModel.GoBackCommand.Execute();
            }
        }
    }
}
