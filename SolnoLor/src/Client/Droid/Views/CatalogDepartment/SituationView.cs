using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using CheeseBind;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using Uri = Android.Net.Uri;
using View = Android.Views.View;

namespace SolnoLor.Client.Droid.Views.CatalogDepartment
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(Common.ViewModels.Catalog.SituationViewModel))]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(Common.ViewModels.Catalog.SituationViewModel))]
    [global::Android.Runtime.Register("solnolor.client.droid.views.SituationView")]
    public class SituationView : BusyCapableMvxFragment<SituationViewModel>
    {
        [BindView(Resource.Id.webView)]
        private WebView _webView;

        /// <summary>
        /// Orientation in force before this fragment locked it; OnDestroyView puts it back.
        /// </summary>
        private ScreenOrientation _prevOrientation;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _prevOrientation = ParentActivity.RequestedOrientation;
            // Stays locked for the life of the view, paired with the restore in OnDestroyView.
            ParentActivity.RequestedOrientation = ScreenOrientation.Locked;
            _pageTitleCapitalizeFirst = false;
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = this.BindingInflate(Resource.Layout.situation_layout, null);
            // Fills _webView from its BindView attribute; the try block below depends on this
            // having run first.
            Cheeseknife.Bind(this, view);
            
            try
            {
                _webView.Settings.JavaScriptEnabled = true;
                Utils.SetBooleanVisibility(_webView, true);

                var eventHandler = new SituationEventHandler() { ViewModel = ViewModel };

                // Page scripts reach the handler as a global object named Android and call its
                // exported methods notify and fileUpload.
                _webView.AddJavascriptInterface(eventHandler, "Android");
                var webClient = new SituationWebClient(_webView, ViewModel);
                webClient.PageStarted += BrowserNavigating;
                webClient.PageFinished += BrowserNavigated;
                webClient.PageError += BrowserNavigationFailed;
                _webView.SetWebViewClient(webClient);
                // Page titles flow into the view model; the PageTitle change then reaches
                // PrepareTitle through the property handler.
                _webView.SetWebChromeClient(new SituationWebChromeClient() { OnTitleReceived = s => { if (ViewModel != null) { ViewModel.PageTitle = s; } } });
                LoadData();
            }
            catch (System.Exception ex)
            {
                // A setup failure is only logged, and the view is still returned without a loaded
                // page.
                Android.Util.Log.Debug(nameof(SituationView), ex.Message);
                Android.Util.Log.Debug(nameof(SituationView), ex.StackTrace);
            }

            return view;
        }
        private void WebFormServiceVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any exception raised in this handler is ignored, leaving the page as it was.
            try
            {
                // Looked up on each change, so the handler uses the progress view of the current
                // layout.
                var progress = View.FindViewById<View>(Resource.Id.cached_loading_progress);
                switch (e.PropertyName)
                {
                    case nameof(ViewModel.Url):
                        // A new Url is loaded straight away and the progress view is then hidden.
                        _webView?.LoadUrl(ViewModel.Url);
                        Utils.SetBooleanVisibility(progress, false);
                        break;
                    case nameof(ViewModel.PageTitle):
                        PrepareTitle();
                        break;
                    case nameof(ViewModel.WebViewVisible):
                        Utils.SetBooleanVisibility(_webView, ViewModel.WebViewVisible);
                        break;
                }
            }
            catch (Exception ) { }
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Paired with the removal in OnDestroy.
            ViewModel.PropertyChanged += WebFormServiceVM_PropertyChanged;
            // Lets the view model reload the page, with freshly set cookies, for example when a
            // region is chosen.
            ViewModel.RegionSelected = LoadData;
        }

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= WebFormServiceVM_PropertyChanged;
            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            // Restores the orientation saved in OnCreateView.
            ParentActivity.RequestedOrientation = _prevOrientation;
            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Forwards the fragment's lifecycle, so the WebView resumes and pauses together with
            // the fragment.
            _webView.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();
            _webView.OnPause();
        }

        private void LoadData()
        {
            // Cookies are reset before every load, so each load carries exactly the view model's
            // current cookie set.
            SetCookies();

            if (!string.IsNullOrEmpty(ViewModel.Url))
            {
                // LoadData is called through RegionSelected as well as from OnCreateView, so the
                // load is posted to the UI thread.
                Activity?.RunOnUiThread(() =>
                {
                    // Skips the load when the WebView already shows this URL, so a repeated call
                    // does not reload the page.
                    if (_webView.Url != ViewModel?.Url)
                    {
                        _webView?.LoadUrl(ViewModel.Url);
                    }
                });
            }
        }

        private void BrowserNavigationFailed(string obj)
        {
            if (ViewModel != null)
            {
                // Hides the busy indicator after a failed load; BrowserNavigated does the same
                // after a successful one.
                ViewModel.HideIndicator();
            }
        }

        private void BrowserNavigated(string obj)
        {
            Android.Util.Log.Debug(nameof(SituationView), "WebView Navigated");
            
            if (ViewModel != null)
            {
                ViewModel.HideIndicator();
                // Takes the title of the finished page; the chrome client may already have set it
                // earlier.
                ViewModel.PageTitle = _webView.Title;
            }
        }

        private void BrowserNavigating(string url)
        {
            Android.Util.Log.Debug(nameof(SituationView), "WebView Navigating");

            if (ViewModel != null)
            {
                if (url.StartsWith("intent://") || url.StartsWith("redirect"))
                {
                    try
                    {
                        Context context = _webView.Context;
                        // The scheme form of the URI becomes an Intent; a malformed one throws
                        // URISyntaxException, which is only logged.
                        Intent intent = Intent.ParseUri(url, IntentUriType.Scheme);
                        if (intent != null)
                        {
                            intent.AddCategory(Intent.CategoryBrowsable);
                            // Adding the browsable category and clearing component and selector
                            // limit the intent to activities that accept browsable links, rather
                            // than a component named in the URL.
                            intent.SetComponent(null);
                            intent.Selector = null;
                            _webView.StopLoading();
                            // MatchDefaultOnly counts only activities that take the default
                            // category, which StartActivity requires.
                            if (global::Android.App.Application.Context.PackageManager.ResolveActivity(intent, PackageInfoFlags.MatchDefaultOnly) != null)
                            {
                                intent.SetFlags(ActivityFlags.NewTask);
                                context.StartActivity(intent);
                            }
                            else
                            {
                                // No app can take the intent, so its browser_fallback_url extra,
                                // if set, is opened with a view intent; otherwise nothing is
                                // launched.
                                String fallbackUrl = intent.GetStringExtra("browser_fallback_url");
                                if (!string.IsNullOrEmpty(fallbackUrl))
                                {
                                    Intent browserIntent = new Intent(Intent.ActionView, Uri.Parse(fallbackUrl));
                                    context.StartActivity(browserIntent);
                                }
                            }
                        }
                    }
                    catch (Java.Net.URISyntaxException e)
                    {
                        Android.Util.Log.Debug(e.ToString(), "Can't resolve intent://");
                    }
                }
                // URLs containing either marker string are left alone and never reach ParseUrl.
                if (url.Contains("tut-nichego-net") || url.Contains("about:blank"))
                    return;

                ViewModel.ParseUrl(url);
            }
        }

        private void SetCookies()
        {
            CookieManager cookieManager = CookieManager.Instance;
            cookieManager.SetAcceptCookie(true);
            // Below API 21 a CookieSyncManager instance has to exist before the cookie store is
            // used.
            if ((int) Build.VERSION.SdkInt < 21)
            {
                CookieSyncManager.CreateInstance(ParentActivity);
            }
            // Cookies are dropped first, so none from a previous load survive.
            cookieManager.RemoveAllCookie();
            foreach (KeyValuePair<string, string> item in ViewModel.Cookies)
            {
                // Each pair is written as key=value for one fixed domain; Key "sid" with Value
                // "42" gives "sid=42".
                cookieManager.SetCookie(".pririvan.ru",
                    item.Key + "=" + item.Value);
            }
        }
    }

    /// <summary>
    /// Passes each page title the WebView reports to the OnTitleReceived callback, if one is set.
    /// </summary>
    internal class SituationWebChromeClient : WebChromeClient
    {
        public Action<string> OnTitleReceived { set; get; }

        public override void OnReceivedTitle(WebView view, string title)
        {
            base.OnReceivedTitle(view, title);
            OnTitleReceived?.Invoke(title);
        }
    }

    internal class SituationWebClient : BusyCapableWebViewClient
    {
        /// <summary>
        /// Casts the base class's _webViewModel to SituationViewModel so ParseUrl can be called.
        /// </summary>
        SituationViewModel SituationViewModel => _webViewModel as SituationViewModel;

        public SituationWebClient(WebView webView, SituationViewModel situationViewModel) : base(webView, situationViewModel) { }

        /// <summary>
        /// Both overloads, the request-based callback and the older string-based one, go through
        /// ShouldOverride.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return ShouldOverride(view, request.Url.ToString());
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return ShouldOverride(view, url);
        }

        private bool ShouldOverride(WebView view, string url)
        {
            if (url.StartsWith("intent://") || url.StartsWith("redirect"))
            {
                try
                {
                    Context context = view.Context;
                    Intent intent = Intent.ParseUri(url, IntentUriType.Scheme);
                    if (intent != null)
                    {
                        intent.AddCategory(Intent.CategoryBrowsable);
                        intent.SetComponent(null);
                        intent.Selector = null;
                        view.StopLoading();
                        if (global::Android.App.Application.Context.PackageManager.ResolveActivity(intent, PackageInfoFlags.MatchDefaultOnly) != null)
                        {
                            intent.SetFlags(ActivityFlags.NewTask);
                            context.StartActivity(intent);
                        }
                        else
                        {
                            String fallbackUrl = intent.GetStringExtra("browser_fallback_url");
                            if (!string.IsNullOrEmpty(fallbackUrl))
                            {
                                Intent browserIntent = new Intent(Intent.ActionView, Uri.Parse(fallbackUrl));
                                context.StartActivity(browserIntent);
                            }
                        }
                        // Reached only when the intent parsed, so the link is consumed even if
                        // neither an app nor a fallback URL handled it.
                        return true;
                    }
                }
                catch (Java.Net.URISyntaxException e)
                {
                    Android.Util.Log.Debug(e.ToString(), "Can't resolve intent://");
                }
            }

            if (url.Contains("tut-nichego-net") || url.Contains("about:blank"))
                return false;

            return !SituationViewModel.ParseUrl(url);
        }
    }

    /// <summary>
    /// Registered under a fixed Java name so the object can be passed to AddJavascriptInterface.
    /// </summary>
    [global::Android.Runtime.Register("SolnoLor.Client.Droid.Views.SituationEventHandler")]
    public class SituationEventHandler : Java.Lang.Object
    {
        public SituationViewModel ViewModel { get; set; }

        /// <summary>
        /// Export creates the Java method named notify, and JavascriptInterface makes it callable
        /// from page scripts.
        /// </summary>
        [Java.Interop.Export("notify")]
        [JavascriptInterface]
        public void Notify(string value)
        {
            // A null value or a missing view model is ignored; otherwise the string goes to
            // ExecuteNotificationAction.
            if (value != null && ViewModel != null)
            {
                ViewModel.ExecuteNotificationAction(value.ToString());
            }
        }
        [Java.Interop.Export("fileUpload")]
        [JavascriptInterface]
        public void fileUpload(string value)
        {
            // Only logs the call; nothing is uploaded here.
            Android.Util.Log.Debug("WebFormServiceHandler", "handler");
        }
    }
}
