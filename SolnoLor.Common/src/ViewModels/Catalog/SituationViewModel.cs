/*
 * Hosts a web view of a portal "situation" page and bridges the page's events back into the app.
 * Init and the first Activated build the starting URL from the portal base, the situation path and
 * optional form parameters, while Cookies and CookieString carry session, region and device data
 * for the web view. ExecuteNotificationAction decodes JSON events sent from the page, opening a
 * browser or app screens, starting region selection, closing, or passing links to ParseUrl.
 * ParseUrl keeps inner situation links in the view, rewrites outer ones to their inner form while
 * pushing history, and hands other links to the deeplink service. Back navigation pops that
 * history, using per-URL flags to skip redirect pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using Newtonsoft.Json;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.Services;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Forms.WebForm;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;

using MvvmCross.Platform.Platform;

namespace SolnoLor.Common.ViewModels.Catalog
{
    public class SituationViewModel : BusyCapableViewModel
    {
        readonly ICommonObjectsService _commonObjectsService;
        IDeeplinkNavigationService _deeplinkService;

        /// <summary>
        /// JSON object of string pairs that the first Activated attaches as query parameters to the
        /// starting URL.
        /// </summary>
        private string _formQueryParamsStr;

        private string _fallbackUrl;
        /// <summary>
        /// Cleared on every activation and every page event, and set by ParseUrl to the situation
        /// URL it accepted.
        /// </summary>
        private string _lastNavigatedUrl;
        private string _situationPath;

        public SituationViewModel(
            ICommonObjectsService commonObjectsService,
            IDeeplinkNavigationService deeplinkService)
        {
            _deeplinkService = deeplinkService;
            _commonObjectsService = commonObjectsService;
        }

        private string _url;

        /// <summary>
        /// Holds the URLs that were current when ParseUrl rewrote an outer situation link; back
        /// navigation pops these before leaving the screen.
        /// </summary>
        public Stack<string> NavHistory { get; } = new Stack<string>();

        /// <summary>
        /// Init adds this prefix to paths that lack it, so "a/b" becomes "situation/a/b" while
        /// "situation/a/b" stays unchanged.
        /// </summary>
        const string SUTIATION_PREFFIX = "situation/";

        /// <summary>
        /// Bool flags from page events, keyed by the link URL. Only "isRedirect" is read, in
        /// PopNavigation, and entries are dropped once their URL is popped.
        /// </summary>
        Dictionary<string, Dictionary<string, bool>> _linkParameteres = new Dictionary<string, Dictionary<string, bool>>();

        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                RaisePropertyChanged(() => Url);
            }
        }

        /// <summary>
        /// A new dictionary is built on each read, so values reflect the session and region at that
        /// moment; mobVersion has the form "OsName_AssemblyVersion".
        /// </summary>
        public Dictionary<string, string> Cookies
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "sp_session", Session.Instance.SessionId },
                    { "JSESSIONID", Session.Instance.JSessionId },
                    { "userSelectedRegion", Settings.RegionEntry.Code },
                    { "acc_t", Session.Instance.AccessToken },
                    { "mobVersion", $"{Mvx.Resolve<Utilities.TargetPlatform.ITargetPlatform>().OsName}_{GetType().GetTypeInfo().Assembly.GetName().Version}" },
                    { "usi", Mvx.Resolve<IDeviceService>().AdvertisingId }

                };
            }
        }

        public string CookieString
        {
            get
            {
                // Each pair ends in a semicolon and pairs are joined by a space, giving "a=1;
                // b=2;".
                return string.Join(" ",
                    Cookies.Select(x => string.Format("{0}={1};", x.Key, x.Value)));
            }
        }

        bool _webViewVisible = true;
        public bool WebViewVisible
        {
            get { return _webViewVisible; }
            set
            {
                _webViewVisible = value;
                RaisePropertyChanged(() => WebViewVisible);
            }
        }

        public void Init(string fallbackUrl, string formQueryParams, string situationPath)
        {
            _situationPath = situationPath;
            _formQueryParamsStr = formQueryParams;
            _fallbackUrl = fallbackUrl;
            if (_situationPath.HasValue() && !situationPath.StartsWith(SUTIATION_PREFFIX))
            {
                _situationPath = SUTIATION_PREFFIX + _situationPath;
            }
        }

        bool _wentToRegionSelection = false;

        /// <summary>
        /// Raised on the next Activated after this screen sent the user to region selection, either
        /// through a regionSelect event or a deeplink handoff in ParseUrl.
        /// </summary>
        public System.Action RegionSelected;

        public override void Activated()
        {
            base.Activated();

            _lastNavigatedUrl = string.Empty;

            if (_wentToRegionSelection)
            {
                // The flag is reset before the callback runs, so the callback fires once per trip
                // away.
                _wentToRegionSelection = false;
                if (RegionSelected != null)
                {
                    RegionSelected();
                }
            }

            try
            {
                // The URL is built only when none is set, so returning to this screen keeps the
                // page that was showing.
                if (!Url.HasValue())
                {
                    GetStartingUrl();
                    if (_formQueryParamsStr != null && _formQueryParamsStr.HasValue())
                    {
                        var formParams = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<Dictionary<string, string>>(_formQueryParamsStr);
                        // Assigning the field skips a second notification; the single
                        // RaisePropertyChanged below publishes the final URL with its parameters.
                        _url = HttpHelper.AttachParameters(_url, formParams);
                    }
                    RaisePropertyChanged(() => Url);
                }
            }
            catch(Exception e)
            {
                Mvx.Trace( e.Message + e.StackTrace );
            }
        }

        new void GetStartingUrl()
        {
            // Expects the portal base to end with a slash, so the result is the base followed by
            // "mobile/situation/…".
            _url = string.Format("{0}mobile/{1}", RequestUrls.BetaPortalUrl, _situationPath);
        }

        protected override void DoGoBackCommand()
        {
            // Back first walks the in-page history and leaves the screen through the base command
            // only once that history is empty.
            if (NavHistory.Any())
            {
                Url = PopNavigation();
            }
            else 
            {
                base.DoGoBackCommand();
            }
        }

        /// <summary>
        /// parameters is a URL-encoded JSON Notification. EventType selects the action,
        /// EventParameters holds string values and BoolParameters holds optional flags.
        /// </summary>
        public void ExecuteNotificationAction( string parameters )
        {

            // Cleared before dispatch, so any event that does not end in an accepted situation
            // link leaves it empty.
            _lastNavigatedUrl = string.Empty;
                
            try
            {
                var eventData = JsonConvert.DeserializeObject<Notification>(HttpHelper.UrlDecode(parameters));

                if (eventData != null)
                {
                    switch (eventData.EventType)
                    {
                        case "open_browser":

                            if (eventData.EventParameters.ContainsKey("url"))
                            {
                                var withAuth = false;
                                // withAuth defaults to false when BoolParameters is missing or
                                // lacks the key.
                                if (eventData.BoolParameters != null && eventData.BoolParameters.ContainsKey("withAuth"))
                                {
                                    withAuth = eventData.BoolParameters["withAuth"];
                                }

                                var requestedUrl = eventData.EventParameters["url"];
                                // Auth parameters are added only when the target has the same
                                // scheme, host and port as the portal; other sites open with the
                                // URL unchanged.
                                var url = withAuth && IsPortalUrl(requestedUrl)
                                    ? Settings.GetAuthStringParams(requestedUrl)
                                    : requestedUrl;
                                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
                            }
                            break;

                        case "open_screen":

                            if (eventData.EventParameters.ContainsKey("screen"))
                            {
                                var screen = eventData.EventParameters["screen"];
                                var cloneParams = new Dictionary<string, string>();
                                // Every parameter except "screen" is passed on to the opened view
                                // model.
                                cloneParams = eventData.EventParameters.Where(x => x.Key != "screen").ToDictionary(x => x.Key, y => y.Value);
                                Type type;
                                // The screen name is resolved with a "ViewModel" suffix, so
                                // "Profile" looks up ProfileViewModel; names that cannot be
                                // resolved are silently ignored.
                                if (Mvx.Resolve<IMvxViewModelByNameLookup>().TryLookupByName(screen + "ViewModel", out type))
                                {
                                    ShowViewModel(type, cloneParams);
                                }
                            }
                            break;
                        case "regionSelect":
                            _wentToRegionSelection = true;
                            DoRegionSelect();
                            break;
                        case "exit":
                            Close(this);
                            break;

                        default:

                            // href takes precedence over url. The link's flags are recorded before
                            // parsing, with an empty set when none were sent, so PopNavigation can
                            // later check them.
                            if (eventData.EventParameters.ContainsKey("href"))
                            {
                                    var url = eventData.EventParameters["href"];
                                AddNavigationParameter(url, eventData.BoolParameters ?? new Dictionary<string, bool>());
                                ParseUrl(url);
                            }
                            else if (eventData.EventParameters.ContainsKey("url"))
                            {
                                    var url = eventData.EventParameters["url"];
                                AddNavigationParameter(url, eventData.BoolParameters ?? new Dictionary<string, bool>());
                                ParseUrl(url);
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Mvx.Error(string.Format("{0}\n{1}", e.Message, e.StackTrace));
            }
        }
            
        /// <summary>
        /// Compares only scheme, host and port, so the path does not matter; a relative or
        /// unparsable URL gives false.
        /// </summary>
        private static bool IsPortalUrl(string url)
        {
            Uri target;
            Uri portal;
            return Uri.TryCreate(url, UriKind.Absolute, out target)
                && Uri.TryCreate(RequestUrls.BetaPortalUrl, UriKind.Absolute, out portal)
                && string.Equals(target.Scheme, portal.Scheme, StringComparison.OrdinalIgnoreCase)
                && string.Equals(target.Host, portal.Host, StringComparison.OrdinalIgnoreCase)
                && target.Port == portal.Port;
        }

        private void AddNavigationParameter(string key , Dictionary<string,bool> value )
        {
            // The first flags recorded for a URL win, and later events for the same URL do not
            // replace them.
            if (!_linkParameteres.ContainsKey(key))
            {
                _linkParameteres.Add(key, value);
            }
        }

        private void PushNavigation(string url )
        {
            NavHistory.Push(url);
        }

        /// <summary>
        /// When the current page is flagged isRedirect, either under its own URL or with "/mobile"
        /// removed (the form that outer links are stored under), the page below it is discarded
        /// first. With history [A, B] (B on top) and a redirect page as current, B is dropped and A
        /// is returned.
        /// </summary>
        private string PopNavigation()
        {
            var result = string.Empty;
            if (NavHistory.Count != 0)
            {
                var redirected = false;
                if (_linkParameteres.ContainsKey(Url)    )
                {
                    var parameters = _linkParameteres[Url];
                    if (parameters!= null &&  parameters.ContainsKey("isRedirect") && parameters["isRedirect"] )
                    {
                        result = NavHistory.Pop();
                        if (_linkParameteres.ContainsKey(result))
                        {
                            _linkParameteres.Remove(result);
                        }
                        redirected = true;
                    }
                }
                if (!redirected)
                {
                    // Only checked when the direct lookup did not redirect, so at most one extra
                    // entry is discarded.
                    var otherForm = Url.Replace("/mobile", "");
                    if( _linkParameteres.ContainsKey(otherForm) )   
                    {
                        var parameters = _linkParameteres[otherForm];
                        if (parameters != null && parameters.ContainsKey("isRedirect") && parameters["isRedirect"])
                        {
                            result = NavHistory.Pop();
                            if (_linkParameteres.ContainsKey(result))
                            {
                                _linkParameteres.Remove(result);
                            }
                        }
                    }
                }

                // A redirect pop happens before this one; when it took the only history entry,
                // that entry is the result.
                if (NavHistory.Count != 0)
                {
                    result = NavHistory.Pop();
                }

                // Dropping the returned page's flags lets a later visit record fresh ones.
                if (_linkParameteres.ContainsKey(result))
                {
                    _linkParameteres.Remove(result);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the link stays in the web view and false when it is handed off or
        /// empty. Only the outer-situation branch changes Url and history.
        /// </summary>
        public bool ParseUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                Mvx.Trace(string.Format("Situation navigating : {0}", url));
                // The pattern is built from the deeplink prefix and the portal address without its
                // protocol, and it accepts paths made of word characters, slashes, '#' and '-'.
                var innerSituationRegexString = string.Format("^{0}{1}/mobile/situation/(?<situationPath>[\\w/#-]+)$", DeeplinkNavigationService.URL_PREFFIX, DeeplinkNavigationService.RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl));
                var isInnerSituation = Regex.Match(url, innerSituationRegexString, RegexOptions.IgnoreCase).Success;
                if (isInnerSituation)
                {
                    _lastNavigatedUrl = url;
                    return true;
                }
                else
                {
                    var outerSituationRegexString = string.Format("^{0}{1}/situation/(?<situationPath>[\\w/#-]+)$", DeeplinkNavigationService.URL_PREFFIX, DeeplinkNavigationService.RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl));
                    var match = Regex.Match(url, outerSituationRegexString, RegexOptions.IgnoreCase);
                    var isOuterSituation = match.Success;
                    if (isOuterSituation)
                    {
                        // Convert to situation to inner situation
                        var innerSituation = string.Format("{0}mobile/situation/{1}", RequestUrls.BetaPortalUrl, match.Groups["situationPath"]);
                        // The current page is pushed before Url changes, so back returns to it.
                        PushNavigation(Url);
                        Url = innerSituation;
                        _lastNavigatedUrl = innerSituation;
                        return true;
                    }
                    else
                    {
                        _lastNavigatedUrl = string.Empty;
                        // The link is stored in settings for the deeplink service, and the flag
                        // makes RegionSelected fire when the user returns to this screen.
                        Settings.DeeplinkUrl = url;
                        _deeplinkService.CheckLink(base.GetType(), true);
                        _wentToRegionSelection = true;
                        return false;
                    }
                }
            }
            return false;
        }
    }
}
