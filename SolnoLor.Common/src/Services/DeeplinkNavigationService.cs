/*
 * Matches incoming links against an ordered list of DeeplinkPattern entries and opens the screen
 * each pattern names. Navigate strips the query string and tries each pattern as a
 * case-insensitive regex. On a match it builds navigation parameters from mapped query values,
 * named regex groups and the pattern's fixed extras, then acts on the pattern type; short links
 * are expanded through a content provider and navigated again. CheckLink replays the link stored
 * in Settings.DeeplinkUrl, parking it in Settings.DeeplinkTempUrl behind the web-auth screen when
 * authorization is needed and no access token is saved. Unmatched links and exceptions are
 * reported to metrics and may be offered in the browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Utility;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;
using Settings = SolnoLor.Common.Helpers.Settings;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Profile;
using SolnoLor.Common.ViewModels.Services;
using SolnoLor.Entities.Feed;
using MvvmCross.Core.Navigation;
using SolnoLor.Common.ViewModels.Payments;
using MvvmCross.Plugins.PhoneCall;

namespace SolnoLor.Common.Services
{
	/// <summary>
	/// Derives from MvvmCross's navigating object so ShowViewModel, Close and ChangePresentation
	/// can be called directly from the service.
	/// </summary>
	public class DeeplinkNavigationService :
		MvxNavigatingObject,
		IDeeplinkNavigationService
	{
		public static string URL_PREFFIX = @"(https|http)://(www.)?";

        /// <summary>
        /// Ordered list: GetPattern and Navigate both take the first pattern whose regex matches,
        /// so a broad pattern placed earlier hides narrower ones after it.
        /// </summary>
        protected List<DeeplinkPattern> Patterns { get; set; } = new List<DeeplinkPattern>();
        private readonly IMetrica _metrica;

        public static string RemoveProtocolFromUrl(string url)
        {
            if (url != null)
                return url.Trim().Replace("http://", "").Replace("https://", "").Replace("www.", "").Trim('/');

            return string.Empty;
        }

        /// <summary>
        /// Reports whether the link, minus its query string, matches any pattern. new Uri throws on
        /// relative text, and that exception, like any other here, is logged and gives false.
        /// </summary>
        private bool CheckPatterns(string link)
        {
            try
            {
                // Slashes are trimmed at both ends here, while Navigate trims only trailing ones.
                link = link.Trim('/');
                Uri uri = new Uri(link);
                Dictionary<string, string> queryParams = new Dictionary<string, string>();
                if (uri.Query.HasValue())
                {
                    HttpUtility.ParseQueryString(uri.Query);
                    link = link.Replace(uri.Query, string.Empty);
                }
                link = link.Trim('/');
                DeeplinkPattern pattern = GetPattern(link);
                if (pattern != null)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Mvx.Error(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Builds a case-insensitive regex for each pattern in list order and returns the first
        /// that matches, or null. Matching is unanchored unless the pattern anchors itself, so a
        /// match anywhere in the link is enough.
        /// </summary>
        private DeeplinkPattern GetPattern(string link)
        {
            foreach (DeeplinkPattern pattern in Patterns)
            {
                Regex regex = new Regex(pattern.UrlPattern, RegexOptions.IgnoreCase);
                Match match = regex.Match(link);
                if (match.Success)
                    return pattern;
            }

            return null;
        }

        /// <summary>
        /// List.Find returns the first pattern bound to exactly this view-model type, or null when
        /// there is none.
        /// </summary>
        public DeeplinkPattern GetPatternByViewModelType(Type vmType)
        {
            return Patterns.Find(p => p.ViewModelType == vmType);
        }

        /// <summary>
        /// byShort selects the "short" metric key and marks links reached by expanding a short
        /// link; isFromApp makes an unmatched link open straight in the browser instead of asking.
        /// Errors such as a relative link, a duplicate parameter key or a missing required
        /// parameter end in the outer catch.
        /// </summary>
        public async Task Navigate(string link, bool byShort = false, bool isFromApp = false)
        {

            try
            {
                string newLink = link.TrimEnd('/');

                Uri uri = new Uri(newLink);
                Dictionary<string, string> queryParams = new Dictionary<string, string>();
                // A failure while reading the query is only reported; navigation continues with no
                // query parameters and the link unchanged.
                try
                {
                    if (uri.Query.HasValue())
                    {
                        queryParams = HttpUtility.ParseQueryString(uri.Query);
                        newLink = newLink.Replace(uri.Query, string.Empty);
                    }
                }
                catch
                {
                    WriteMetricaFail(newLink, byShort);
                }

                newLink = newLink.TrimEnd('/');


                foreach (DeeplinkPattern pattern in Patterns)
                {
                    Regex regex = new Regex(pattern.UrlPattern, RegexOptions.IgnoreCase);
                    Match match = regex.Match(newLink);
                    if (match.Success)
                    {
                        Dictionary<string, string> outprms = new Dictionary<string, string>();
                        // The stripped link is written into the pattern's own dictionary, so the
                        // fallbackUrl value stays stored on the pattern until the next match
                        // overwrites it.
                        if (pattern.AdditionalNavigationParams != null && pattern.AdditionalNavigationParams.ContainsKey("fallbackUrl"))
                        {
                            pattern.AdditionalNavigationParams["fallbackUrl"] = newLink;
                        }


                        // Mapping keys are query parameter names and values are navigation
                        // parameter names; e.g. {"q": "query"} with "?q=tax" adds query=tax. Query
                        // parameters without a mapping are dropped.
                        if (pattern.GetParametersMapping != null)
                        {
                            foreach (KeyValuePair<string, string> keyValuePair in pattern.GetParametersMapping)
                            {
                                if (queryParams.ContainsKey(keyValuePair.Key))
                                {
                                    outprms.Add(keyValuePair.Value, queryParams[keyValuePair.Key]);
                                }
                            }
                        }

                        // Named groups become parameters; numbered groups such as "0" contain no
                        // letter and are skipped. E.g. "(?<id>\d+)" matched against ".../12" adds
                        // id=12.
                        foreach (var groupName in regex.GetGroupNames())
                        {
                            if (groupName.HasValue())
                            {
                                if (groupName.ToCharArray().Any(x => char.IsLetter(x)))
                                {
                                    if (match.Groups[groupName] != null && pattern.UrlPattern.Contains(groupName))
                                        outprms.Add(groupName, match.Groups[groupName].Value);
                                }
                            }
                        }

                        // Fixed extras are added last; a key already added from the query or a
                        // regex group makes Dictionary.Add throw ArgumentException, which the
                        // outer catch reports as a failure.
                        if (pattern.AdditionalNavigationParams != null && pattern.AdditionalNavigationParams.Any())
                        {
                            foreach (var valuePair in pattern.AdditionalNavigationParams)
                            {
                                outprms.Add(valuePair.Key, valuePair.Value);
                            }
                        }

                        // The current view model may be null, so each branch that uses it guards
                        // against that.
                        var currentViewModel = Mvx.Resolve<ICurrentViewModelPlugin>().ViewModel;

                        switch (pattern.PatternType)
                        {
                            // The support composer opens on the current screen; with no current
                            // screen nothing opens, though the metric is still sent.
                            case DeeplinkPattern.CustomPatternType.Feedback:
                                WriteMetrica("SupportMessage", byShort);
                                if (currentViewModel != null)
                                    currentViewModel.WriteToSupportCommand.Execute(null);
                                break;

                            case DeeplinkPattern.CustomPatternType.FeedUniversal:
                                currentViewModel?.ShowIndicator(null);

                                // outprms must hold "feedItemId", usually from a named regex
                                // group; without it a KeyNotFoundException reaches the outer
                                // catch.
                                var response = await Mvx.Resolve<IFeedContentProvider>().GetFeedItemDetails(outprms["feedItemId"]);

                                currentViewModel?.HideIndicator();

                                // continue resumes the pattern loop, so a later pattern matching
                                // the same link may still handle it; if none does, the
                                // unmatched-link handling below runs.
                                if (response == null || response.Data == null || response.HasError)
                                    continue;

                                WriteMetrica("FeedItemDetails", byShort);
                                FeedItemDecor FeedItem = new FeedItemDecor(response.Data);
                                await Navigator.Instance.Navigate(FeedItem);
                                return;

                            case DeeplinkPattern.CustomPatternType.ShortLink:

                                // Stored links are cleared first, so CheckLink cannot replay this
                                // short link later.
                                Settings.DeeplinkUrl = null;
                                Settings.DeeplinkTempUrl = null;
                                currentViewModel?.ShowIndicator(StringResources.Deeplink_NavigationProcess);
                                var fullLink = await Mvx.Resolve<IUtilityContentProvider>().GetFullLinkByShort(newLink);
                                currentViewModel?.HideIndicator();

                                if (fullLink.HasValue())
                                {
                                    // Recursive call with byShort true and isFromApp false, so an
                                    // expanded link that matches nothing asks before opening the
                                    // browser.
                                    await Navigate(fullLink, true, false);
                                    return;
                                }
                                else
                                    WriteMetricaFail(newLink, isShort: true);
                                break;

                            case DeeplinkPattern.CustomPatternType.PaymentRequisites:
                                ReportMetricaEvent(MetrikaEvents.DeeplinkRequisitesSuccess);
                                // The raw query text, including its leading "?", is passed to the
                                // payment screen as requisitesString.
                                outprms.Add("requisitesString", uri.Query);
                                WriteMetrica("Bill", byShort);

                                // An open screen of the same type is closed first so that the
                                // newly shown one carries these requisites.
                                if (currentViewModel != null && pattern.ViewModelType == currentViewModel.GetType())
                                    Close(currentViewModel);

                                ShowViewModel(pattern.ViewModelType, outprms);
                                break;
                            case DeeplinkPattern.CustomPatternType.PassportNavigation:
                                // The passport and FAQ handlers are async void and not awaited, so
                                // Navigate returns before they finish, and their exceptions never
                                // reach the catch below.
                                HandlePassportNavigation(newLink, outprms);
                                break;
                            case DeeplinkPattern.CustomPatternType.FaqNavigation:
                                HandleFaqItemNavigation(pattern, outprms, newLink);
                                break;
                            case DeeplinkPattern.CustomPatternType.Map:
                                // On Android the map opens as a menu section flagged as coming
                                // from a deeplink, with TICKS set to the millisecond part of the
                                // current time (0 to 999); other platforms use DefaultCase.
                                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid)
                                {
                                    outprms.Add(NavigationKeys.ID, ((int)Section.OnMap).ToString());
                                    outprms.Add(NavigationKeys.FROM_DEEPLINK, "true");
                                    outprms.Add(NavigationKeys.TICKS, DateTime.Now.Millisecond.ToString());
                                    ChangePresentation(new OpenMenuItemHint { Section = Section.OnMap, Params = outprms });
                                }
                                else
                                    DefaultCase(pattern, currentViewModel, outprms, byShort);
                                break;

							default:
                                DefaultCase(pattern, currentViewModel, outprms, byShort);
                                break;
                        }
                        // Each handled branch ends here, so at most one pattern acts on a link;
                        // only the FeedUniversal continue lets a later pattern be tried.
                        return;
                    }
                }

                // Reached when no pattern matched or every FeedUniversal attempt continued. From
                // inside the app the original link opens directly with no failure metric;
                // otherwise a failure is reported and the user is asked before the query-stripped
                // link opens.
                if (!isFromApp)
                    WriteMetricaFail(newLink, byShort);
                if (isFromApp)
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(link);
                else
                {
                    Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                    {
                        OkText = StringResources.GoTo,
                        CancelText = StringResources.Cancel,
                        Message = StringResources.Deeplink_NavigationFailed,
                        OnAction = c =>
                        {
                            if (c)
                            {
                                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(newLink);
                            }
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // The original link is reported, since newLink may not have been built when the
                // exception happened.
                WriteMetricaFail(link, byShort);
            }
        }

        /// <summary>
        /// Loads the catalogue when none is cached yet, detecting the region first if it is
        /// unknown. Then it opens the passport for epguId, or offers the web page. A missing
        /// "epguId" parameter throws KeyNotFoundException, which is caught and logged here.
        /// </summary>
        async private void HandlePassportNavigation(string newLink, Dictionary<string, string> prms)
        {
            try
            {
            // catalog stays null when a catalog is already cached, and that null is what
            // GetPassportsByEpguId receives.
            OnlineCatalogServicesResponse catalog = null;

            var catalogServicesContainer = Mvx.Resolve<CatalogServicesContainer>();
            if (catalogServicesContainer.CurrentCatalog == null)
            {
                // Region detection runs only when no region code is stored; a failed detection
                // keeps the current entry and the catalog still loads.
                if (!Settings.RegionEntry.Code.HasValue())
                {
                    var r = await Mvx.Resolve<SolnoLor.ContentProviders.IProfileContentProvider>().DetectRegion();

                    if (!r.HasError && r.Data != null)
                        Settings.RegionEntry = r.Data;
                }

                catalog = await catalogServicesContainer.LoadCatalog();
            }
			var passport = catalogServicesContainer.GetPassportsByEpguId(prms["epguId"], catalog);
			if (passport != null)
            {
                Navigator.Instance.NavigatePassport(passport, prms);
            }
            else
            {
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                {
					CancelText = StringResources.Cancel,
					Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                    OkText = StringResources.GoTo,
                    OnAction = c =>
                    {
                        if (c)
                        {
                            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(newLink);
                        }
                    }
                });
            }
            }
            catch (Exception e)
            {
                Mvx.Error(e.Message);
            }
        }

        /// <summary>
        /// Opens the FAQ item addressed by "subject" and "questionId", using the pattern's view
        /// model with all parameters when the item exists and offering the web page otherwise. The
        /// FAQ list comes from the common objects service when cached there, otherwise from a
        /// category request. No try block guards it, and it runs as async void.
        /// </summary>
        async private void HandleFaqItemNavigation(DeeplinkPattern pattern, Dictionary<string, string> prms, string link)
        {
            ICommonObjectsService commonObjectsService = Mvx.Resolve<ICommonObjectsService>();

            List<FaqDecor> faqsPlain = null;
            FaqDecor destinationFaq = null;

            if (commonObjectsService.Contains<List<FaqChild>>())
            {
                var faqs = commonObjectsService.GetObject<List<FaqChild>>();
                faqsPlain = SupportFaqHelper.GetFaqsPlain(faqs);
            }
            else
            {
                var faqResp = await Mvx.Resolve<ISupportContentProvider>().GetFaqCategory("spravka_v_mp_gosuslugi");
                if (faqResp.HasError == false && faqResp.Data.Content != null)
                {
                    var responseFaq = faqResp.Data.Content;
                    faqsPlain = SupportFaqHelper.GetFaqsPlain(responseFaq.Children);
                }
            }

			// Both "subject" and "questionId" must be present; otherwise destinationFaq stays null
			// and the not-found dialog is shown.
			if (faqsPlain != null && prms.ContainsKey("subject") && prms.ContainsKey("questionId"))
			{
				// Convert.ToBoolean accepts only "true" or "false" in any case; other text throws
				// FormatException.
				bool isSimpleFaqSearch = prms.ContainsKey("simpleSearch") &&
										 Convert.ToBoolean(prms["simpleSearch"]);

				destinationFaq = SupportFaqHelper.FindFaqItem(faqsPlain, prms["subject"],
															  prms["questionId"], null, isSimpleFaqSearch);
			}

			if (destinationFaq != null)
            {
				ShowViewModel(pattern.ViewModelType, prms);
            }
            else
            {
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                {
					CancelText = StringResources.Cancel,
					Message = StringResources.SupportQuestionNotFound,
                    OkText = StringResources.GoTo,
                    OnAction = c =>
                    {
                        if (c)
                        {
                            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(link);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Sends the event only for a non-empty name, through the _metrica field, while
        /// WriteMetrica and WriteMetricaFail resolve IMetrica on each call.
        /// </summary>
        protected void ReportMetricaEvent(string eventName)
        {
            if (eventName.HasValue())
                _metrica.ReportEvent(eventName);
        }

        /// <summary>
        /// Handles pattern types without a dedicated branch, and the Map type outside Android.
        /// </summary>
        void DefaultCase(DeeplinkPattern pattern, BusyCapableViewModel viewModel, Dictionary<string, string> prms, bool byShort)
        {
            // The metric screen name drops "ViewModel"; e.g. ProfileViewModel is reported as
            // "Profile".
            WriteMetrica(pattern.ViewModelType.Name.Replace("ViewModel", string.Empty), byShort);
            if (prms.ContainsKey("emailVerifyId"))
            {
                Settings.EmailConfirmationId = prms["emailVerifyId"];
            }

            // An ID parameter is read as an integer Section and switches the menu section instead
            // of opening the pattern's view model; e.g. "3" opens (Section)3. Non-numeric text
            // throws FormatException.
            if (prms.ContainsKey(NavigationKeys.ID))
            {
                ChangePresentation(new OpenMenuItemHint { Section = (Section)Convert.ToInt32(prms[NavigationKeys.ID]) });
                return;
            }

            // A screen of the same type is closed so ShowViewModel opens a fresh one with the new
            // parameters; the listed host and root screens are never closed.
            if (viewModel != null && pattern.ViewModelType == viewModel.GetType() &&
                viewModel.GetType() != typeof(UnauthorizedHostViewModel)
                && viewModel.GetType() != typeof(RootViewModel)
                && viewModel.GetType() != typeof(ServicesViewModel)
                && viewModel.GetType() != typeof(ProfileViewModel)
                && viewModel.GetType() != typeof(SupportQuestionDetailsViewModel))
            {
                Close(viewModel);
            }

            ShowViewModel(pattern.ViewModelType, prms);
        }

        /// <summary>
        /// Sends the navigation event with one parameter whose key is "short" or "long" and whose
        /// value is the screen name.
        /// </summary>
        void WriteMetrica(string screen, bool isShort)
        {
            Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.DeeplinkNavigation, new MetricaParameter
            {
                Parameters = { { isShort ? "short" : "long", screen } }
            });
        }

        /// <summary>
        /// Same parameter shape as WriteMetrica, but sends the failure event, with the link as the
        /// value.
        /// </summary>
        void WriteMetricaFail(string screen, bool isShort)
        {
            Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.DeeplinkFail, new MetricaParameter
            {
                Parameters = { { isShort ? "short" : "long", screen } }
            });
        }

        /// <summary>
        /// Replays the stored deeplink once a screen that can host it is active. A null type falls
        /// back to the current view model's type; with neither, nothing happens.
        /// </summary>
        public async Task CheckLink(Type viewModelType = null, bool isFromApp = false)
        {
            if (viewModelType == null)
            {
                viewModelType = Mvx.Resolve<ICurrentViewModelPlugin>()?.ViewModel?.GetType();
            }

            if (viewModelType == null)
                return;
            
            // Reaching the pincode screen promotes the parked link back to DeeplinkUrl, but that
            // screen is excluded below, so navigation waits for the next CheckLink from another
            // screen.
            if (viewModelType == typeof(UserPincodeViewModel) && Settings.DeeplinkTempUrl.HasValue())
            {
                Settings.DeeplinkUrl = Settings.DeeplinkTempUrl;
                Settings.DeeplinkTempUrl = null;
            }

            if (!string.IsNullOrEmpty(Settings.DeeplinkUrl) && viewModelType != typeof(UserPincodeViewModel)
            && viewModelType != typeof(RootViewModel) && viewModelType != typeof(UnauthorizedHostViewModel))
            {
                DeeplinkPattern pattern = GetPattern(Settings.DeeplinkUrl.TrimEnd('/'));

                // Navigates when the matched pattern needs no authorization or any access token is
                // saved; with a token even an unmatched link goes to Navigate. DeeplinkUrl is
                // cleared first, so the link is consumed once.
                if ((pattern != null && pattern.AuthorizationRequired == false) || !String.IsNullOrWhiteSpace(Settings.AccessTokenEncrypted))
                {
                    string link = Settings.DeeplinkUrl;
                    Settings.DeeplinkUrl = null;

                    await Navigate(link, isFromApp: isFromApp);
                }
                else
                {
                    // If pattern is absent in common deeplink navigation service then it is some external link. 
                    // Open it in browser. Browser-link will be visible on WebAuthViewModel view otherwise.
                    if (isFromApp && pattern == null)
                    {
                        Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Settings.DeeplinkUrl);
                        Settings.DeeplinkUrl = null;
                    }
                    else
                    {
                        // The link is parked until the pincode screen is reached, and the web-auth
                        // screen is shown meanwhile.
                        Settings.DeeplinkTempUrl = Settings.DeeplinkUrl;
                        Settings.DeeplinkUrl = null;
                        ShowViewModel<WebAuthViewModel>();
                    }
                }
            }
        }
    }
}
