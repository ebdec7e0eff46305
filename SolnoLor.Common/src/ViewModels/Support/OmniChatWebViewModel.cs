/*
 * Serves a support chat web page and handles what it asks the app to do. Init stores a source tag,
 * and Activated builds the chat page address from that tag, the region, the user id and the local
 * time zone, then publishes it through Url. Cookies supplies the current session tokens to send
 * with the page. ParseUrl decides, for each navigation, whether the app takes the URL over.
 * ExecuteNotificationAction turns JSON messages from the page into browser, screen, FAQ or close
 * actions. Init should run before Activated, because Uri.EscapeDataString throws on a null
 * _source.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.WebBrowser;
using Newtonsoft.Json;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Forms.WebForm;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MvvmCross.Platform;

namespace SolnoLor.Common.ViewModels.Support
{
    public class OmniChatWebViewModel : BusyCapableViewModel
    {
        private string _source;

        private string _url;

        public OmniChatWebViewModel()
        {
        }

        public override string PageTitle
        {
            get { return "Задать вопрос"; }
        }

        /// <summary>
        /// Built fresh on every read from the current Session and Settings, so changed tokens or
        /// region show up without any cache reset. mobVersion joins the platform OS name and this
        /// assembly's version with an underscore.
        /// </summary>
        public Dictionary<string, string> Cookies
        {
            get
            {
                var cookies = new Dictionary<string, string>
                {
                    { "acc_t", Session.Instance.AccessToken },
                    { "sp_session", Session.Instance.SessionId },
                    { "JSESSIONID", Session.Instance.JSessionId },
                    { "userSelectedRegion", Settings.RegionEntry.Code },
                    { "mobVersion", string.Format("{0}_{1}", Mvx.Resolve<ITargetPlatform>().OsName, GetType().GetTypeInfo().Assembly.GetName().Version) },
                    { "usi", Mvx.Resolve<IDeviceService>().AdvertisingId },
                    { "beta_pass", "1" },
                };

                return cookies;
            }
        }

        public string Url
        {
            get { return _url; }
            // A null value is ignored, so Url keeps its last address. An equal value skips the
            // change notification.
            set
            {
                if (value == null)
                {
                    return;
                }

                if (_url == value)
                {
                    return;
                }

                _url = value;
                RaisePropertyChanged(() => Url);
            }
        }

        public void Init(string source)
        {
            // A null, empty or whitespace source falls back to the Main support-form parameter.
            _source = string.IsNullOrWhiteSpace(source) ? MetrikaEvents.SupportFormsParams.Main : source;
        }

        public override void Activated()
        {
            base.Activated();

            // Offset of local time from UTC in minutes, for example UTC+3 gives 180.
            // Convert.ToInt32 rounds the double result.
            var timeZone = Convert.ToInt32(TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes);
            var baseOmniChat = RequestUrls.BaseGuUrl;
            // Escaped so that characters such as & or = in the source stay inside the link
            // parameter.
            var source = Uri.EscapeDataString(_source);

            Url = string.Format("{0}mobile/pso?link={1}&tz={2}&userSelectedService={3}&userID={4}&authenticated=TRUE",
                   baseOmniChat, source, timeZone, Settings.RegionEntry.Code, Session.Instance.UserId);
            // Called only after Url has been set.
            DataLoaded();
        }

        public void ExecuteNotificationAction(string parameters)
        {
            // Any exception from malformed JSON, a missing dictionary or a failed navigation is
            // logged and swallowed here.
            try
            {
                Mvx.Trace($"ExecuteNotificationAction with parameter: \r\n{parameters}");

                // The page sends the message URL-encoded. It is decoded before deserialization,
                // and a null result does nothing.
                var notification = JsonConvert.DeserializeObject<Notification>(HttpHelper.UrlDecode(parameters));

                if (notification != null)
                {
                    switch (notification.EventType)
                    {
                        case "open_browser":
                            if (notification.EventParameters.ContainsKey("url"))
                            {
                                var withAuth = false;

                                // withAuth stays false unless the message sets it explicitly.
                                if (notification.BoolParameters.ContainsKey("withAuth"))
                                {
                                    withAuth = notification.BoolParameters["withAuth"];
                                }

                                var rawUrl = notification.EventParameters["url"];
                                // Auth parameters are added only for portal hosts, so links to
                                // other hosts open exactly as sent.
                                var url = withAuth && IsPortalUrl(rawUrl) ? Settings.GetAuthStringParams(rawUrl) : rawUrl;

                                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
                            }
                            break;
                        case "open_screen":
                            if (notification.EventParameters.ContainsKey("screen"))
                            {
                                var screen = notification.EventParameters["screen"];

                                var parameterList = new Dictionary<String, String>();

                                // Every event parameter except "screen" becomes a navigation
                                // parameter for the target view model.
                                parameterList = notification.EventParameters.Where(x => x.Key != "screen")
                                                             .ToDictionary(x => x.Key, y => y.Value);

                                Type viewModelType;
                                // The screen name gets the suffix "ViewModel", so "Payments" looks
                                // up "PaymentsViewModel". An unknown name does nothing.
                                if (Mvx.Resolve<IMvxViewModelByNameLookup>().TryLookupByName(screen + "ViewModel", out viewModelType))
                                {
                                    ShowViewModel(viewModelType, parameterList, null);
                                }
                            }
                            break;
                        case "open_faq":
                            {
                                if (notification.EventParameters.ContainsKey("faq_key"))
                                {
                                    // Only key "140" maps to a question page. Any other key is
                                    // ignored.
                                    switch (notification.EventParameters["faq_key"])
                                    {
                                        case "140":
                                            ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.Discount30Payment });
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // Without a faq_key, the chat closes and the main support
                                    // screen opens in its place.
                                    Close(this);
                                    ShowViewModel<SupportViewModel>();
                                    break;
                                }
                            }
                            break;

                        case "exit":
                            Close(this);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Mvx.Error($"{ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Returns true when the app has handled the URL itself and false otherwise. The checks run
        /// in order: FAQ deeplink, legal registration page, auth engine, then any non-portal
        /// address.
        /// </summary>
        public bool ParseUrl(string url)
        {
            Mvx.Trace($"Service web form navigating : {url}");
            if (string.IsNullOrEmpty(url))
                return false;

            // The ordinal prefix match is case-sensitive. The URL is stored in
            // Settings.DeeplinkUrl before CheckLink is called with the support view model type.
            if (url.StartsWith(RequestUrls.BaseGuUrl + "help/faq", StringComparison.Ordinal))
            {
                Settings.DeeplinkUrl = url;
                var viewModelType = typeof(SupportViewModel);

                Mvx.Resolve<IDeeplinkNavigationService>().CheckLink(viewModelType, true);
                return true;
            }
            if (IsExternalRegistrationUrl(url))
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
                return true;
            }
            // An exact match on the auth engine path, for http or https and ignoring case, returns
            // false here. Without this check, the URL would reach the substring check below and
            // could be opened externally.
            var valnozoRegex = $"^(https|http)://{DeeplinkNavigationService.RemoveProtocolFromUrl(RequestUrls.BaseValnozo)}/idp/AuthnEngine$";
            var match = Regex.Match(url, valnozoRegex, RegexOptions.IgnoreCase);
            if (match.Success)
                return false;

            // A plain substring test, so "gosuslugi.ru" anywhere in the URL, even in a query,
            // keeps it in the web view.
            if (!url.Contains("gosuslugi.ru"))
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
                return true;
            }
            return false;
        }

        public static bool IsPortalUrl(string url)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
                return false;
            if (!string.Equals(uri.Scheme, "https", StringComparison.OrdinalIgnoreCase) && !string.Equals(uri.Scheme, "http", StringComparison.OrdinalIgnoreCase))
                return false;

            var host = uri.Host;
            Uri baseUri;
            if (Uri.TryCreate(RequestUrls.BaseGuUrl, UriKind.Absolute, out baseUri) && string.Equals(host, baseUri.Host, StringComparison.OrdinalIgnoreCase))
                return true;

            return string.Equals(host, "gosuslugi.ru", StringComparison.OrdinalIgnoreCase)
                || host.EndsWith(".gosuslugi.ru", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsFileDownloadlUrl(string url)
        {
            // Case-insensitive substring match, so "/Files/a.pdf" also counts.
            return url.ToLower().Contains("/file");
        }

        public bool IsExternalRegistrationUrl(string url)
        {
            // Matches only the first step of legal-entity registration on the BaseValnozo host,
            // for http or https and ignoring case. ParseUrl opens that page in the external
            // browser.
            var valnozoRegex = $"^(https|http)://{DeeplinkNavigationService.RemoveProtocolFromUrl(RequestUrls.BaseValnozo)}/profile/user/regOl/legal/step1L.xhtml$";
            var match = Regex.Match(url, valnozoRegex, RegexOptions.IgnoreCase);
            return match.Success;
        }
    }
}
