using System;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.ViewModels;
using CheeseBind;
using Android.Webkit;
using System.Collections.Generic;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Business.Droid.Extensions;
using System.ComponentModel;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using Java.Interop;
using Java.Lang;

namespace SolnoLor.Business.Droid.Views.Catalog
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(LifeSituationDetailViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.catalog.LifeSituationDetailView")]
    public class LifeSituationDetailView : BusyCapableMvxFragment<LifeSituationDetailViewModel>
    {
        /// <summary>
        /// Filled by Cheeseknife.Bind in OnCreateView from the inflated layout.
        /// </summary>
        [BindView(Resource.Id.webview)]
        WebView _webView;

        bool _AnotherActivityRunnin;
        /// <summary>
        /// The orientation the activity requested before this fragment locked it; OnDestroyView
        /// puts it back.
        /// </summary>
        Android.Content.PM.ScreenOrientation _previousOrientation;
        public override bool ReplaceFragment => true;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Saved before locking so OnDestroyView can give the activity back the orientation it
            // had; the page keeps one orientation for as long as this view exists.
            _previousOrientation = ParentActivity.RequestedOrientation;
            ParentActivity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Locked;
            _pageTitleCapitalizeFirst = false;
            // The base view is discarded in favour of the bound layout inflated next.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.fragment_life_situation_detail, null);
            // Must follow inflation, because it resolves the BindView fields such as _webView
            // against this view.
            Cheeseknife.Bind(this, view);

            try
            {
                // Compatibility mode lets an HTTPS page load some HTTP subresources, as WebView
                // defines for that mode; JavaScript is needed by the page and by the bridge below.
                _webView.Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
                _webView.Settings.JavaScriptEnabled = true;

                // Stays hidden until the view model sets WebViewVisible, which the property
                // handler applies.
                _webView.SetBooleanVisibility(false);

                var handler = new SituationEventHandler { ViewModel = ViewModel };
                // Page scripts reach the handler's exported methods through a global object named
                // Android, for example Android.notify(value).
                _webView.AddJavascriptInterface(handler, "Android");

                // The client reports page start, finish and error through these events, which
                // drive ParseUrl, the title and the busy indicator.
                var situationWebClient = new SituationWebClient(_webView, ViewModel);
                situationWebClient.PageStarted += BrowserNavigating;
                situationWebClient.PageFinished += BrowserNavigated;
                situationWebClient.PageError += BrowserNavigationFailed;

                if (ViewModel != null)
                {
                    // Removing before adding keeps exactly one subscription when a cached fragment
                    // recreates its view for the same view model.
                    ViewModel.PropertyChanged -= WebFormServiceVM_PropertyChanged;
                    ViewModel.PropertyChanged += WebFormServiceVM_PropertyChanged;
                }


				_webView.SetWebViewClient(situationWebClient);
                _webView.SetWebChromeClient(new SituationWebChromeClient
                {
                    OnTitleReceived = (string s) =>
                    {
                        if (ViewModel != null)
                        {
                            // A blank page must not overwrite the title; this return also skips
                            // PrepareTitle.
                            if (s == "about:blank")
                            {
                                return;
                            }
                            ViewModel.PageTitle = s;
                        }

                        PrepareTitle();
                    },
                });

                // Runs after both clients are attached, so the first load already reports its
                // events.
                LoadData();
            }
            catch(System.Exception ex)
            {
                // A setup failure is only logged; the inflated view is still returned, possibly
                // with a web view that was not fully set up.
                Android.Util.Log.Debug("SituationView", ex.Message);
                Android.Util.Log.Debug("SituationView", ex.StackTrace);
            }
			return view;
        }

        /// <summary>
        /// Applies view-model changes to the web view: a new Url is loaded, a new PageTitle
        /// refreshes the title and WebViewVisible toggles visibility. Exceptions are caught and
        /// dropped, so a failure here never reaches the code that raised the change.
        /// </summary>
        private void WebFormServiceVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                switch (e.PropertyName)
                {
                    case nameof(ViewModel.Url):
                        {
                            if (e.PropertyName != nameof(ViewModel.Url) || _webView == null)
                                break;

                            // Loads on every Url change, without the same-URL check that LoadData
                            // makes.
                            _webView.LoadUrl(ViewModel.Url);
                        }
                        break;
                    case nameof(ViewModel.PageTitle):
                        {
                            PrepareTitle();
                        }
                        break;

                    case nameof(ViewModel.WebViewVisible):
                        {
                            _webView.SetBooleanVisibility(ViewModel.WebViewVisible);
                        }
                        break;

                }
            }
            catch(System.Exception)
            {
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Forwards the fragment lifecycle so the web view pauses and resumes together with it.
            _webView.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();
            _webView.OnPause();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // The activity can already be gone here, and then nothing is restored.
            if (ParentActivity != null)
                ParentActivity.RequestedOrientation = _previousOrientation;
        }


        /// <summary>
        /// Cookies are set first so that the request carries them. An empty Url loads nothing and
        /// waits for the property handler. The load is posted to the UI thread and is skipped when
        /// the web view already shows that URL; for example, a cached fragment that returns to the
        /// same page does not reload it.
        /// </summary>
        private void LoadData()
        {
            SetCookies();
            if (!string.IsNullOrEmpty(ViewModel.Url))
            {
                Activity?.RunOnUiThread(() =>
                {
                    if (_webView.Url != ViewModel?.Url)
                    {
                        _webView?.LoadUrl(ViewModel.Url);
                    }
                });
            }
        }

        /// <summary>
        /// A page error only ends the busy indicator; the title and URL state stay as they were.
        /// </summary>
        private void BrowserNavigationFailed(string obj)
        {
            if (ViewModel != null)
            {
                ViewModel.HideIndicator();
            }
        }

        /// <summary>
        /// Runs on PageFinished: it ends the indicator and copies the page title into the view
        /// model, except for about:blank.
        /// </summary>
        void BrowserNavigated(string obj)
        {
            Android.Util.Log.Debug("SituationView", "WebView Navigated");
            if (ViewModel != null)
            {
                ViewModel.HideIndicator();

                if (_webView.Title == "about:blank")
                {
                    return;
                }
				ViewModel.PageTitle = _webView.Title;
            }
            
        }


        /// <summary>
        /// Runs on PageStarted with the URL being loaded.
        /// </summary>
        void BrowserNavigating(string url)
        {
            Android.Util.Log.Debug("SituationView", "WebView Navigating");
            if (ViewModel != null)
            {
                if (url.StartsWith("intent://") || url.StartsWith("redirect"))
                {
                    try
                    {
                        var context = _webView.Context;
                        var intent = Android.Content.Intent.ParseUri(url, Android.Content.IntentUriType.Scheme);
                        if (intent != null)
                        {
                            _webView.StopLoading();

                            // The browsable category together with the cleared component and
                            // selector limits the match to activities that accept links from a
                            // browser, instead of whatever component the URI names.
                            intent.AddCategory(Android.Content.Intent.CategoryBrowsable);
                            intent.SetComponent(null);
                            intent.SetSelector(null);

                            var packageManager = Android.App.Application.Context.PackageManager;
                            var info = packageManager.ResolveActivity(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
                            
                            // When a matching activity exists it is started in a new task;
                            // otherwise the browser_fallback_url extra, if present, is opened with
                            // a view action.
                            if (info != null)
                            {
                                intent.SetFlags(Android.Content.ActivityFlags.NewTask);
                                context.StartActivity(intent);
                            }
                            else
                            {
                                var fallbackUrl = intent.GetStringExtra("browser_fallback_url");
                                if (!string.IsNullOrEmpty(fallbackUrl))
                                {
                                    var secondaryIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(fallbackUrl));
                                    context.StartActivity(secondaryIntent);
                                }
                            }
                        }
                    }
                    catch (Java.Net.URISyntaxException e)
                    {
                        Android.Util.Log.Debug($"{e}", "Can't resolve intent://");
                    }
                }


                // The listed marker string and about:blank are never passed to ParseUrl.
                if (url.Contains("tut-nichego-net") || url.Contains("about:blank"))
                {
                    return;
                }

                ViewModel.ParseUrl(url);
			}

		}

        /// <summary>
        /// Clears every cookie and then sets each entry of ViewModel.Cookies, so the web view holds
        /// only the view model's cookies. Before API 21, CookieSyncManager needs an instance before
        /// cookies are used, hence the version check.
        /// </summary>
        private void SetCookies()
        {
            var manager = CookieManager.Instance;
            manager.SetAcceptCookie(true);

            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
            {
                CookieSyncManager.CreateInstance(ParentActivity);
            }

            manager.RemoveAllCookie();

			foreach (KeyValuePair<string, string> entry in ViewModel.Cookies)
			{
                // A leading-dot domain shares the cookies with every subdomain of pririvan.ru.
                manager.SetCookie($".pririvan.ru", $"{entry.Key}={entry.Value}");
			}
        }
    }

	/// <summary>
	/// The bridge object exposed to page JavaScript: Export gives Java the method names and
	/// JavascriptInterface lets the web view call them. Android runs these calls on a background
	/// thread, not the UI thread.
	/// </summary>
	[Register("SolnoLor.Business.Droid.Views.Catalog.SituationEventHandler")]
	public class SituationEventHandler : Java.Lang.Object
	{
        public LifeSituationDetailViewModel ViewModel { get; set; }
        [Export("notify")]
        [JavascriptInterface]
        public void Notify(string value)
		{
			// A null value or a missing view model drops the call; otherwise the string goes to
			// ExecuteNotificationAction.
			if (value != null && ViewModel != null)
			{
                ViewModel.ExecuteNotificationAction(value.ToString());
			}
		}

        /// <summary>
        /// Exposed to scripts as fileUpload, but it only writes a log line.
        /// </summary>
        [Export("fileUpload")]
        [JavascriptInterface]
        public void fileUpload(string value)
        {
            Android.Util.Log.Debug("WebFormServiceHandler", "handler");
        }
	}

    /// <summary>
    /// Passes each title the web view reports on to the OnTitleReceived callback, after the base
    /// handling.
    /// </summary>
    class SituationWebChromeClient : WebChromeClient
    {
        public Action<string> OnTitleReceived { get; set; }

        public override void OnReceivedTitle(WebView view, string title)
        {
            base.OnReceivedTitle(view, title);
            OnTitleReceived?.Invoke(title);
        }
    }

    /// <summary>
    /// Decides for each navigation whether the web view loads the URL itself; returning true keeps
    /// the web view from loading it.
    /// </summary>
    class SituationWebClient : BusyCapableWebViewClient
    {
		/// <summary>
		/// The base client stores the view model as _webViewModel; this cast returns it as the
		/// detail view model, or null if it has another type.
		/// </summary>
		private LifeSituationDetailViewModel SituationViewModel => _webViewModel as LifeSituationDetailViewModel;

		public SituationWebClient(WebView webView, LifeSituationDetailViewModel situationViewModel) : base(webView, situationViewModel) { }

#pragma warning disable 618
        /// <summary>
        /// Older Android versions call this string overload and newer ones call the request
        /// overload; both share ShouldOverride.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
#pragma warning restore 618
        {
            return ShouldOverride(view, url);
        }

		public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
		{
            return ShouldOverride(view, request.Url.ToString());
		}

		private bool ShouldOverride(WebView view, string url)
		{
			if (url.StartsWith("intent://") || url.StartsWith("redirect"))
			{
				try
				{
					var context = view.Context;
					var intent = Android.Content.Intent.ParseUri(url, Android.Content.IntentUriType.Scheme);
					if (intent != null)
					{
						view.StopLoading();

						intent.AddCategory(Android.Content.Intent.CategoryBrowsable);
						intent.SetComponent(null);
						intent.SetSelector(null);

						var packageManager = Android.App.Application.Context.PackageManager;
						var info = packageManager.ResolveActivity(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);

						if (info != null)
						{
							intent.SetFlags(Android.Content.ActivityFlags.NewTask);
							context.StartActivity(intent);
						}
						else
						{
							var fallbackUrl = intent.GetStringExtra("browser_fallback_url");
							if (!string.IsNullOrEmpty(fallbackUrl))
							{
								var secondaryIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(fallbackUrl));
								context.StartActivity(secondaryIntent);
							}
						}
						// Once an intent is parsed, the web view never loads the URL, whether or
						// not an app or a fallback page was launched.
						return true;
					}
				}
				catch (Java.Net.URISyntaxException e)
				{
					Android.Util.Log.Debug($"{e}", "Can't resolve intent://");
				}
			}
			
			// Marker and blank URLs load in the web view without asking the view model.
			if (url.Contains("tut-nichego-net") || url.Contains("about:blank"))
			{
				return false;
			}

			// ParseUrl returns false when the view model hands the URL on; the web view then loads
			// only URLs that it allows.
			return !SituationViewModel.ParseUrl(url);
		}
    }
}
