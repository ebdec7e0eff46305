/*
 * Hosts a portal service page inside a web view and turns what the page does into native
 * navigation. Init stores the navigation arguments and must run before Activated, which uses the
 * catalog container that Init resolves. Activated loads the catalog, finds the service and checks
 * the user's profile level. It then builds the starting address (service card, form, booking or
 * draft) and loads banners. While the page runs, ExecuteNotificationAction handles JSON messages
 * posted by the page, and ParseUrl intercepts each navigation, either opening a native screen or
 * rewriting Url. Both share _currentService, _epguId and _webFormState, and ViewUnloaded ends the
 * region-message subscription that Activated starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Banners;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Forms.WebForm;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Entities.Payment;
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.WebBrowser;
using Newtonsoft.Json;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Data.Repository;
using Acr.UserDialogs;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Common.ViewModels.Payments;

namespace SolnoLor.Common.ViewModels
{
    /// <summary>
    /// Url is the address the bound web view loads, and Cookies/CookieString supply the session
    /// cookies for it; the view is expected to pass page messages and navigations back through
    /// ExecuteNotificationAction and ParseUrl.
    /// </summary>
    public class WebFormServiceViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Cache shared between screens; LoadDocuments and LoadPersonalData read from it before
        /// going to the network and store successful results in it.
        /// </summary>
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IProfileContentProvider _profileContentProvider;

        /// <summary>
        /// Info while the service card is shown and Form once a form address is loaded;
        /// DoGoBackCommand and GetStartingUrl read it to decide between card and form.
        /// </summary>
        private WebFormState _webFormState;
        /// <summary>
        /// Changing it goes through HintType so that the bound visibility and text refresh with it.
        /// </summary>
        private FormHintType _formHintType;
        private ResettableObservableCollection<Banner> _banners;
        /// <summary>
        /// Resolved in Init; it is null until then, so Activated and the lookups in ParseUrl depend
        /// on Init having run.
        /// </summary>
        private CatalogServicesContainer _container;
        /// <summary>
        /// The service whose pages are shown; ChangeService replaces it when the page navigates to
        /// another service's id, and most URL builders compare against it.
        /// </summary>
        private Service _currentService;
        private Passport _currentPassport;
        private MvxCommand _serviceInfoCommand;
        private MvxCommand _hintActionCommand;
        /// <summary>
        /// Built by CheckValnozoLevel from the loaded personal data and documents.
        /// </summary>
        private PersonalDataDecor _personalDataDecor;
        /// <summary>
        /// Kept so ViewUnloaded can end the subscription made in Activated.
        /// </summary>
        private MvxSubscriptionToken _regionSelectedSubscriptionToken;
        private Banner _selectedBanner;
        private PersonalDataDecor _personalData;

        private DateTime startDate = new DateTime(2020, 6, 21, 13, 59, 59);

        private DateTime today = DateTime.UtcNow.AddHours(3);

        /// <summary>
        /// Combined id used in portal paths: "passport/service" when a service id was given,
        /// otherwise the passport id alone; it may also come from the service found by target id.
        /// </summary>
        private string _epguId;
        /// <summary>
        /// JSON object of string pairs that Activated appends to the starting address as query
        /// parameters.
        /// </summary>
        private string _formQueryParamsStr;
        private string _orderId;
        private string _serviceEpguId;
        private string _targetId;
        /// <summary>
        /// Together with a positive _tpId this selects the draft page in GetStartingUrl.
        /// </summary>
        private string _feedId;
        /// <summary>
        /// Opened in the external browser when the service cannot be shown in the app and the user
        /// agrees.
        /// </summary>
        private string _fallbackUrl;
        private bool _openEqueue;
        /// <summary>
        /// Election mode has no catalog service; it shows the portal info page and disables the
        /// info and form handling in ParseUrl.
        /// </summary>
        private bool _isElection;
        private string _passportEpguId;
        private string _url;

        /// <summary>
        /// Set once a service is found, so later activations skip the catalog reload unless
        /// Settings.NeedToUpdateService asks for it.
        /// </summary>
        private bool _serviceLoaded = false;
        private bool _withoutCard;

        /// <summary>
        /// Id passed to the third-party accept, block and reject calls; a value above zero also
        /// selects the draft page.
        /// </summary>
        private int _tpId;

        public WebFormServiceViewModel(ICommonObjectsService commonObjectsService,
            IProfileContentProvider profileContentProvider)
        {
            _profileContentProvider = profileContentProvider;
            _commonObjectsService = commonObjectsService;
        }

        /// <summary>
        /// Raised on iOS only, with the decoded PDF, so the view can present it itself.
        /// </summary>
        public event EventHandler<IFile> ZhkhChrgePdfRetrieved;

        /// <summary>
        /// Called for every RegionSelectedMessage received through the messenger subscription made
        /// in Activated.
        /// </summary>
        public Action<RegionSelectedMessage> RegionSelected;

        /// <summary>
        /// Invoked before DoRegionSelect when the page asks for a region choice.
        /// </summary>
        public Action RegionSelecting;

        /// <summary>
        /// The setter also raises IsHintVisible and HintText because both are computed from this
        /// value.
        /// </summary>
        public FormHintType HintType
        {
            get
            {
                return _formHintType;
            }
            set
            {
                _formHintType = value;
                RaisePropertyChanged(() => HintType);
                RaisePropertyChanged(() => IsHintVisible);
                RaisePropertyChanged(() => HintText);
            }
        }

        public virtual bool IsHintVisible => HintType != FormHintType.Default;

        /// <summary>
        /// Only Verificate and Confirm have text; Default yields an empty string, matching
        /// IsHintVisible being false.
        /// </summary>
        public virtual string HintText
        {
            get {
                switch (HintType)
                {
                    case FormHintType.Verificate:
                        return StringResources.WebForm_VerificateHint;
                    case FormHintType.Confirm:
                        return StringResources.WebForm_ConfirmHint;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards, so bindings always get the same command
        /// instance.
        /// </summary>
        public ICommand ServiceInfoCommand
        {
            get
            {
                _serviceInfoCommand = _serviceInfoCommand ?? new MvxCommand(DoServiceInfoCommand);
                return _serviceInfoCommand;
            }
        }

        public virtual ICommand HintActionCommand
        {
            get
            {
                _hintActionCommand = _hintActionCommand ?? new MvxCommand(DoHintActionCommand);
                return _hintActionCommand;
            }
        }

        /// <summary>
        /// Some code writes _url directly and raises the Url notification afterwards; this setter
        /// notifies at once.
        /// </summary>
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
        /// Builds a new dictionary on every read from the current session, region and device
        /// values, so it picks up a refreshed session. mobVersion joins the platform OS name and
        /// this assembly's version with an underscore.
        /// </summary>
        public Dictionary<string, string> Cookies
        {
            get
            {
                var cookies = new Dictionary<string, string>();
                cookies.Add("sp_session", Session.Instance.SessionId);
                cookies.Add("JSESSIONID", Session.Instance.JSessionId);
                cookies.Add("beta_pass", "1");
                cookies.Add("mobVersion", $"{ Mvx.Resolve<ITargetPlatform>().OsName }_{ GetType().GetTypeInfo().Assembly.GetName().Version }");
                cookies.Add("userSelectedRegion", Settings.RegionEntry.Code);
                cookies.Add("acc_t", Session.Instance.AccessToken);
                cookies.Add("usi", Mvx.Resolve<IDeviceService>().AdvertisingId);
                cookies.Add("new-lk", "1");

                return cookies;
            }
        }

        /// <summary>
        /// Falls back to the election or generic title when no service is loaded or its title is
        /// empty.
        /// </summary>
        public override string PageTitle
        {
            get
            {
                return _currentService == null || !_currentService.Title.HasValue()
                    ? (_isElection ? StringResources.ElectionTitle : StringResources.Information)
                    : _currentService.Title;
            }
        }

        public ResettableObservableCollection<Banner> Banners
        {
            get { return _banners; }
            set
            {
                _banners = value;
                RaisePropertyChanged(() => Banners);
            }
        }

        /// <summary>
        /// Also notifies SelectedIndex because that value is derived from the selection.
        /// </summary>
        public Banner SelectedBanner
        {
            get { return _selectedBanner; }
            set
            {
                _selectedBanner = value;
                RaisePropertyChanged(() => SelectedBanner);
                RaisePropertyChanged(() => SelectedIndex);
            }
        }

        /// <summary>
        /// Returns the selected banner's position, or 0 when there are no banners, nothing is
        /// selected, or the selection is not in the current collection.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return (Banners != null && SelectedBanner != null && Banners.Contains(SelectedBanner))
                    ? Banners.IndexOf(SelectedBanner)
                    : 0;
            }
        }

        /// <summary>
        /// Turns off the base class's automatic report on activation; Activated reports
        /// WebFormOpened itself when a service is shown.
        /// </summary>
        protected override bool AutoReportToMetricaOnActivated => false;

        /// <summary>
        /// Formats each pair as "key=value;" and joins them with single spaces; for two pairs a=1
        /// and b=2 the result is "a=1; b=2;".
        /// </summary>
        public string CookieString
        {
            get
            {
                return string.Join(" ", Cookies.Select(x => string.Format("{0}={1};", x.Key, x.Value)));
            }
        }

        /// <summary>
        /// Built anew on each read; it is empty when no service is loaded, otherwise it maps the
        /// passport identifier to the service target id.
        /// </summary>
        private MetricaParameter MetricaServiceNameParameter
        {
            get
            {
                var parameters = new MetricaParameter();
                if (_currentService != null)
                {
                    parameters.Parameters.Add(_currentService.Passport != null ? _currentService.Passport.FrguId : _currentService.Passport?.EpguId, _currentService.ServiceTargetExtId);
                }

                return parameters;
            }
        }

        /// <summary>
        /// Raised with the page's fileUpload message so the view can run a file picker.
        /// </summary>
        public event EventHandler<Notification> PickFile;

        public void Init(string fallbackUrl, string serviceEpguId, string passportEpguId, string epguId, string targetId, string orderId, bool withoutCard, string formQueryParams, int tpId, string feedId, string requestedViewModel, bool openEqueue, bool isElection = false)
        {
            // A missing passport id falls back to epguId.
            var passportEpguIdValue = passportEpguId ?? epguId;

            // When both ids are given and the service id is the longer one, they are swapped so
            // the shorter one becomes the service part. Example: service "12345" and passport "7"
            // become service "7" and passport "12345".
            if (serviceEpguId.HasValue() && passportEpguIdValue.HasValue() && serviceEpguId.Length > passportEpguIdValue.Length)
            {
                var temp = serviceEpguId;
                serviceEpguId = passportEpguIdValue;
                passportEpguIdValue = temp;
            }

            _tpId = tpId;
            _feedId = feedId;
            _formQueryParamsStr = formQueryParams;
            _orderId = orderId;
            // With the ids above this gives "12345/7"; without a service id it is just the
            // passport id.
            _epguId = serviceEpguId.HasValue() ? $"{passportEpguIdValue}/{serviceEpguId}" : passportEpguIdValue;
            _passportEpguId = passportEpguIdValue;
            _serviceEpguId = serviceEpguId;
            _container = Mvx.Resolve<CatalogServicesContainer>();
            _withoutCard = withoutCard;
            _targetId = targetId;
            _fallbackUrl = fallbackUrl;
            _openEqueue = openEqueue;
            _isElection = isElection;
        }

        /// <summary>
        /// async void, so callers cannot await it; every failure inside is caught below and only
        /// traced.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            try
            {
                // Reloads the catalog on first activation or when another screen set the update
                // flag.
                if (!_serviceLoaded || Settings.NeedToUpdateService)
                {
                    await _container.LoadCatalog();
                }

                // The combined id takes precedence; without it the target id finds the service and
                // the combined id is taken from that service.
                if (_epguId.HasValue())
                {
                    _currentPassport = _container.GetPassportsByEpguId(_passportEpguId);
                    _currentService = _container.GetServiceByEpguId(_epguId);
                }
                else if (_targetId.HasValue())
                {
                    _currentService = _container.GetServiceByTargetId(_targetId);
                    _epguId = _currentService?.FullEpguId;
                }

                // Region messages are forwarded to whoever set RegionSelected; the subscription is
                // ended in ViewUnloaded.
                _regionSelectedSubscriptionToken = Mvx.Resolve<IMvxMessenger>().Subscribe<RegionSelectedMessage>(m => RegionSelected?.Invoke(m));

                // Three outcomes: a known service loads its page, election mode loads the info
                // page, anything else offers to open the portal in the browser and closes.
                if (_currentService != null)
                {
                    _serviceLoaded = true;
                    // CheckDataAsync runs first so overrides can load what the level check reads.
                    await CheckDataAsync();
                    var correctLevel = await CheckValnozoLevel();
                    if (correctLevel)
                    {
                        // GetStartingUrl writes _url without notifying; the notification below
                        // publishes the final address once query parameters are attached.
                        GetStartingUrl(_orderId, Settings.NeedToUpdateService);
                        if (_formQueryParamsStr != null && _formQueryParamsStr.HasValue())
                        {
                            // The parameters must be a JSON object of string pairs; a parse
                            // failure ends in the catch below and leaves the page unloaded.
                            var paramsDict = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<Dictionary<string, string>>(_formQueryParamsStr);
                            _url = HttpHelper.AttachParameters(_url, paramsDict);
                        }
                    }
                    else
                    {
                        // A failed level check leaves the page empty; the hint set by
                        // CheckValnozoLevel tells the user what to do instead.
                        _url = string.Empty;
                    }

                    RaisePropertyChanged(() => Url);
                    RaisePropertyChanged(() => PageTitle);
                    // Cleared so the next activation does not reload the catalog again.
                    Settings.NeedToUpdateService = false;

                    BannersContainer.PropertyChanged += OnBannersPropertyChanged;
                    // Banners are loaded only when the host reachability check passes; the page
                    // address has already been published before this point.
                    if (CheckHostReachability(Activated))
                    {
                        Banners = new ResettableObservableCollection<Banner>();

                        if (_currentService != null)
                        {
                            var banners = await BannersContainer.GetServiceBanners(_currentService.ServiceTargetExtId);
                            var serviceBanners = banners.OrderByDescending(x => x.Level).ToList();

                            if (serviceBanners == null)
                                serviceBanners = new List<Banner>();

                            var departmentBanners = new List<Banner>();
                            // Department banners are added only when the passport names a
                            // department; each gets the service target id as its code.
                            if (_currentPassport != null && _currentPassport.DepartmentId.HasValue())
                            {
                                departmentBanners = await BannersContainer.GetDepartmentBanners(_currentPassport.DepartmentId);
                                if (departmentBanners != null)
                                {
                                    departmentBanners = departmentBanners.OrderByDescending(x => x.Level).ToList();
                                    foreach (var departmentBanner in departmentBanners)
                                        departmentBanner.Code = _currentService?.ServiceTargetExtId?.ToString();
                                }
                                else
                                {
                                    departmentBanners = new List<Banner>();
                                }
                            }

                            // Department banners are appended and the merged list is sorted by
                            // level again; the sort is stable, so on equal levels service banners
                            // stay ahead of department banners.
                            serviceBanners.AddRange(departmentBanners);

                            if (serviceBanners.Any())
                            {
                                var newBanners = serviceBanners.OrderByDescending(x => x.Level);
                                Banners = new ResettableObservableCollection<Banner>(newBanners);
                                // Selects the highest-level banner first.
                                SelectedBanner = Banners.FirstOrDefault();
                            }

                            serviceBanners = null;
                        }
                    }

                    ReportMetricaEvent(MetrikaEvents.WebFormOpened, MetricaServiceNameParameter);
                }
                else if (_isElection)
                {
                    // Election mode reports whether the user's first polling-station record
                    // matched (Result equal to 1) and the selected region, then loads the info
                    // page.
                    var isExistUiksResult = await _profileContentProvider.GetUserUiks();

                    if (isExistUiksResult.Data != null)
                    {
                        ReportMetricaEvent("OrgElectionBannerStatus", new MetricaParameter
                        {
                            Parameters =
                            {
                                { "Status", isExistUiksResult.Data.FirstOrDefault()?.Result == 1 ? "matched" : "unmatched" }
                            }
                        });
                        ReportMetricaEvent("OrgElectionBannerRegion", new MetricaParameter
                        {
                            Parameters =
                            {
                                { "UserSelectedRegion", Settings.RegionEntry.Code }
                            }
                        });
                    }

                    Url = $"{RequestUrls.LkPortalUrl}mobile/info";
                    Settings.NeedToUpdateService = false;
                    // Returns here, so the Banners notification at the end does not run for
                    // election mode.
                    return;
                }
                else
                {
                    // The dialog closes this screen whichever button is pressed; only OK reports
                    // the event and opens the fallback address, or the portal home when none was
                    // given.
                    Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                    {
                        CancelText = StringResources.Cancel,
                        Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                        OkText = StringResources.GoTo,
                        OnAction = c =>
                        {
                            if (c)
                            {
                                var param = new MetricaParameter { Parameters = { { "beta_id", _epguId } } };
                                Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.TargetBannerPopUpShown, param);

                                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(_fallbackUrl.HasValue() ? _fallbackUrl : RequestUrls.BetaPortalUrl);
                            }

                            Close(this);
                        }
                    });
                }

                RaisePropertyChanged(() => Banners);
            }
            catch (Exception ex)
            {
                Mvx.Trace($"{ex.Message}{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Handles changes to the shared banners container; on Android and WinRT the local
        /// collection is reset before Banners is raised so those views redraw.
        /// </summary>
        private void OnBannersPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Banners":
                {
                    if (BannersContainer != null)
                    {
                        if (Mvx.Resolve<ITargetPlatform>().IsAndroidPlatform()
                            || (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WinRT))
                            Banners?.ForceReset();
                    }

                    RaisePropertyChanged(() => Banners);
                }
                    break;
            }
        }

        /// <summary>
        /// Ends the messenger subscription so region messages are no longer forwarded after the
        /// view is gone.
        /// </summary>
        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
            if (_regionSelectedSubscriptionToken != null)
            {
                Mvx.Resolve<IMvxMessenger>().Unsubscribe<RegionSelectedMessage>(_regionSelectedSubscriptionToken);
            }
        }

        /// <summary>
        /// While a form is shown, Back returns to the service card in the same view and records a
        /// metrics event. Any other state uses the normal back navigation.
        /// </summary>
        protected override void DoGoBackCommand()
        {
            if (_webFormState == WebFormState.Form)
            {
                ReportMetricaEvent(MetrikaEvents.WebFormServiceGoBack, MetricaServiceNameParameter);
            }

            if (_webFormState == WebFormState.Form && _currentService != null)
            {
                _webFormState = WebFormState.Info;
                Url = GetCardUrl(_currentService);
            }
            else
            {
                base.DoGoBackCommand();
            }
        }

        /// <summary>
        /// The page passes a URL-encoded JSON notification; the EventType chooses the action.
        /// Exceptions from parsing or handling are logged and dropped.
        /// </summary>
        public async void ExecuteNotificationAction(string parameters)
        {
            try
            {
                Mvx.Trace(string.Format("ExecuteNotificationAction with parameter: \r\n{0}", parameters));
                var notification = JsonConvert.DeserializeObject<Notification>(HttpHelper.UrlDecode(parameters));
                if (notification != null)
                {
                    switch (notification.EventType)
                    {
                        // Adds portal auth parameters only when withAuth is true and the address
                        // passes IsPortalUrl; any other address opens unchanged.
                        case "open_browser":
                            if (notification.EventParameters.ContainsKey("url"))
                            {
                                var withAuth = false;
                                if (notification.BoolParameters.ContainsKey("withAuth"))
                                    withAuth = notification.BoolParameters["withAuth"];
                                var urlWithAuth = withAuth && IsPortalUrl(notification.EventParameters["url"])
                                    ? Settings.GetAuthStringParams(notification.EventParameters["url"])
                                    : notification.EventParameters["url"];

                                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(urlWithAuth);
                            }

                            break;
                        // The screen value plus "ViewModel" is looked up by name; all other event
                        // parameters become navigation arguments.
                        case "open_screen":
                            if (notification.EventParameters.ContainsKey("screen"))
                            {
                                var viewModeltName = notification.EventParameters["screen"];
                                var parametersCopy = new Dictionary<string, string>();
                                parametersCopy = notification.EventParameters
                                    .Where(x => x.Key != "screen")
                                    .ToDictionary(x => x.Key, y => y.Value);

                                Type type;
                                if (Mvx.Resolve<IMvxViewModelByNameLookup>().TryLookupByName(viewModeltName + "ViewModel", out type))
                                {
                                    string serviceEpguId;
                                    string passportEpguId;
                                    string orderId;
                                    // A request for this same screen and service with an order id
                                    // loads the order's form in place instead of opening a new
                                    // screen.
                                    if (type == typeof(WebFormServiceViewModel) &&
                                        parametersCopy.TryGetValue("serviceEpguId", out serviceEpguId) &&
                                        parametersCopy.TryGetValue("passportEpguId", out passportEpguId) &&
                                        _currentService.FullEpguId == $"{serviceEpguId}/{passportEpguId}" &&
                                        parametersCopy.TryGetValue("orderId", out orderId))
                                    {
                                        _webFormState = WebFormState.Form;
                                        Url = GetFormUrl(_currentService, orderId);
                                    }
                                    else
                                    {
                                        ShowViewModel(type, parametersCopy);
                                    }
                                }
                            }

                            break;
                        // An order id opens the order details; otherwise a form mnemonic with a
                        // target id reloads the current service's form.
                        case "submitForm":
                            if (notification.EventParameters.ContainsKey("orderId"))
                            {
                                var orderId = notification.EventParameters["orderId"];
                                ShowOrder(orderId);
                            }
                            else if (notification.EventParameters.ContainsKey("formMnemonic") && notification.EventParameters.ContainsKey("targetId"))
                            {
                                _webFormState = WebFormState.Form;
                                Url = GetFormUrl(_currentService);
                            }

                            break;
                        case "regionSelect":
                            RegionSelecting?.Invoke();
                            DoRegionSelect();
                            break;
                        case "fileUpload":
                            PickFile?.Invoke(this, notification);
                            break;
                        case "exit":
                            Close(this);
                            break;
                        // Reading billId throws when the key is absent, which ends in the catch
                        // below; a non-numeric value is skipped.
                        case "showQuittance":
                        {
                            long billId = 0;

                            if (long.TryParse(notification.EventParameters["billId"], out billId))
                            {
                                ShowIndicator(StringResources.Loading);
                                await GetChargePdf(billId);
                                HideIndicator();
                            }

                            break;
                        }
                        // AUTHORIZE opens the payment details; REDIRECT with an address opens the
                        // web payment screen with the serialized result and a title built from
                        // PageTitle.
                        case "createPayment":
                        {
                            if (notification.Parameters.PaymentResult != null)
                            {
                                if (notification.Parameters.PaymentResult.InteractionTypeCode == "AUTHORIZE")
                                {
                                    ShowViewModel<PaymentDetailsViewModel>(new {id = notification.Parameters.PaymentResult.Id.ToString()});
                                }

                                if (notification.Parameters.PaymentResult.InteractionTypeCode == "REDIRECT" && notification.Parameters.PaymentResult.Url.HasValue())
                                {
                                    var paymentResult = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(notification.Parameters.PaymentResult);
                                    var title = StringResources.WebFormService_PaymentFormat.F(PageTitle);
                                    ShowViewModel<BillWebPaymentViewModel>(new {paymentResult, title});
                                }
                            }

                            break;
                        }
                        // Ignored while busy. On success it goes back to the services or feed
                        // screen and marks the feed cache for refresh.
                        case "im_confirm":
                        {
                            if (IsBusy)
                                return;
                            ShowIndicator();
                            var result = await Mvx.Resolve<IOrderContentProvider>().ThirdPartyAccept(_tpId.ToString());
                            HideIndicator();
                            if (CheckServiceResponse(result))
                            {
                                ChangePresentation(new BackNavigationHint
                                {
                                    ViewModelTypes = new List<Type> { typeof(ServicesViewModel), typeof(FeedViewModel) },
                                });
                                ClearFeedCache();
                            }

                            break;
                        }
                        // isBlocked chooses between block and reject; a missing flag means reject.
                        case "im_block":
                        {
                            if (IsBusy)
                                return;
                            var isBlocked = false;
                            if (notification.BoolParameters.ContainsKey("isBlocked"))
                                isBlocked = notification.BoolParameters["isBlocked"];
                            ShowIndicator();
                            BaseServiceResponse result;
                            if (isBlocked)
                            {
                                result = await Mvx.Resolve<IOrderContentProvider>().ThirdPartyBlock(_tpId.ToString());
                            }
                            else
                            {
                                result = await Mvx.Resolve<IOrderContentProvider>().ThirdPartyReject(_tpId.ToString());
                            }

                            HideIndicator();
                            if (CheckServiceResponse(result))
                            {
                                ChangePresentation(new BackNavigationHint
                                {
                                    ViewModelTypes = new List<Type> { typeof(ServicesViewModel), typeof(FeedViewModel) },
                                });
                                ClearFeedCache();
                            }

                            break;
                        }
                        // Opens the bill for the given uin, tagged with the current service's
                        // target id.
                        case "payment":
                            if (notification.EventParameters.ContainsKey("uin"))
                            {
                                ShowViewModel<BillViewModel>(new
                                {
                                    uin = notification.EventParameters["uin"],
                                    label = StringResources.InitialFee,
                                    showPaymentDetailsButton = true,
                                    serviceTargetId = _currentService.ServiceTargetExtId
                                });
                            }

                            break;
                        // Only the one FAQ key checked here is mapped to a native support page;
                        // other keys do nothing.
                        case "open_faq":
                            if (notification.EventParameters.ContainsKey("faq_key") &&
                                notification.EventParameters["faq_key"] == "140")
                            {
                                ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.Discount30Payment });
                            }

                            break;
                        // Every occurrence of the text "undefined" in the address is replaced by a
                        // fixed base address before it opens in the browser.
                        case "gisdo":
                            if (notification.EventParameters.ContainsKey("url"))
                            {
                                var webviewUrl = notification.EventParameters["url"].Replace("undefined", "https://do.gosuslugi.ru/");
                                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(webviewUrl);
                            }
                            break;
                        // Unknown events still act on href, url and orderId parameters, in that
                        // order, so one message can trigger more than one action.
                        default:
                        {
                            if (notification.EventParameters.ContainsKey("href"))
                            {
                                var url = notification.EventParameters["href"];
                                ParseUrl(url);
                            }

                            if (notification.EventParameters.ContainsKey("url"))
                            {
                                var url = notification.EventParameters["url"];
                                ParseUrl(url);
                            }

                            if (notification.EventParameters.ContainsKey("orderId"))
                            {
                                var orderId = notification.EventParameters["orderId"];
                                ShowOrder(orderId);
                            }
                        }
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
        /// Called for each navigation of the web view. It returns true to let the page load and
        /// false when the address was handled here. Checks run in order and the first matching
        /// branch usually returns.
        /// </summary>
        public virtual bool ParseUrl(string url)
        {
            Mvx.Trace(string.Format("Service web form navigating : {0}", url));

            // An empty or null address is allowed to load.
            if (string.IsNullOrEmpty(url))
            {
                return true;
            }

            if (url.TrimEnd('/').EndsWith("/maps", StringComparison.OrdinalIgnoreCase))
            {
                ShowViewModel<Map.MapViewModel>();
                return false;
            }

            if (url.Trim('/') == RequestUrls.BetaPortalUrl.Trim('/') || url == "/")
            {
                Close(this);
            }

            if (url.TrimEnd('/').EndsWith("/notifications", StringComparison.OrdinalIgnoreCase))
            {
                ShowViewModel<FeedViewModel>(new { tabType = 2, itemType = "Order" });
                return false;
            }

            if (url.TrimEnd('/').EndsWith("profile/user", StringComparison.OrdinalIgnoreCase))
            {
                ShowViewModel<Services.EditPersonalDataInfoViewModel>();
                return false;
            }
            if (url.TrimEnd('/').EndsWith("profile/user/personal", StringComparison.OrdinalIgnoreCase))
            {
                ShowViewModel<Verification.VerificationPersonalDataViewModel>();
                return false;
            }

            // Example: ".../notifications/details/EQUEUE/abc" gives equeueId "abc" and opens the
            // appointment screen in booking mode.
            var equeueMatch = Regex.Match(url.Trim('/'), @"^.*notifications\/details\/EQUEUE\/(?<equeueId>.+)$");
            if (equeueMatch.Success)
            {
                var equeueId = equeueMatch.Groups["equeueId"].Value;
                ReportMetricaEvent(MetrikaEvents.QueueFormSuccess, MetricaServiceNameParameter);
                ShowViewModel<AppointmentDetailsViewModel>(new { EqueueId = equeueId, IsBooking = true, ParentViewModel = GetType().Name });
                return false;
            }

            // Matches relative order results such as "orders/result/42"; the screen closes and
            // order 42 opens.
            var betaOrderMatch = Regex.Match(url.Trim('/'), @"^orders\/result\/(?<orderId>\d+)$");
            if (betaOrderMatch.Success && long.TryParse(betaOrderMatch.Groups["orderId"].Value, out long orderId))
            {
                Close(this);
                ShowOrder(orderId.ToString());
                return false;
            }

            // Same for absolute http or https addresses ending in
            // notifications/details/ORDER/<digits>.
            var lkOrderMatch = Regex.Match(url.Trim('/'), @"^https?:\/\/.+notifications\/details\/ORDER\/(?<orderId>\d+)$");
            if (lkOrderMatch.Success && long.TryParse(lkOrderMatch.Groups["orderId"].Value, out long orderIdLk))
            {
                ShowOrder(orderIdLk.ToString());
                return false;
            }

            // The description anchor returns to the current service card, or closes the screen
            // when there is no service.
            if (url.TrimEnd('/').EndsWith("html#_description", StringComparison.OrdinalIgnoreCase))
            {
                if (_currentService != null)
                {
                    Url = GetCardUrl(_currentService);
                }
                else
                {
                    Close(this);
                }

                return false;
            }

            // Structure pages, relative or absolute, are swallowed and neither loaded nor opened
            // elsewhere.
            var structureMatch = Regex.Match(url.Trim('/'), @"^https?:\/\/.+structure\/(?<structureId>\d+)$");
            if (url.Trim('/').StartsWith("structure", StringComparison.OrdinalIgnoreCase) || structureMatch.Success)
            {
                return false;
            }

            // Booking addresses are handled only when a service with a target id is loaded.
            // Stripping the portal prefix and "booking" from ".../12345/7/booking" gives
            // "12345/7". If that equals the current id, the current booking opens; otherwise the
            // catalog is searched.
            if (url.TrimEnd('/').EndsWith("booking", StringComparison.OrdinalIgnoreCase))
            {
                if (_currentService != null && _currentService.ServiceTargetExtId.HasValue())
                {
                    var equeueUrl = url.Replace(RequestUrls.BetaPortalUrl, string.Empty).Replace("booking", string.Empty).Trim('/');
                    if (url.HasValue() && _epguId.HasValue() && equeueUrl == _epguId.Trim('/'))
                    {
                        Url = GetEqueueUrl(_currentService);
                    }
                    else
                    {
                        var service = _container.GetServiceByEpguId(url.Replace("booking", string.Empty).Trim('/'));
                        if (service != null)
                        {
                            Url = GetEqueueUrl(service);
                        }
                    }
                }

                return false;
            }

            // Info addresses open the native subservice screen; pathMnemonic is the stripped path
            // with slashes turned to underscores, e.g. "12345/7" becomes "12345_7".
            if (!_isElection && url.TrimEnd('/').EndsWith("info", StringComparison.OrdinalIgnoreCase))
            {
                if (_currentService != null && _currentService.RealFormMnemonic.HasValue())
                {
                    var serviceGUrl = url.Replace(RequestUrls.BetaPortalUrl, string.Empty).Replace("info", string.Empty).Trim('/');
                    var abPathMnemonic = serviceGUrl?.Replace('/', '_');
                    if (url.HasValue() && _epguId.HasValue() && serviceGUrl == _epguId.Trim('/'))
                    {
                        ShowViewModel<CatalogSubserviceViewModel>(new { abPath = $"{_currentService.ServiceTargetExtId}_{_currentService.RealFormMnemonic}", pathMnemonic = abPathMnemonic });
                    }
                    else
                    {
                        // This lookup removes "info" but not the portal prefix, unlike the
                        // comparison above.
                        var subservice = _container.GetServiceByEpguId(url.Replace("info", string.Empty).Trim('/'));
                        if (subservice != null)
                        {
                            ShowViewModel<CatalogSubserviceViewModel>(new { abPath = $"{subservice.ServiceTargetExtId}_{subservice.RealFormMnemonic}", pathMnemonic = abPathMnemonic });
                        }
                    }
                }

                return false;
            }

            // Form addresses reload this view with the matching service's form and set the Form
            // state; unknown services leave the page unchanged.
            if (!_isElection && url.TrimEnd('/').EndsWith("form", StringComparison.OrdinalIgnoreCase))
            {
                if (_currentService != null && _currentService.RealFormMnemonic.HasValue())
                {
                    var serviceGUrl = url.Replace("form", string.Empty).Trim('/');
                    if (url.HasValue() && _epguId.HasValue() && serviceGUrl == _epguId.Trim('/'))
                    {
                        _webFormState = WebFormState.Form;
                        Url = GetFormUrl(_currentService);
                        return false;
                    }

                    var formUrl = url.Replace("form", string.Empty).Trim('/');
                    var service = _container.GetServiceByEpguId(formUrl);
                    if (service != null)
                    {
                        _webFormState = WebFormState.Form;
                        Url = GetFormUrl(service);
                    }
                }

                return false;
            }

            // The bare current id goes back to the card view.
            if (_epguId.HasValue() && _currentService != null && url.Trim('/') == _epguId)
            {
                _webFormState = WebFormState.Info;
                Url = GetCardUrl(_currentService);
                return false;
            }

            // With more than two segments, the last two form a candidate id such as "123/45"; when
            // it is all digits and differs from the current id, the view switches service.
            var paths = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            if (paths.Length > 2)
            {
                var epguId = string.Format("{0}/{1}", paths[paths.Length - 2], paths[paths.Length-1]).Trim('/');
                if (epguId != _epguId && Regex.IsMatch(epguId, @"^\d+\/\d+$"))
                {
                    ChangeService(epguId);
                }
            }


            // An address that is a prefix of the current id, or equal to the passport id, closes
            // the screen; e.g. "12345" with current id "12345/7".
            if ((_epguId.HasValue() && _epguId.StartsWith(url, StringComparison.OrdinalIgnoreCase))
                || (_currentPassport?.EpguId?.HasValue() == true && _currentPassport?.EpguId?.Trim('/') == url.Trim('/')))
            {
                Close(this);
                return false;
            }

            if (Regex.IsMatch(url.Trim('/'), @"help\/*payment$"))
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
            }

            // Addresses outside the portal domain open in the external browser and are not loaded
            // in the web view.
            if (!url.Contains("gosuslugi.ru"))
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only for absolute http or https addresses whose host is the portal domain, one of
        /// its subdomains, or the host of either configured portal address. It decides whether
        /// open_browser adds auth parameters.
        /// </summary>
        public static bool IsPortalUrl(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)
                || (uri.Scheme != "https" && uri.Scheme != "http"))
            {
                return false;
            }

            var host = uri.Host.ToLowerInvariant();
            // The leading dot in the suffix check keeps a host that merely ends with the same
            // letters from matching.
            if (host == "gosuslugi.ru" || host.EndsWith(".gosuslugi.ru", StringComparison.Ordinal))
            {
                return true;
            }

            return IsSameHost(host, RequestUrls.BetaPortalUrl) || IsSameHost(host, RequestUrls.LkPortalUrl);
        }

        /// <summary>
        /// Compares hosts without regard to case; a portal address that is not absolute never
        /// matches.
        /// </summary>
        private static bool IsSameHost(string host, string portalUrl)
        {
            Uri portalUri;
            return Uri.TryCreate(portalUrl, UriKind.Absolute, out portalUri)
                && string.Equals(portalUri.Host, host, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Makes the service with this id current, recomputes the start address with no order and
        /// publishes Url and PageTitle; an unknown id opens the portal page in the browser instead.
        /// </summary>
        private void ChangeService(string epguId)
        {
            var service = _container.GetServiceByEpguId(epguId);
            if (service != null)
            {
                _currentService = service;
                _targetId = service.ServiceTargetExtId;
                _passportEpguId = service.Passport.EpguId;
                _serviceEpguId = service.EpguId;
                _epguId = service.FullEpguId;

                GetStartingUrl(string.Empty, Settings.NeedToUpdateService);
                RaisePropertyChanged(() => Url);
                RaisePropertyChanged(() => PageTitle);
            }
            else
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage($"{RequestUrls.BetaPortalUrl.Trim('/')}/{epguId}");
            }
        }

        /// <summary>
        /// Flags dashboard payments for refresh and opens the order; ShowBetaLink is true when the
        /// current page is a form.
        /// </summary>
        private void ShowOrder(string orderId)
        {
            ReportMetricaEvent(MetrikaEvents.WebFormSuccess, MetricaServiceNameParameter);
            Settings.NeedUpdateDashboardOrderPayments = true;
            ShowViewModel<OrderDetailsViewModel>(new { orderId, ShowBetaLink = _url.Contains("mobile/form") });
        }

        /// <summary>
        /// Writes _url without notifying; callers raise Url afterwards. Priority: booking, then the
        /// draft (positive _tpId with a feed id), then the order form, then card or form.
        /// </summary>
        private void GetStartingUrl(string orderId, bool needToUpdateService)
        {
            if (_currentService.OpenEqueue || _openEqueue)
            {
                _url = GetEqueueUrl(_currentService);
                return;
            }

            if (_tpId > 0 && _feedId.HasValue())
            {
                _url = $"{RequestUrls.LkPortalUrl}mobile/lk/notifications/details/{_feedId}/integrationModuleDraft";
                return;
            }

            if (orderId.HasValue())
            {
                _url = GetFormUrl(_currentService, orderId);
                return;
            }

            // Card unless the card is skipped, either by argument or by the service, or a forced
            // reload happens while a form is open. Example: both skip flags false, reload
            // requested, state Form, so the form reloads instead of the card.
            if ((!_withoutCard) && (!_currentService.SkipCard) && ((!needToUpdateService) || (_webFormState != WebFormState.Form)))
            {
                _url = GetCardUrl(_currentService);
            }
            else
            {
                _url = GetFormUrl(_currentService);
            }
        }

        /// <summary>
        /// Deletes the cached request records of one mnemonic and sets the feed-update flag; any
        /// failure is traced and the flag stays unchanged.
        /// </summary>
        private async Task ClearFeedCache()
        {
            try
            {
                var repository = Mvx.Resolve<IBaseEntityRepository<CacheRequestRecord>>();
                var recordsCachedOnline = await repository.SelectEntitiesByExpAsync(x => x.Mnemonic == 120);

                foreach (var record in recordsCachedOnline)
                {
                    await repository.DeleteEntityAsync(record);
                }

                Settings.NeedFeedUpdate = true;
            }
            catch (Exception)
            {
                Mvx.Trace("Error while trying to clear feed cache");
            }
        }

        private string GetFormUrl(Service service, string orderId = null)
        {
            // One form mnemonic always gets a fixed page and skips the metrics event and cache
            // clearing below.
            if (service.FormMnemonic == "zhkh")
            {
                return $"{RequestUrls.BetaPortalUrl}mobile/zkh/";
            }

            ReportMetricaEvent(MetrikaEvents.ServiceFormOpened, MetricaServiceNameParameter);
            // Not awaited, so the URL is returned while the cache is still being cleared.
            ClearFeedCache();

            if (orderId.HasValue())
            {
                // The current service uses _epguId, which may differ in order from FullEpguId;
                // other services use their own full id.
                var epguId = service != _currentService ? service.FullEpguId : _epguId;
                // This one id takes the order as a query parameter; every other id puts it in the
                // path.
                if (epguId == "10999/2")
                    return $"{RequestUrls.BetaPortalUrl}mobile/form/{epguId}?order={orderId}";

                return $"{RequestUrls.BetaPortalUrl}mobile/form/{epguId}/order/{orderId}";
            }

            return $"{RequestUrls.BetaPortalUrl}mobile/form/{(service != _currentService ? service.FullEpguId : _epguId)}";
        }

        private string GetCardUrl(Service service)
        {
            // Card address; same id choice as the form address.
            return $"{RequestUrls.BetaPortalUrl}mobile/card/{(service != _currentService ? service.FullEpguId : _epguId)}";
        }

        private string GetEqueueUrl(Service service)
        {
            // Reports a booking-opened event on every call, including calls from GetStartingUrl.
            ReportMetricaEvent(MetrikaEvents.QueueFormOpened, MetricaServiceNameParameter);
            return $"{RequestUrls.BetaPortalUrl}mobile/booking/{(service != _currentService ? service.FullEpguId : _epguId)}";
        }

        protected Service CurrentService => _currentService;

        /// <summary>
        /// Loads what the level check needs before it runs; the personal app needs nothing more.
        /// </summary>
        protected virtual Task CheckDataAsync()
        {
            // The base version completes at once, so Activated goes straight to the level check.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only services that list allowed recipients are checked; missing personal data or a
        /// confirmed profile passes. A standard profile fails unless PERSON_CONFIRMED is listed
        /// (Confirm hint); a lite or in-progress profile fails unless PERSON_LIGHT is listed
        /// (Verificate hint). Example: recipients ["PERSON_LIGHT"] with a standard profile set
        /// Confirm and return false.
        /// </summary>
        public virtual async Task<bool> CheckValnozoLevel()
        {
            if (_currentService.ServiceRecipients != null && _currentService.ServiceRecipients.Any())
            {
                var personalData = await LoadPersonalData();
                var docs = await LoadDocuments();

                if (personalData != null)
                {
                    _personalDataDecor = new PersonalDataDecor(personalData);
                    _personalDataDecor.Documents = docs;

                    if (_personalDataDecor.IsConfirmedProfile)
                    {
                        HintType = FormHintType.Default;
                        return true;
                    }

                    if (_personalDataDecor.IsStandardProfile)
                    {
                        if (!_currentService.ServiceRecipients.Contains("PERSON_CONFIRMED"))
                        {
                            HintType = FormHintType.Confirm;
                            return false;
                        }
                    }
                    else if (_personalDataDecor.IsLiteProfile || _personalDataDecor.IsInProgressProfile)
                    {
                        if (!_currentService.ServiceRecipients.Contains("PERSON_LIGHT"))
                        {
                            HintType = FormHintType.Verificate;
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns cached documents when present, otherwise fetches them, caching and returning
        /// them only when the response has data without an error; a failed fetch returns null.
        /// </summary>
        public async Task<Documents> LoadDocuments()
        {
            var docs = _commonObjectsService.GetObject<Documents>();
            if (docs == null)
            {
                var getDocumentsResponse = await _profileContentProvider.GetDocuments(Settings.ValnozoOid);
                if (getDocumentsResponse != null && getDocumentsResponse.Data != null && !getDocumentsResponse.Data.HasError)
                {
                    docs = getDocumentsResponse.Data;
                    _commonObjectsService.SetObjectIfRequiredType(docs);
                    return docs;
                }
            }

            return docs;
        }

        /// <summary>
        /// Same cache-then-fetch pattern for personal data; null when nothing is cached and the
        /// fetch fails.
        /// </summary>
        public async Task<PersonalData> LoadPersonalData()
        {
            var personalData = _commonObjectsService.GetObject<PersonalData>();
            if (personalData == null)
            {
                var getPersonalDataResponse = await _profileContentProvider.GetPersonalData(Settings.ValnozoOid);
                if (getPersonalDataResponse != null && getPersonalDataResponse.Data != null && !getPersonalDataResponse.Data.HasError)
                {
                    personalData = getPersonalDataResponse.Data;
                    _commonObjectsService.SetObjectIfRequiredType(personalData);
                    return personalData;
                }
            }

            return personalData;
        }

        /// <summary>
        /// Opens the native description using the same abPath and pathMnemonic format as the info
        /// branch of ParseUrl.
        /// </summary>
        private void DoServiceInfoCommand()
        {
            if (_currentService != null)
            {
                ShowViewModel<CatalogSubserviceViewModel>(new {abPath = $"{_currentService.ServiceTargetExtId}_{_currentService.RealFormMnemonic}",
                pathMnemonic = _epguId.Replace('/', '_') });
            }
        }

        /// <summary>
        /// Stops early when the connectivity check fails. The PDF body arrives as Base64. iOS hands
        /// the file to ZhkhChrgePdfRetrieved, Android requests storage permission before emailing
        /// it, and other platforms email it directly.
        /// </summary>
        private async Task GetChargePdf(long billId)
        {
            if (!CheckHostReachability(false, null, "http://ya.ru/", false, "Отсутствует подключение к интернету"))
                return;
            ShowIndicator();
            var result = await Mvx.Resolve<IPaymentContentProvider>().GetChargePdf(billId);
            HideIndicator();
            if (CheckServiceResponse(result))
            {
                var file = new File
                {
                    Body = Convert.FromBase64String(result.Data.Data.DataBase64),
                    Mnemonic = "application/pdf",
                    Name = "Счёт ЖКХ"
                };

                if (Mvx.Resolve<ITargetPlatform>().IsIosPlatform())
                {
                    ZhkhChrgePdfRetrieved?.Invoke(this, file);
                }
                else if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid)
                {
                    await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage, () =>
                        Mvx.Resolve<IFileOperationsPlugin>().EmailFile(file));
                }
                else
                {
                    await Mvx.Resolve<IFileOperationsPlugin>().EmailFile(file);
                }
            }
        }

        /// <summary>
        /// Verificate opens auto-verification when one is in progress, else passport verification;
        /// Confirm opens the map with segment type 3.
        /// </summary>
        public virtual void DoHintActionCommand()
        {
            switch (HintType)
            {
                case FormHintType.Verificate:
                    if (Settings.VerifiсationInProgress)
                    {
                        ShowViewModel<Verification.AutoVerificationViewModel>();
                        return;
                    }

                    ShowViewModel<Verification.VerificationPassportViewModel>();
                    break;
                case FormHintType.Confirm:
                    ShowViewModel<Map.MapViewModel>(new { segmentType = 3 });
                    break;
            }
        }

        /// <summary>
        /// Unknown is the default until a form or card is explicitly loaded.
        /// </summary>
        private enum WebFormState
        {
            Unknown = 0,
            Info = 1,
            Form = 2
        }

        /// <summary>
        /// Navigation parameters; property names are the Init parameter names.
        /// </summary>
        public class Input
        {
            public Input(string epguId, string formQueryParams, bool withoutCard)
            {
                this.epguId = epguId;
                this.formQueryParams = formQueryParams;
                this.withoutCard = withoutCard;
            }

            public string epguId { get; }

            public string formQueryParams { get; }

            public bool withoutCard { get; }
        }
    }
}
