/*
 * Shows a portal situation page in a web view and reacts to what that page reports back. Init
 * stores the situation path, JSON query parameters and title. Activated later builds Url from
 * them, but only while Url is empty. ParseUrl is called for each page navigation. It rewrites
 * portal situation links to their mobile form and records the previous Url in NavHistory, or hands
 * any other link to the deeplink service. ExecuteNotificationAction decodes JSON events from the
 * page and opens orders, the browser, other screens or region selection. DoGoBackCommand unwinds
 * NavHistory before leaving the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Forms.WebForm;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using Newtonsoft.Json;
namespace SolnoLor.Common.Business.ViewModels.Catalog
{
	public class LifeSituationDetailViewModel : BusyCapableViewModel
	{
		#region Fields
		private readonly ICommonObjectsService _commonObjectsService;
		private MvxSubscriptionToken _regionSelectedSubscriptionToken;
		private string _formQueryParamsStr;
		private string _fallbackUrl;
		private string _url;
		public Action<RegionSelectedMessage> RegionSelected;
		public Action RegionSelecting;
		private string _situationPath;
		private IDeeplinkNavigationService _deeplinkService;
		private bool _webViewVisible;
		/// <summary>
		/// Last URL handled by ParseUrl, so a repeated call with the same URL returns early; it is
		/// cleared in Activated and in ExecuteNotificationAction so the same link can be followed
		/// again.
		/// </summary>
		private string _lastNavigatedUrl;

		/// <summary>
		/// Holds Urls replaced by in-page situation navigation: ParseUrl pushes the current Url
		/// before changing it, and DoGoBackCommand pops it.
		/// </summary>
		public Stack<string> NavHistory { get; } = new Stack<string>();
		#endregion
		#region Constructor
		public LifeSituationDetailViewModel(ICommonObjectsService commonObjectsService, IDeeplinkNavigationService deeplinkService)
		{
			_deeplinkService = deeplinkService;
			_commonObjectsService = commonObjectsService;
		}
		#endregion 
		#region PublicMethods
		public string Url
		{
			get { return _url; }
			set
			{
				_url = value;
				RaisePropertyChanged(() => Url);
			}
		}
		/// <summary>
		/// Built anew on every read from the current session and region settings, so values reflect
		/// the state at read time; mobVersion has the form "{OsName}_{assembly version}".
		/// </summary>
		public Dictionary<string, string> Cookies
		{
			get
			{
				var cookies = new Dictionary<string, string>();
				cookies.Add("sp_session", Session.Instance.SessionId);
				cookies.Add("JSESSIONID", Session.Instance.JSessionId);
				cookies.Add("userSelectedRegion", Settings.RegionEntry.Code);
				cookies.Add("acc_t", Session.Instance.AccessToken);
				cookies.Add("mobVersion", $"{Mvx.Resolve<ITargetPlatform>().OsName}_{GetType().GetTypeInfo().Assembly.GetName().Version}");
				return cookies;
			}
		}
		public string CookieString
		{
			get
			{
				// Each pair becomes "key=value;" and pairs are joined by single spaces, e.g.
				// "sp_session=a; JSESSIONID=b;" with the final pair also ending in ";".
				return string.Join(" ", Cookies.Select(x => $"{x.Key}={x.Value};"));
			}
		}
		public bool WebViewVisible
		{
			get { return _webViewVisible; }
			set
			{
				_webViewVisible = value;
				RaisePropertyChanged(() => WebViewVisible);
			}
		}
		/// <summary>
		/// Only stores the arguments; the URL itself is built in Activated.
		/// </summary>
		public void Init(string fallbackUrl, string formQueryParams, string situationPath, string situationTitle)
		{
			_situationPath = situationPath;
			_formQueryParamsStr = formQueryParams;
			_fallbackUrl = fallbackUrl;
			PageTitle = situationTitle;
		}
		public override void Activated()
		{
			base.Activated();
			_lastNavigatedUrl = string.Empty;
			try
			{
				// Url is built once per instance, so coming back from another screen keeps the
				// current page; if ShowOrder cleared it on iOS or WP, the start URL is rebuilt
				// here.
				if (!Url.HasValue())
				{
					GetStartingUrl();
					// The parameters are a JSON object of string pairs; each pair is appended to
					// the start URL by HttpHelper.AttachParameters.
					if (_formQueryParamsStr != null && _formQueryParamsStr.HasValue())
					{
						var queryParams = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<Dictionary<string, string>>(_formQueryParamsStr);
						_url = HttpHelper.AttachParameters(_url, queryParams);
					}
					// _url is set directly above, so the view gets a single change notification
					// after the parameters are attached.
					RaisePropertyChanged(() => Url);
				}
			}
			catch (Exception exception)
			{
				// A failure such as malformed parameter JSON is only traced; the view is not
				// notified of any partly built _url.
				Mvx.Trace(exception.Message + exception.StackTrace);
			}
		}
		private void GetStartingUrl()
		{
			// With a base B ending in "/" and path "situation/x", this gives
			// "Bmobile/situation/x".
			_url = string.Format("{0}mobile/{1}", RequestUrls.BetaPortalUrl, _situationPath);//mobile: we need mobile version of landings)
		}
		public override void ViewUnloaded()
		{
			base.ViewUnloaded();

			if (_regionSelectedSubscriptionToken != null)
			{
				Mvx.Resolve<IMvxMessenger>().Unsubscribe<RegionSelectedMessage>(_regionSelectedSubscriptionToken);
			}
		}
		protected override void DoGoBackCommand()
		{
			// Back walks the in-page history first and leaves the screen only when it is empty.
			if (NavHistory.Any())
			{
				Url = NavHistory.Pop();
			}
			else
			{
				base.DoGoBackCommand();
			}
		}
		/// <summary>
		/// parameters is URL-encoded JSON for a Notification; it is decoded, deserialized and
		/// dispatched on EventType.
		/// </summary>
		public void ExecuteNotificationAction(string parameters)
		{
			_lastNavigatedUrl = string.Empty;
			try
			{
				var action = JsonConvert.DeserializeObject<Notification>(HttpHelper.UrlDecode(parameters));
				if (action != null)
				{
					switch (action.EventType)
					{
						case "submitForm":
							// ожидаем orderId
							if (action.EventParameters.ContainsKey("orderId"))
								ShowOrder(action.EventParameters["orderId"]);
							break;
						case "open_browser":
							if (action.EventParameters.ContainsKey("url"))
							{
								var openInBrowser = false;
								if (action.BoolParameters != null && action.BoolParameters.ContainsKey("withAuth"))
									openInBrowser = action.BoolParameters["withAuth"];
								// Auth parameters are added only when withAuth is true and the
								// link's host is the portal host, so portal credentials are not
								// appended to other hosts.
								var url = openInBrowser && IsPortalUrl(action.EventParameters["url"]) ? Settings.GetAuthStringParams(action.EventParameters["url"]) : action.EventParameters["url"];
								Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
							}
							break;
						case "open_screen":
							if (action.EventParameters.ContainsKey("screen"))
							{
								var screenName = action.EventParameters["screen"];
								var parameters2 = new Dictionary<string, string>();
								// параметры передадим на экран
								parameters2 =
									action.EventParameters.Where(x => x.Key != "screen").ToDictionary(x => x.Key, y => y.Value);
								var lookup = Mvx.Resolve<IMvxViewModelByNameLookup>();
								Type viewModelByName;
								// The screen name plus "ViewModel" must resolve to a view model
								// type; unknown names are ignored.
								if (lookup.TryLookupByName(screenName + "ViewModel", out viewModelByName))
									ShowViewModel(viewModelByName, parameters2);
							}
							break;
						case "regionSelect":
							var handlerForRegionChanged = RegionSelecting;

							handlerForRegionChanged?.Invoke();

							DoRegionSelect();
							break;
						case "exit":
							Close(this);
							break;
						default:
							// "href" takes precedence over "url" when both are present.
							if (action.EventParameters.ContainsKey("href"))
							{
								var href = action.EventParameters["href"];
								ParseUrl(href);
							}
							else if (action.EventParameters.ContainsKey("url"))
							{
								var href = action.EventParameters["url"];
								ParseUrl(href);
							}
							break;
					}
				}
			}
			catch (Exception exception)
			{
				// Any exception, including bad JSON, is logged and swallowed, so one bad event
				// does not break the page.
				Mvx.Error($"{exception.Message}\n{exception.StackTrace}");
			}
		}
		private static bool IsPortalUrl(string url)
		{
			Uri target;
			Uri portal;
			// Only hosts are compared, case-insensitively; scheme and port are ignored, and a
			// relative or malformed URL gives false.
			return Uri.TryCreate(url, UriKind.Absolute, out target)
				&& Uri.TryCreate(RequestUrls.BetaPortalUrl, UriKind.Absolute, out portal)
				&& string.Equals(target.Host, portal.Host, StringComparison.OrdinalIgnoreCase);
		}
		private void ShowOrder(string orderId)
		{
			var platform = Mvx.Resolve<ITargetPlatform>().Platform;
			if (platform == Utilities.TargetPlatform.Platform.iOS || platform == Utilities.TargetPlatform.Platform.WP)
			{
				Url = string.Empty; // на iOS и WP иначе по приходу на экран ссылка начнет грузиться сначала
			}
			// Tells the dashboard to refresh order payments after the order screen is shown.
			Settings.NeedUpdateDashboardOrderPayments = true;
			ShowViewModel<OrderDetailsViewModel>(new { orderId, notifyOrderPageIfPaid = true });
		}
		/// <summary>
		/// Returns true when the URL is handled here or ignored, and false when it is handed to the
		/// deeplink service.
		/// </summary>
		public bool ParseUrl(string url)
		{
			if (url == Url)
				WebViewVisible = true;

			// Reaching the current Url only reveals the web view; nothing else is done.
			if (url == Url || url == _lastNavigatedUrl)
				return true;
			_lastNavigatedUrl = url;
			url = url.Trim();
			WebViewVisible = true;

			Mvx.Trace($"Situation navigating : {url}");
			if (string.IsNullOrEmpty(url))
				return true;

			//regex, который проверяет url ситуации для webview
			var lifesituationWebResult = Regex.Match(url, $@"^{RequestUrls.BetaPortalUrl.Replace("http://", "https://").Trim('/')}/situation/(?<situationPath>[\w/]+)$");
			if (lifesituationWebResult.Success)
			{
				// E.g. a link to base/situation/a/b captures "a/b" and becomes
				// "{BetaPortalUrl}mobile/situation/a/b".
				var newUrl = string.Format("{0}mobile/situation/{1}", RequestUrls.BetaPortalUrl, lifesituationWebResult.Groups["situationPath"]);
				// The current Url is pushed before Url changes, so back returns to it.
				NavHistory.Push(Url);
				Url = newUrl;
			}
			else //если не ситуация - пробуем брать из go
			{
				Settings.DeeplinkUrl = url;
				_deeplinkService.CheckLink(typeof(LifeSituationDetailViewModel), true);
				return false; //активейтед остается этой вьюмоделью
			}
			return true;
		}
		#endregion
	}
}
