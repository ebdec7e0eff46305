/*
 * Base view model that gives screens a shared busy-indicator state, alert and blocking-popup
 * events, validation, service-response checking, analytics reporting, region lookup, permission
 * popups and string-based navigation. Views subscribe to its events (busy start and end, blocking
 * popup, form errors, no network, permission popup visibility) and call ViewLoaded, Activated and
 * Deactivated as the screen appears and disappears. Activated checks session state, may redirect
 * to the login or pincode screens, resets the support-request lock and replays push or deeplink
 * navigation. IsVisible, which Activated sets and Deactivated clears, decides whether ShowAlert
 * shows an alert at once. Service responses that pass CheckServiceResponse are handed to the
 * shared common-objects service, which GetSupportText later reads to build a support message.
 */
using Acr.UserDialogs;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.Network.Reachability;
using Newtonsoft.Json;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SolnoLor.Common.Component;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Provider;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Common.ViewModels.Region;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.ViewModels.Validation;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Text;
using System.Text.RegularExpressions;

namespace SolnoLor.Common.ViewModels.Base
{
    /// <summary>
    /// Subclasses change behavior through the virtual hooks (Validate, GetValidationErrors,
    /// OnError, MetricaActivated, DoGoBackCommand, DoRefreshCommand and others), while the public
    /// entry points keep the shared order of checks and events.
    /// </summary>
    public class BusyCapableViewModel : MvxViewModel, 
                                        IBusyIndicatorCapable,
                                        IDisposable,
                                        IBaseViewModel
    {
        private readonly IMetrica _metrica;
        private readonly IMvxReachability _reachability;
        private readonly IValidator _validator;
        private readonly StringResourcesProvider _resourcesProvider;
        private readonly BannersContainer _bannersContainer;
        private readonly BadgeContainer _badgeContainer;

        /// <summary>
        /// Holds the result of the most recent Validate call. Each Validate overload overwrites it
        /// before reading IsValid, so it reflects only the last subject checked.
        /// </summary>
        private IErrorCollection _errorCollection;
        private MvxCommand<string> _writeToSupportCommand;
        private MvxCommand<string> _headsetCommand;
        private MvxCommand _goBackCommand;
        private MvxCommand _refreshCommand;
        private MvxCommand _skipCommand;
        private MvxCommand _showRequirePermDialogCommand;
        private MvxCommand _proceedFromPermissionCommand;

        private bool _canSkip;
        private bool _isBackgroundBusy;
        private bool _isBusy;
        private bool _isDataLoaded;
        private bool _isVisible;

        /// <summary>
        /// Support-request lock used with Interlocked: 0 means free and 1 means a request was
        /// started. DoWriteToSupportCommand sets it, and Activated or an unreachable host resets it
        /// to 0. It is protected, so subclasses can read or reset it too.
        /// </summary>
        protected int _newMessageLock;

        /// <summary>
        /// Set by DoRegionSelect before region selection opens. The next Activated clears it and
        /// raises RegionTitle and RegionNotSelected, so the chosen region shows when the screen
        /// returns.
        /// </summary>
        protected bool _regionChangeAttempted;

        /// for items which can be open from feed
        public bool IsFromFeed { get; set; }
        /// <summary>
        /// Backs IsPermissionBlockingPopupVisible. ShowPermissionBlockingPopup sets it to true and
        /// HidePermissionBlockingPopup sets it to false.
        /// </summary>
        private bool _isPermissionBlockingPopupVisible = false;

        /// <summary>
        /// All services are resolved from the Mvx container here, so each must be registered before
        /// any derived view model is constructed. A missing registration makes construction fail.
        /// </summary>
        public BusyCapableViewModel()
        {
            _metrica = Mvx.Resolve<IMetrica>();
            _validator = Mvx.Resolve<IValidator>();
            frv = Mvx.Resolve<IMapComponent>();
            _reachability = Mvx.Resolve<IMvxReachability>();
            _badgeContainer = Mvx.Resolve<BadgeContainer>();
            _bannersContainer = Mvx.Resolve<BannersContainer>();
            _resourcesProvider = Mvx.Resolve<StringResourcesProvider>();
            NavigationService = Mvx.Resolve<IMvxNavigationService>();
        }

        /// <summary>
        /// Set by DataLoaded after OnDataLoaded fires. The setter raises change notification on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsDataLoaded
        {
            get => _isDataLoaded;
            set
            {
                _isDataLoaded = value;
                RaisePropertyChanged(() => IsDataLoaded);
            }
        }

        private string _title = string.Empty;

        private bool _canGoBack = true;

        public bool CanGoBack
        {
            get => _canGoBack;
            set
            {
                _canGoBack = value;
                RaisePropertyChanged(() => CanGoBack);
            }
        }

        /// <summary>
        /// Defaults to true. When it is false, ShowIndicator does nothing, so a screen can suppress
        /// the busy overlay without changing its callers.
        /// </summary>
        private bool _canShowIndicator = true;
        public bool CanShowIndicator
        {
            get => _canShowIndicator;
            set
            {
                _canShowIndicator = value;
                RaisePropertyChanged(() => CanShowIndicator);
            }
        }

        public bool CanSkip
        {
            get => _canSkip;
            set
            {
                _canSkip = value;
                RaisePropertyChanged(() => CanSkip);
            }
        }

        /// <summary>
        /// Derived from the map component: it shows the choose-region resource string until a
        /// region is defined, then the title of the region saved in settings. It has no setter, so
        /// its change notification is raised by others, as Activated and
        /// TryMapComponentAutoDefineRegion do.
        /// </summary>
        public string RegionTitle
        {
            get { return RegionNotSelected ? StringResources.OnlineCatalog_ChooseRegion : Helpers.Settings.RegionEntry.Title; }
        }

        /// <summary>
        /// use only after TryMapComponentAutoDefineRegion
        /// </summary>
        public virtual bool RegionNotSelected
        {
            // Read from the map component on each access, so it is only as current as the last
            // region definition run.
            get { return !frv.IsRegionDefined; }
        }


        #region Commands


        /// <summary>
        /// Commands are created on first read and then reused, so every binding that reads the
        /// property gets the same instance.
        /// </summary>
        public ICommand GoBackCommand
        {
            get
            {
                _goBackCommand = _goBackCommand ?? new MvxCommand(DoGoBackCommand);
                return _goBackCommand;
            }
        }

        public ICommand SkipCommand
        {
            get
            {
                _skipCommand = _skipCommand ?? new MvxCommand(DoSkipCommand);
                return _skipCommand;
            }
        }

        protected MvxCommand _regionSelectCommand;
        /// <summary>
        /// Opens region selection through DoRegionSelect, which also marks the attempt so Activated
        /// refreshes the region properties later.
        /// </summary>
        public ICommand RegionSelectCommand
        {
            get
            {
                _regionSelectCommand = _regionSelectCommand ?? new MvxCommand(DoRegionSelect);
                return _regionSelectCommand;
            }
        }
        #endregion

        public virtual string PageTitle
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(() => PageTitle);
            }
        }

        public StringResourcesProvider StringResourcesProvider
        {
            get { return _resourcesProvider; }
        }

        public BannersContainer BannersContainer
        {
            get { return _bannersContainer; }
        }

        public BadgeContainer BadgeContainer
        {
            get { return _badgeContainer; }
        }

        /// <summary>
        /// True when the session id is null or empty. CheckServiceResponseInternal uses it so that
        /// auth-related error codes are acted on only for signed-in users, and DoHeadsetCommand
        /// uses it to show an alert instead of opening the feed.
        /// </summary>
        public virtual bool IsUnauthorized
        {
            get
            {
                return Session.Instance.SessionId == null
                       || !Session.Instance.SessionId.HasValue();
            }
        }


        public IMvxNavigationService NavigationService { get; }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        /// <summary>
        /// Negation of IsBusy for bindings. It has no field of its own, so IsBusy's setter raises
        /// its change notification.
        /// </summary>
        public bool NotBusy
        {
            get { return !_isBusy; }
        }

        /// <summary>
        /// The default refresh only raises RefreshComplete with true. Subclasses override
        /// DoRefreshCommand to load data.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                _refreshCommand = _refreshCommand ?? new MvxCommand(DoRefreshCommand);
                return _refreshCommand;
            }
        }

        public ICommand WriteToSupportCommand
        {
            get
            {
                return _writeToSupportCommand ?? (_writeToSupportCommand = new MvxCommand<string>(DoWriteToSupportCommand));
            }
        }

        public ICommand HeadsetCommand
        {
            get
            {
                return _headsetCommand ?? (_headsetCommand = new MvxCommand<string>(DoHeadsetCommand));
            }
        }

        /// <summary>
        /// Unlike IsBusy, this has a public setter. It still skips notification when the value does
        /// not change.
        /// </summary>
        public bool IsBackgroundBusy
        {
            get => _isBackgroundBusy;
            set
            {
                if (value.Equals(_isBackgroundBusy)) return;
                _isBackgroundBusy = value;
                RaisePropertyChanged(() => IsBackgroundBusy);
            }
        }

        /// <summary>
        /// Clears IsBusy directly, without raising OnBusyEnd, and marks the screen visible so
        /// alerts raised from now on are shown immediately.
        /// </summary>
        public virtual void ViewLoaded()
        {
            IsBusy = false;
            IsVisible = true;
        }

        public virtual void ViewUnloaded()
        {
        }

        /// <summary>
        /// Subclasses return false to stop Activated from reporting the automatic activation event,
        /// so they can report their own.
        /// </summary>
        protected virtual bool AutoReportToMetricaOnActivated => true;


        /// <summary>
        /// On the pincode screen itself this clears the request flag instead of opening another
        /// pincode screen. On any other screen it opens the pincode screen in reset mode on the
        /// main thread when settings say a pincode is due.
        /// </summary>
        public void OpenPincodeIfNeeded()
        {
            if (this is UserPincodeViewModel)
            {
                Settings.ResetRequestPincode();
                return;
            }
            if (Settings.ShouldRequestPincode())
            {
                Dispatcher.RequestMainThreadAction(() => ShowViewModel<UserPincodeViewModel>(new { toReset = true }));
            }
        }
        
        /// <summary>
        /// Order matters. Auth state is checked first so a revoked or changed user is redirected
        /// before anything else runs; then the lock and visibility are reset, the region title is
        /// refreshed, pending push navigation is handled and deeplinks are checked last. The method
        /// is async void, so callers cannot await it, and the deeplink check may finish after
        /// control has returned to them.
        /// </summary>
        public virtual async void Activated()
        {
            CheckIfAuthChanged();

            // Refreshes the last pincode entry time only when a pincode is set and a previous
            // entry time exists.
            if (Helpers.Settings.UserPincode.HasValue() && Helpers.Settings.LastPincodeEnterDate != null)
            {
                Settings.LastPincodeEnterDate = DateTime.Now;
            }

            if (AutoReportToMetricaOnActivated)
                MetricaActivated();
            // Reopening the screen releases the support-request lock so WriteToSupportCommand
            // works again.
            Interlocked.Exchange(ref _newMessageLock, 0);
            IsVisible = true;

            if (_regionChangeAttempted)
            {
                _regionChangeAttempted = false;
                RaisePropertyChanged(() => RegionTitle);
                RaisePropertyChanged(() => RegionNotSelected);
            }

            ///Navigate from push
            if (!string.IsNullOrEmpty(Helpers.Settings.PushParameterToNavigate)
                && !(this is UserPincodeViewModel)
                && !(this is RootViewModel)
                && !(this is LoginViewModel)
                && !(this is UnauthorizedHostViewModel))
            
            {
                // Push navigation is skipped on the pincode, root, login and unauthorized host
                // screens. On iOS and WP it waits 500 ms before navigating.
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS
                    || Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
                {
                    await Task.Delay(500);
                }
                Mvx.Resolve<IPushDataService>().NavigateWithPushParameters();

            }
            // The deeplink service is checked on every activation with this screen's runtime type,
            // whether or not a push was handled.
            await Mvx.Resolve<IDeeplinkNavigationService>().CheckLink(GetType());
        }
        /// <summary>
        /// The checks run in order and the first match wins. A revoked session clears auth data and
        /// opens login as a first launch. A session user id with no stored ValnozoOid clears auth
        /// data and opens login. On any screen but the pincode one, a stored ValnozoOid with no
        /// session user opens the pincode screen. If both are present but differ, static data is
        /// cleared and the pincode screen opens in reset mode. If both are present and equal,
        /// nothing happens.
        /// </summary>
        public void CheckIfAuthChanged()
        {

            if (Session.Instance.IsRevoke)
            {
                Helpers.Settings.ClearAuthorizationData();
                ShowViewModel<LoginViewModel>(new { first = true });
                return;
            }
            if (!Helpers.Settings.ValnozoOid.HasValue()
                && Session.Instance.UserId.HasValue())
            {
                Helpers.Settings.ClearAuthorizationData();
                ShowViewModel<LoginViewModel>();
                return;
            }

            if (!(this is UserPincodeViewModel))
            {
                if (!Session.Instance.UserId.HasValue()
                    && Helpers.Settings.ValnozoOid.HasValue())
                {
                    ShowViewModel<UserPincodeViewModel>();
                    return;
                }
                if (Session.Instance.UserId.HasValue()
                    && Helpers.Settings.ValnozoOid.HasValue()
                    && Session.Instance.UserId != Helpers.Settings.ValnozoOid)
                {
                    Helpers.Settings.ClearStaticData();
                    ShowViewModel<UserPincodeViewModel>(new { toReset = true });
                }
            }
        }

        /// <summary>
        /// Builds the event name by removing every "ViewModel" occurrence from the runtime type
        /// name and appending "_activated". For a type named CatalogViewModel, the event is
        /// "Catalog_activated".
        /// </summary>
        protected virtual void MetricaActivated()
        {
            if (this.GetType().Name != null)
            {
                string eventName = Regex.Replace(GetType().Name, "ViewModel", "") + "_activated";
                ReportMetricaEvent(eventName);
            }
        }

        /// <summary>
        /// Marking the screen invisible makes later ShowAlert calls queue their alerts instead of
        /// showing them.
        /// </summary>
        public virtual void Deactivated()
        {
            IsVisible = false;
        }

        public event EventHandler<StringEventArgs> OnBusyStart;
        public event EventHandler<StringEventArgs> OnBackgroundBusyStart;
        public event EventHandler OnBusyEnd;
        public event EventHandler OnBackgroundBusyEnd;
        public event EventHandler OnDataLoaded;
        public event EventHandler<CommonErrorDecor> OnShowBlockingPopup;
        public event EventHandler OnHideBlockingPopup;
        public event EventHandler<IErrorCollection> OnFormNotValid;
        public event EventHandler<string> NoNetworkConnection;
        /// <summary>
        /// First-in, first-out queue of pending alerts, filled by ShowAlert. Each visible ShowAlert
        /// call dequeues one config when its main-thread action runs, so alerts queued while the
        /// screen was hidden come out first on later visible calls.
        /// </summary>
        private readonly Queue<AlertConfig> _alertsQueue = new Queue<AlertConfig>();

        /// <summary>
        /// OnBusyStart fires only on the change from not busy to busy. A second call while busy is
        /// ignored, along with its text.
        /// </summary>
        public void ShowIndicator(string text = null)
        {
            if (!CanShowIndicator)
                return;
            if (!IsBusy)
            {
                IsBusy = true;
                OnBusyStart?.Invoke(this, new StringEventArgs() { Value = text });
            }
        }

        /// <summary>
        /// Unlike ShowIndicator, this always raises OnBusyEnd, even when the screen was not busy.
        /// </summary>
        public void HideIndicator()
        {
            IsBusy = false;
            OnBusyEnd?.Invoke(this, new EventArgs());

        }

        /// <summary>
        /// Raises OnBackgroundBusyStart on every call, while IsBackgroundBusy itself notifies only
        /// when it changes.
        /// </summary>
        public void ShowBackgroundIndicator(string text = null)
        {
            IsBackgroundBusy = true;
            OnBackgroundBusyStart?.Invoke(this, new StringEventArgs() { Value = text });
        }

        public void HideBackgroundIndicator()
        {
            IsBackgroundBusy = false;
            OnBackgroundBusyEnd?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The setter is protected and skips unchanged values. A change raises notification for
        /// both IsBusy and NotBusy.
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            protected set
            {
                if (value.Equals(_isBusy))
                    return;
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
                RaisePropertyChanged(() => NotBusy);
            }
        }


        /// <summary>
        /// Empty-state placeholder of the screen: shown when PlaceholderHidden is false.
        /// </summary>
        public virtual string PlaceholderImagePath { get; protected set; }

        public virtual string PlaceholderText { get; protected set; }

        /// <summary>
        /// Defaults to true, so no placeholder shows until a subclass sets it to false.
        /// </summary>
        public virtual bool PlaceholderHidden { get; protected set; } = true;

        /// <summary>
        /// Builds a plain-text support message from cached objects. It returns an empty string when
        /// no PersonalData is cached. Otherwise it writes a header chosen by the debt's decor type,
        /// then personal data, contacts, app version, device and OS, and debt details. Optional
        /// lines are added only when their values exist, and a null debt leaves out every debt
        /// line.
        /// </summary>
        protected string GetSupportText(IDebt debt)
        {
            var commonObjects = Mvx.Resolve<ICommonObjectsService>();
            if (commonObjects.Contains<PersonalData>())
            {
                var pd = new PersonalDataDecor(commonObjects.GetObject<PersonalData>());
                pd.Documents = commonObjects.GetObject<Documents>();
                var sb = new StringBuilder();
                if (debt != null)
                {
                    if (debt is GibddFineDecor)
                        sb.AppendLine("Помощь. Штрафы ГИБДД");
                    else if(debt is TaxDebtDecor)
                        sb.AppendLine($"Помощь. Налоговая задолженность ("+ (((TaxDebtDecor)debt).IsSurcharge ? "пеня" : "налог")+")");
                    else if (debt is JudicialDebtDecor)
                        sb.AppendLine("Помощь. Судебная задолженность");

                    // The pay-button state line reflects only whether FkNumber has a value.
                    sb.AppendLine($"Кнопка «Оплатить» {(debt.FkNumber.HasValue() ? "активна" : "не активна")}");
                }
                sb.AppendLine($"Ф.И.О.: {pd.LastName} {pd.FirstName} {pd.MiddleName}");
                if (pd.BirthDate.HasValue)
                {
                    sb.AppendLine($"Дата рождения: {pd.BirthDate.Value:dd.MM.yyyy}");
                }
                if (commonObjects.Contains<PersonalDataContactsResult>())
                {
                    var pdc = commonObjects.GetObject<PersonalDataContactsResult>();
                    // Only the first contact of email type is used.
                    var email = pdc.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Email);
                    if (email != null)
                        sb.AppendLine($"Email: {email.ValueString}");

                    if (pdc.FirstMobilePhone.HasValue())
                    {
                        sb.AppendLine($"Cотовый телефон: {pdc.FirstMobilePhone}");
                    }
                }
                if (pd.Snils.HasValue())
                    sb.AppendLine($"СНИЛС: {pd.Snils}");

                // The tax identifier line is added only for tax debts.
                if (debt is TaxDebtDecor && pd.Inn.HasValue())
                    sb.AppendLine($"ИНН: {pd.Inn}");

                // The version comes from the assembly of the runtime type, so a derived view model
                // in another assembly reports that assembly's version.
                sb.AppendLine($"Госуслуги: версия {GetType().GetTypeInfo().Assembly.GetName().Version}");
                var tp = Mvx.Resolve<ITargetPlatform>();
                sb.AppendLine($"Модель: {tp.DeviceModel}");
                // The platform enum name is written with "Droid" replaced by "Android".
                sb.AppendLine($"ОС: {tp.Platform.ToString().Replace("Droid", "Android")} {tp.OsVersion}");

                if (debt != null)
                {
                    if (debt.FkNumber.HasValue())
                        sb.AppendLine($"УИН: {debt.FkNumber}");
                    if (debt.DebtDate.HasValue)
                        sb.AppendLine($"Дата начисления: {debt.DebtDate.Value:dd.MM.yyyy}");
                }

                return sb.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Only raises the event, so nothing is shown if no view is subscribed.
        /// </summary>
        public void ShowBlockingPopup(Error error)
        {
            OnShowBlockingPopup?.Invoke(this, new CommonErrorDecor(error));
        }

        public void HideBlockingPopup()
        {
            OnHideBlockingPopup?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Reports the default support metric with the referer set to the Null form parameter.
        /// Subclasses override it to report their own referer.
        /// </summary>
        protected virtual void ReportWriteSupportMetrica()
        {
            ReportMetricaEvent(MetrikaEvents.SupportNewMessageScreenOpen,
                new MetricaParameter
                {
                    Parameters =
                    {
                        {MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Null}
                    }
                });
        }

        protected virtual void DoWriteToSupportCommand(string source)
        {
            // Only one support request may be in flight until the screen is activated again, and
            // Activated resets the lock to 0. When the host is unreachable, the lock is released,
            // so the retry from the popup can run.
            if (Interlocked.CompareExchange(ref _newMessageLock, 1, 0)!=0)
            {
                return;
            }
            if(!CheckHostReachability(() => DoWriteToSupportCommand(source)))
            {
                Interlocked.Exchange(ref _newMessageLock, 0);
                return;
            }
            // The metric is reported before the session check, so it is sent even when no chat
            // screen opens because the session id is missing.
            ReportWriteSupportMetrica();
            if (Session.Instance.SessionId.HasValue())
            {
                ShowViewModel<OmniChatWebViewModel>(new { transitionSource = source });
            }
        }

        /// <summary>
        /// Reports the filter-open metric, using the parameter or the Null value as referer, and
        /// stores the transition source, which defaults to Main. Both happen before the auth check,
        /// so they run for unauthorized users too.
        /// </summary>
        protected virtual void DoHeadsetCommand(string parameter)
        {
            ReportMetricaEvent(MetrikaEvents.Params.EventsWithSupportFilterOpen, parameter ?? MetrikaEvents.SupportFormsParams.Null, MetrikaEvents.Params.Referer);
            Settings.TransitionSource = parameter ?? MetrikaEvents.SupportFormsParams.Main;

            if (IsUnauthorized)
            {
                ShowAlert(StringResources.OmniChat_IsUnauthorized);
            }
            else
            {
                // On iOS, when the screen was opened from the feed, it switches the feed section
                // through a presentation hint instead of pushing a new FeedViewModel. Otherwise it
                // opens FeedViewModel on tab 2 with source "Feedback". Both paths first set the
                // feed filter to Feedback.
                if (Mvx.Resolve<ITargetPlatform>().IsIosPlatform() && IsFromFeed)
                {
                    Settings.FeedFilter = FeedType.Feedback;
                    ChangePresentation(new OpenMenuItemHint(Section.Feed));
                }
                else
                {
                    Helpers.Settings.FeedFilter = FeedType.Feedback;
                    ShowViewModel<FeedViewModel>(new { tab = 2, source = "Feedback" });
                }
            }
        }

        /// <summary>
        /// Default support text without debt details. Subclasses that have a debt can override it.
        /// </summary>
        protected virtual string GetSupportTextInternal()
        {
            return GetSupportText(null);
        }

        protected virtual void DoRefreshCommand()
        {
            RefreshComplete?.Invoke(this, true);
        }

        public bool Validate()
        {
            return Validate(true);
        }
        /// <summary>
        /// This overload always shows the alert when validation fails, running the callback on its
        /// action. Unlike Validate(subject, showAlert), it does not raise OnFormNotValid.
        /// </summary>
        public bool Validate(Action callback)
        {
            _errorCollection = GetValidationErrors(this);
            if (!Validate(_errorCollection))
            {
                OnError(_errorCollection.Format(), callback);
            }

            return _errorCollection.IsValid;
        }

        /// <summary>
        /// The parameterless Validate reaches here with showAlert set to true. Subclasses override
        /// it to validate something other than the view model itself.
        /// </summary>
        public virtual bool Validate(bool showAlert)
        {
            return Validate(this, showAlert);
        }

        public bool Validate(object subject, string title = "")
        {
            return Validate(subject, true, title);
        }

        /// <summary>
        /// An enumerable subject is validated item by item, and all errors are merged into one new
        /// collection. Any other subject is validated as a whole. When validation fails and
        /// showAlert is true, the formatted errors are shown as an alert with the given title, and
        /// OnFormNotValid is raised with the collection.
        /// </summary>
        public bool Validate(object subject, bool showAlert, string title = "")
        {
            if (subject is IEnumerable)
            {
                _errorCollection = new ErrorCollection(new List<IErrorInfo>());
                foreach (var subj in (subject as IEnumerable))
                {
                    _errorCollection.AddRange(GetValidationErrors(subj));
                }
            }
            else
            {
                _errorCollection = GetValidationErrors(subject);
            }

            if (!Validate(_errorCollection))
            {
                if (showAlert)
                {
                    OnError(_errorCollection.Format(), null, title);
                    OnFormNotValid?.Invoke(this, _errorCollection);
                }
            }

            return _errorCollection.IsValid;
        }

        /// <summary>
        /// Hook that decides whether the failure path runs. The public overloads still return the
        /// collection's own IsValid, so an override here changes only whether the alert and event
        /// fire.
        /// </summary>
        protected virtual bool Validate(IErrorCollection errorCollection)
        {
            return errorCollection.IsValid;
        }

        /// <summary>
        /// Delegates to the resolved IValidator. Subclasses override it to add or filter errors.
        /// </summary>
        protected virtual IErrorCollection GetValidationErrors(object subject)
        {
            return _validator.Validate(subject);
        }

        /// <summary>
        /// OnDataLoaded is raised before IsDataLoaded becomes true, so handlers still see the old
        /// flag value.
        /// </summary>
        protected virtual void DataLoaded()
        {
            OnDataLoaded?.Invoke(this, new EventArgs());
            IsDataLoaded = true;
        }

        /// <summary>
        /// All error and warning paths end in ShowAlert, so they follow its visibility rule.
        /// </summary>
        protected virtual void OnError(string error, Action onError = null, string title = "", string okText = null)
        {
            ShowAlert(error, okText, onError, title);
        }

        /// <summary>
        /// Uses the error's message as the body and its title as the alert title.
        /// </summary>
        protected virtual void OnError(Error error, Action onError = null)
        {
            OnError(error.Message, onError, error.Title);
        }

        protected virtual void OnWarning(string warning, Action onClose = null, string title = "")
        {
            ShowAlert(warning, null, onClose, title);
        }

        /// <summary>
        /// An empty okText falls back to the Close resource. The alert is always queued, but it is
        /// shown on the main thread only when IsVisible is true at call time.
        /// </summary>
        protected void ShowAlert(string message, string okText = null, Action OnAction = null, string title = "")
        {
            if (string.IsNullOrEmpty(okText))
            {
                okText = StringResources.Close;
            }
            _alertsQueue.Enqueue(new AlertConfig
            {
                Title = title,
                Message = message,
                OkText = okText,
                OnAction = OnAction
            });
            if(IsVisible == true) 
            {
                Dispatcher.RequestMainThreadAction(() => Mvx.Resolve<IUserDialogs>().Alert(_alertsQueue.Dequeue()));
            }
        }

        /// <summary>
        /// Wraps the Mvx reachability plugin. The default host is used when none is given.
        /// </summary>
        protected bool IsHostReachable(string host = "http://ya.ru/")
        {
            return _reachability.IsHostReachable(host);
        }

        /// <summary>
        /// When the host is unreachable, one feedback path is chosen. It shows the blocking popup
        /// on the main thread if one was requested and a view listens; otherwise it raises
        /// NoNetworkConnection with the title if snackAlert is set; otherwise it shows an alert
        /// with onClose. It returns the reachability result in every case. The error built here has
        /// code "1001", the code that CheckServiceResponseInternal exempts from title replacement.
        /// </summary>
        protected virtual bool CheckHostReachability(bool blockingPopup = false, Action onClose = null, string host = "http://ya.ru/",
            bool snackAlert = false, string title = "Отсутствует подключение к интернету")
        {
            var reachable = IsHostReachable(host);
            if (!reachable)
            {
                var noInternerError = new Error
                {
                    Code = "1001",
                    Title = "Нет соединения.",
                    Message = "Проверьте подключение к интернету и попробуйте ещё раз"
                };
                if (blockingPopup && OnShowBlockingPopup != null)
                {
                    Dispatcher.RequestMainThreadAction(() =>
                        OnShowBlockingPopup(this, new CommonErrorDecor(noInternerError)));
                }
                else
                {
                    if (snackAlert)
                    {
                        NoNetworkConnection?.Invoke(this, title);
                    }
                    else {
                        OnError(noInternerError.Message, onClose);
                    }
                }
            }
            return reachable;
        }

        /// <summary>
        /// checks if host is reachable and sets repeat action
        /// </summary>
        /// <param name="onRepeat">error popup action</param>
        /// <returns></returns>
        protected virtual bool CheckHostReachability(Action onRepeat)
        {
            // Unlike the other overload, this shows no alert when no view listens to
            // OnShowBlockingPopup, so the caller only gets false. When a view does listen, the
            // popup carries onRepeat so the action can be retried.
            var reachable = IsHostReachable();
            if (!reachable)
            {
                var noInternerError = new Error
                {
                    Code = "1001",
                    Title = "Нет соединения.",
                    Message = "Проверьте подключение к интернету и попробуйте ещё раз"
                };
                if (OnShowBlockingPopup != null)
                {
                    Dispatcher.RequestMainThreadAction(() =>
                        OnShowBlockingPopup(this, new CommonErrorDecor(noInternerError) { OnRepeat = onRepeat }));
                }
            }
            return reachable;
        }

        /// <summary>
        /// The public overloads differ only in the callbacks they pass. The overload that takes
        /// onRepeat and a title always asks for the blocking popup.
        /// </summary>
        public virtual bool CheckServiceResponse(BaseServiceResponse response, bool blockingPopup = false, string title = null)
        {
            return CheckServiceResponseInternal(response, null, null, blockingPopup, title);
        }

        public virtual bool CheckServiceResponse(BaseServiceResponse response, Action onError, bool blockingPopup = false, string title = null)
        {
            return CheckServiceResponseInternal(response, onError, null, blockingPopup, title);
        }

        public virtual bool CheckServiceResponse(BaseServiceResponse response, Action onRepeat, string title)
        {
            return CheckServiceResponseInternal(response, null, onRepeat, true, title);
        }

        /// <summary>
        /// Returns true only for a non-null response without an error, or for the mail settings
        /// special case. Every other path shows something or navigates, then returns false. The
        /// checks run in order: a null response, then the error codes "6", "204", "401" and "17",
        /// then the choice between popup and alert. A successful response is passed to the
        /// common-objects service before the method returns.
        /// </summary>
        private bool CheckServiceResponseInternal(BaseServiceResponse response, Action onError = null, Action onRepeat = null, bool blockingPopup = false, string title = null)
        {
            if (response == null)
            {
                OnError(StringResources.NetworkError, onError);
                return false;
            }
            if (response.HasError)
            {
                // For a signed-in user on a visible screen other than the pincode one, code "6"
                // opens the pincode screen in reset mode instead of showing the error.
                if (!IsUnauthorized && response.Error.Code == "6" && IsVisible && this is UserPincodeViewModel == false)
                {
                    ShowViewModel<UserPincodeViewModel>(new { toReset = true });
                    return false;
                }
                // On the mail settings screen, code "204" counts as success, but the response is
                // not passed to the common-objects service.
                if (!IsUnauthorized && response.Error.Code == "204" && this is MailSettingsViewModel)
                {
                    return true;
                }
                // Code "401" clears auth data and opens login but does not return, so the error is
                // still shown below and the method returns false.
                if (!IsUnauthorized && response.Error.Code == "401")
                {
                    Helpers.Settings.ClearAuthorizationData();
                    ShowViewModel<LoginViewModel>(new { first = true });
                }
                // Code "17" always gets a plain alert, even when a blocking popup was requested.
                if (!IsUnauthorized && response.Error.Code == "17")
                {
                    OnError(response.Error, onError);
                    return false;
                }

                // The blocking popup is used only when requested and when some view listens to it;
                // otherwise this falls back to an ordinary alert. Codes containing "VALNOZO" always
                // get an alert, even when a popup was requested.
                if (blockingPopup && OnShowBlockingPopup != null)
                {
                    if (!response.Error.Code.HasValue() || !response.Error.Code.Contains("VALNOZO"))
                    {
                        // A non-empty title replaces the error message and clears the error title,
                        // so the popup shows the caller's text. Errors with code "1001" keep their
                        // own text. This changes the response's Error object in place.
                        if(title.HasValue() && response.Error.Code != "1001")
                        {
                            response.Error.Message = title;
                        }
                        if (title.HasValue() && response.Error.Code != "1001")
                        {
                            response.Error.Title = string.Empty; 
                        }
                        OnShowBlockingPopup(this, new CommonErrorDecor(response.Error) { OnRepeat = onRepeat });
                    }
                    else
                    {
                        OnError(response.Error, onError);
                    }
                }
                else
                {
                    OnError(response.Error, onError);
                }
                return false;
            }

            Mvx.Resolve<ICommonObjectsService>().SetObjectIfRequiredType(response);
            return true;
        }

        /// <summary>
        /// Checks several responses as one. An empty or null array returns false with no feedback.
        /// Each successful response is stored as soon as it is reached. A null element stops the
        /// loop and reports a network error, so later responses are not processed. Among failed
        /// responses the first is kept unless a later one has code "401" or "6", which replaces it;
        /// for example, errors with codes "5", "401" and "7" report "401". Only that single failure
        /// is passed on.
        /// </summary>
        protected bool CheckManyServiceResponse(bool blockingPopup, Action onError, Action onRepeat, string title = null, params BaseServiceResponse[] responses)
        {
            if (responses == null || responses.Length == 0)
            {
                return false;
            }
            BaseServiceResponse failedResponse = null;
            for (int i = 0; i < responses.Length; i++)
            {
                if (responses[i] == null)
                    return CheckServiceResponseInternal(null, onError, onRepeat, blockingPopup, title);
                if (responses[i].HasError)
                {
                    if (failedResponse == null || responses[i].Error.Code == "401" || responses[i].Error.Code == "6")
                        failedResponse = responses[i];
                }
                else Mvx.Resolve<ICommonObjectsService>().SetObjectIfRequiredType(responses[i]);
            }

            if (failedResponse != null)
                return CheckServiceResponseInternal(failedResponse, onError, onRepeat, blockingPopup, title);
            return true;
        }

        /// <summary>
        /// While the popup for the GeoForFastWork permission is shown, back dismisses the popup as
        /// discarded instead of closing the screen.
        /// </summary>
        protected virtual void DoGoBackCommand()
        {
            if(ComposedPermissionDecor != null && IsPermissionBlockingPopupVisible && ComposedPermissionDecor.Entity.Type == Helpers.PermissionType.GeoForFastWork)
            {
                HideRequirePermDialogCommand.Execute(null);
                return;
            }

            Close(this);
        }

        protected virtual void DoSkipCommand()
        {

        }
        /// <summary>
        /// Passes this view model's runtime type name as the from parameter.
        /// </summary>
        protected void DoRegionSelect()
        {
            _regionChangeAttempted = true;
            ShowViewModel<RegionDetailsViewModel>(new { from = GetType().Name });
        }

        #region metrica

        /// <summary>
        /// Every ReportMetricaEvent overload does nothing when eventName has no value. This one
        /// sends a single key/value pair, with the key defaulting to "parameter".
        /// </summary>
        protected void ReportMetricaEvent(string eventName, string singleParameterValue, string parameterName = "parameter")
        {
            if (eventName.HasValue())
            {
                var parameter = new MetricaParameter();
                parameter.Parameters.Add(parameterName, singleParameterValue);
                _metrica.ReportEvent(eventName, parameter);
            }
        }

        /// <summary>
        /// When param2value is set, the event carries nested JSON of the form {param1: {param2:
        /// param2value}}; for example, ("E", "a", "b", "c") sends {"a":{"b":"c"}}. When it is not
        /// set, param2 becomes the value of a flat param1 entry.
        /// </summary>
        protected void ReportMetricaEvent(string eventName, string param1, string param2, string param2value)
        {
            if (eventName.HasValue())
            {
                if (param2value.HasValue())
                {
                    var paramsForJson = new Dictionary<string, Dictionary<string, string>>();
                    var secondLevel = new Dictionary<string, string>();
                    secondLevel.Add(param2, param2value);
                    paramsForJson.Add(param1, secondLevel);
                    var json = SerializeHelper.SerializeToJson(paramsForJson);
                    _metrica.ReportEvent(eventName, json);
                }
                else
                {
                    var parameter = new MetricaParameter();
                    parameter.Parameters.Add(param1, param2);
                    _metrica.ReportEvent(eventName, parameter);
                }
            }
        }

        protected void ReportMetricaEvent(string eventName, MetricaParameter parameter, bool authorized)
        {
            if (eventName.HasValue())
            {
                _metrica.ReportEvent(eventName, parameter, authorized);
            }
        }

        protected void ReportMetricaEvent(string eventName, MetricaParameter parameter)
        {
            if (eventName.HasValue())
            {
                _metrica.ReportEvent(eventName, parameter);
            }
        }

        protected void ReportMetricaEvent(string eventName, bool authorized)
        {
            if (eventName.HasValue())
            {
                _metrica.ReportEvent(eventName, authorized);
            }
        }

        protected void ReportMetricaEvent(string eventName)
        {
            if (eventName.HasValue())
            {
                _metrica.ReportEvent(eventName);
            }
        }

        /// <summary>
        /// Reports a new empty Exception when none is given, so the error name is always sent.
        /// </summary>
        protected void ReportMetricaError(string errorName, Exception ex = null)
        {
            var exception = ex ?? new Exception();
            _metrica.ReportError(errorName, exception);
        }
        #endregion

        public virtual void Dispose()
        {
        }

        #region MapComponents

        /// <summary>
        /// Public delegate field, not an event. DoRefreshCommand invokes it with true.
        /// </summary>
        public EventHandler<bool> RefreshComplete;
        /// <summary>
        /// Map component resolved in the constructor. Its IsRegionDefined drives RegionNotSelected
        /// and RegionTitle.
        /// </summary>
        protected readonly IMapComponent frv;

        /// <summary>
        /// When no region is defined, location watching is shut down before auto-definition is
        /// awaited, with the signed-in state passed in. The region notifications are raised either
        /// way, so bound views refresh even when a region already existed. The method is async
        /// void, so callers cannot await its completion.
        /// </summary>
        protected async void TryMapComponentAutoDefineRegion()
        {
            if (!frv.IsRegionDefined)
            {
                frv.ShutDownLocationWatch();

                await frv.TryAutodefineRegionInSettings(!IsUnauthorized);
            }
            RaisePropertyChanged(() => RegionTitle);
            RaisePropertyChanged(() => RegionNotSelected);
        }
        #endregion

        #region Permissions

        /// <summary>
        /// Current permission popup state. It is non-null from ShowPermissionBlockingPopup until
        /// HidePermissionBlockingPopup clears it.
        /// </summary>
        public ComposedPermissionDecor ComposedPermissionDecor { get; protected set; }

        public event EventHandler<bool> HandlePermissionPopupVisibility;
        public bool IsPermissionBlockingPopupVisible
        {
            get { return _isPermissionBlockingPopupVisible; }
            protected set
            {
                _isPermissionBlockingPopupVisible = value;
                RaisePropertyChanged(() => IsPermissionBlockingPopupVisible);
            }
        }

        /// <summary>
        /// Shows the current permission again, wrapping the same entity in a new decor.
        /// </summary>
        public void ShowPermissionBlockingPopup()
        {
            if(ComposedPermissionDecor != null)
                ShowPermissionBlockingPopup(ComposedPermissionDecor.Entity);
        }


        /// <summary>
        /// The decor is set before visibility and notifications, so listeners of
        /// HandlePermissionPopupVisibility already see the new decor.
        /// </summary>
        public void ShowPermissionBlockingPopup(ComposedPermission composedPermission)
        {
            ComposedPermissionDecor = new ComposedPermissionDecor(composedPermission);
            IsPermissionBlockingPopupVisible = true;
            RaisePropertyChanged(() => ComposedPermissionDecor);
            ComposedPermissionDecor.RaiseAllPropertiesChanged();
            HandlePermissionPopupVisibility?.Invoke(this, true);
        }

        /// <summary>
        /// Runs in this order: the visibility flag and event, then the entity callback, then the
        /// decor is cleared. It dereferences ComposedPermissionDecor, so it must run only while one
        /// is set, as DoHideRequirePermDialogCommand and the request path check.
        /// </summary>
        protected virtual void HidePermissionBlockingPopup()
        {
            IsPermissionBlockingPopupVisible = false;
            HandlePermissionPopupVisibility?.Invoke(this, false);
            ComposedPermissionDecor.Entity.CallBack?.Invoke();
            ComposedPermissionDecor = null;
        }

        public ICommand ShowRequirePermDialogCommand
        {
            get
            {
                _showRequirePermDialogCommand =
                    _showRequirePermDialogCommand ?? new MvxCommand(DoShowRequirePermDialogCommand);
                return _showRequirePermDialogCommand;
            }
        }

        /// <summary>
        /// Backed by _proceedFromPermissionCommand and runs DoHideRequirePermDialogCommand.
        /// </summary>
        public ICommand HideRequirePermDialogCommand
        {
            get
            {
                _proceedFromPermissionCommand = _proceedFromPermissionCommand ?? new MvxCommand(DoHideRequirePermDialogCommand);
                return _proceedFromPermissionCommand;
            }
        }

        /// <summary>
        /// For GeoForFastWork, Android opens the app settings, and other platforms pass the popup
        /// plugin both the discard action and the hide action; no permission is requested here. For
        /// other permissions, the permission is requested when the helper says a rationale should
        /// be shown. Otherwise the plugin popup for the type is shown.
        /// </summary>
        private async void DoShowRequirePermDialogCommand()
        {
            if (ComposedPermissionDecor != null)
            {
                if (ComposedPermissionDecor.Entity.Type == PermissionType.GeoForFastWork)
                {
                    if (Mvx.Resolve<ITargetPlatform>().IsAndroidPlatform())
                    {
                        CrossPermissions.Current.OpenAppSettings();
                    }
                    else
                    {
                        Mvx.Resolve<IPermissionPopupPlugin>().ShowPopup(ComposedPermissionDecor.Entity.Type,
                            DoHideRequirePermDialogCommand, HidePermissionBlockingPopup);
                    }
                    return;
                }
                var shouldShowRationaleTask = PermissionsCheckHelper.GetInstance().ShouldShowRequestPermissionRationaleAsync(ComposedPermissionDecor.Entity.NativePermission);
                if (await shouldShowRationaleTask)
                {
                    var result = await CrossPermissions.Current.RequestPermissionsAsync(ComposedPermissionDecor.Entity.NativePermission);
                    // The decor is checked again after the await because it may have been cleared
                    // while the request was pending. A missing or non-granted result marks the
                    // popup as discarded, while a grant calls HidePermissionOnGranted. The popup
                    // is hidden in both cases.
                    if (ComposedPermissionDecor != null)
                    {
                        if (!result.ContainsKey(ComposedPermissionDecor.Entity.NativePermission)
                            || result[ComposedPermissionDecor.Entity.NativePermission] !=
                            PermissionStatus.Granted)
                        {
                            ComposedPermissionDecor.Entity.SetPopupDiscarded();
                        }
                        else
                        {
                            HidePermissionOnGranted();
                        }

                        HidePermissionBlockingPopup();
                    }
                }
                else
                {
                    Mvx.Resolve<IPermissionPopupPlugin>().ShowPopup(ComposedPermissionDecor.Entity.Type);
                }
            }
        }
        
        /// <summary>
        /// Hook run after a permission is granted from the popup, before the popup is hidden. It is
        /// empty by default.
        /// </summary>
        public virtual void HidePermissionOnGranted()
        {
        }

        /// <summary>
        /// Lets subclasses raise the event, which only this class can invoke directly.
        /// </summary>
        protected void InvokeHandlePermissionPopupVisibility(bool visible)
        {
            HandlePermissionPopupVisibility?.Invoke(this, visible);
        }

        /// <summary>
        /// Does nothing when no decor is set. Otherwise it marks the popup as discarded and hides
        /// it, which also runs the entity callback.
        /// </summary>
        protected virtual void DoHideRequirePermDialogCommand()
        {
            if (ComposedPermissionDecor == null)
            {
                return;
            }
            ComposedPermissionDecor.Entity.SetPopupDiscarded();

            HidePermissionBlockingPopup();
        }

        #endregion

        /// <summary>
        /// Turns a string such as "ServiceDetails?epguId=5&amp;x=1" into a lookup of
        /// ServiceDetailsViewModel with parameters epguId and x. All whitespace is removed first,
        /// and only the text between the first and second '?' is parsed. A pair without '=' or a
        /// duplicate key throws inside the try and is traced; parameters added before it are kept.
        /// fallbackUrl is added only when a query exists and parsing reaches it. Returns false for
        /// blank input or an unknown view model name.
        /// </summary>
        protected bool TryNavigate(string navString, string fallbackUrl = null)
        {
            if (string.IsNullOrWhiteSpace(navString)) return false;
            navString = Regex.Replace(navString, @"\s+", "");
            string[] strings = navString.Split('?');
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            if (strings.Length > 1)
            {
                try
                {
                    foreach (string s in strings[1].Split('&'))
                    {
                        string[] p = s.Split('=');
                        parameters.Add(p[0], p[1]);
                    }
                    if (!string.IsNullOrEmpty(fallbackUrl))
                    {
                        parameters.Add("fallbackUrl", fallbackUrl);
                    }
                }
                catch (Exception ex)
                {
                    Mvx.Trace($"Error parsing search result parameters: {navString}");
                }
            }

            Type intentType;
            return Mvx.Resolve<IMvxViewModelByNameLookup>()
                       .TryLookupByName(strings[0] + "ViewModel", out intentType)
                   && NavigateInternal(intentType, parameters);
        }

        /// <summary>
        /// Adjusts the target before showing it. SupportQuestionDetailsViewModel gets
        /// simpleSearch=true unless it is already given. ServiceDetailsComplexViewModel is replaced
        /// with WebFormServiceViewModel when its epguId has no passports in the catalog container.
        /// A WebFormServiceViewModel target is shown only when CheckWebFormServVmCanNavigate finds
        /// the service. The dictionary passed in is modified.
        /// </summary>
        protected bool NavigateInternal(Type vm, Dictionary<string, string> vmParams)
        {
            if (vm == typeof(SupportQuestionDetailsViewModel) && !vmParams.ContainsKey("simpleSearch"))
            {
                vmParams.Add("simpleSearch", "true");
            }
            if (vm == typeof(ServiceDetailsComplexViewModel))
            {
                CatalogServicesContainer catalogServicesContainer = Mvx.Resolve<CatalogServicesContainer>();
                if (catalogServicesContainer != null && vmParams.ContainsKey("epguId") && catalogServicesContainer.GetPassportsByEpguId(vmParams["epguId"]) == null)
                {
                    vm = typeof(WebFormServiceViewModel);
                }
            }
            if (vm == typeof(WebFormServiceViewModel))
            {
                if (!CheckWebFormServVmCanNavigate(vm, vmParams))
                {
                    return false;
                }
            }
            ShowViewModel(vm, vmParams);
            return true;
        }


        /// <summary>
        /// Finds the service for a web form. passportEpguId falls back to epguId, and the lookup
        /// key is "passport/serviceEpguId", or just the passport when there is no service id.
        /// targetId is tried when the key finds nothing. Returns false when neither lookup
        /// succeeds.
        /// </summary>
        private bool CheckWebFormServVmCanNavigate(Type vm, Dictionary<string, string> vmParams)
        {
            string passport = vmParams.ContainsKey("passportEpguId") ? vmParams["passportEpguId"] : null;
            string epguId = vmParams.ContainsKey("epguId") ? vmParams["epguId"] : null;
            string targetId = vmParams.ContainsKey("targetId") ? vmParams["targetId"] : null;
            string serviceEpguId = vmParams.ContainsKey("serviceEpguId") ? vmParams["serviceEpguId"] : null;
            if(passport == null)
                passport = epguId;

            // When the service id is longer than the passport id, the two are swapped so the
            // longer one becomes the passport part. For example, passport "10" and service "1005"
            // give the key "1005/10".
            if (serviceEpguId.HasValue() && passport.HasValue() && serviceEpguId.Length > passport.Length)  //need check to prevent crashes from push with wrond ids
            {
                string buff = serviceEpguId;
                serviceEpguId = passport;
                passport = buff;
            }

            CatalogServicesContainer catalogServicesContainer = Mvx.Resolve<CatalogServicesContainer>();
            string key = serviceEpguId.HasValue() ? $"{passport}/{serviceEpguId}": passport;
            if (key.HasValue() && catalogServicesContainer.GetServiceByEpguId(key) != null)
            {
                return true;
            }
            else if (targetId.HasValue() && catalogServicesContainer.GetServiceByTargetId(targetId) != null)
            {
                return true;
            }

            return false;
        }

    }
}
