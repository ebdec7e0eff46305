using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Component;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Cache;
using SolnoLor.Data.Repository;

namespace SolnoLor.Common.ViewModels.Feed
{
    public class FeedViewModel : BusyCapableViewModel
    {
        protected readonly IFeedContentProvider _feedContentProvider;
        private readonly IGepsContentProvider _gepsContentProvider;
        private readonly InformersContainer _informersContainer;
        private IMvxMessenger _messenger;

        #region commands

        private MvxCommand _clearFilterCommand;
        private MvxCommand _showHideSearchCommand;
        private MvxCommand _selectNotificationCommand;
        private MvxCommand _showOnlyUnreadedCommand;
        private MvxCommand _loadFeedPortionCommand;
        private MvxCommand _markAllAsReadedCommand;
        private MvxCommand<object> _filterCommand;
        private MvxCommand _supportCommand;
        private MvxCommand<FeedItemDecor> _selectFeedItemCommand;
        private MvxCommand<FeedItemDecor> _deleteItemCommand;

        #endregion

        #region fields

        private string _searhText;
        private string _passCode;
        private string _epguCode;
        protected readonly int COUNT_PER_PAGE = 20;
        private FeedType _currentFilter;
        private bool _isSearchVisible = true;
        private GetFeedCountersResponse _feedCounters;
        private MvxSubscriptionToken _updateFeedItemSubscriptionToken;
        private PersonalDataDecor _personalData;
        private int _unreadCount;
        protected bool _searching;
        protected bool _dataUpdated;
        private bool _isGepsTurnedOn;
        protected bool _isFromSupport;
        private bool _viewOnlyUnread;
        protected List<string> _orderPaymentsFilter;
        protected ObservableCollection<FeedItemDecor> _feedItems = new ObservableCollection<FeedItemDecor>();
        public EventHandler<bool> DeleteRestore;
        public Action<bool> ShowBlockViewEmployeeAccess;
        private bool _unpaidMetricaReported;

        #endregion

        public FeedViewModel(IFeedContentProvider feedContentProvider, IGepsContentProvider gepsContentProvider, IMvxMessenger messenger, InformersContainer informersContainer)
        {
            _feedContentProvider = feedContentProvider;
            _gepsContentProvider = gepsContentProvider;
            _messenger = messenger;
            _informersContainer = informersContainer;
        }

        #region public properties

        /// <summary>
        /// The header and the disclaimer never show together. The disclaimer wins whenever a
        /// non-banner notification is active.
        /// </summary>
        public bool IsHeaderVisible => !IsDisclaimerVisible && IsDataLoaded;

        public virtual bool IsBannerVisible =>
            NotificationType == FeedNotificationType.BannerGepsOnlineDelivery
            || NotificationType == FeedNotificationType.BannerGepsUserLevel0
            || NotificationType == FeedNotificationType.BannerGepsUserLevel1
            || NotificationType == FeedNotificationType.BannerWriteToSupport
            || NotificationType == FeedNotificationType.BannerHasUnpaidDebts;

        /// <summary>
        /// Any notification that is not a banner kind is a disclaimer. So None is the only value
        /// that shows neither.
        /// </summary>
        public bool IsDisclaimerVisible => !IsBannerVisible && NotificationType != FeedNotificationType.None;

        public FeedNotificationType NotificationType
        {
            get
            {
                var isPassedMaintenance = Mvx.Resolve<ITargetPlatform>().Platform == Platform.Ipad || Mvx.Resolve<ITargetPlatform>().Platform == Platform.DroidTab;

                // On phones nothing is shown until a load finishes. This keeps a prompt from
                // flashing before the data arrives.
                if (!IsDataLoaded && !isPassedMaintenance)
                    return FeedNotificationType.None;

                // On an empty feed the notification is chosen per filter. A non-empty feed only
                // ever yields a banner kind or None.
                if (_feedItems == null || !_feedItems.Any())
                {
                    // On tablets the first check above does not return early, so an empty feed
                    // that was never loaded still resolves to None here rather than to a
                    // per-filter prompt.
                    if (!IsDataLoaded && isPassedMaintenance)
                        return FeedNotificationType.None; //В случае, когда у планшетного приложения на вкладке "Важное" уже была загрузка,
                                                          //она отработала с ошибкой, оставляя пустую ленту, чтобы одна фиг грузились самые важные сообщения
                                                          //затем мы переходим в Каталог и из него уже обратно на Важoе, и тогда в этом случае не ждем полноценной перезагрузки данных, а
                                                          //взаимодействуем со совсем пустой лентой, в обход не самых важных настроечных уведомлений

                    switch (_currentFilter)
                    {
                        // The order matters: missing SNILS, then an unconfirmed profile, then
                        // online delivery off, then plain no data. Each step assumes the one
                        // before it passed. As in the banner branch below, null personal data
                        // skips the first two checks.
                        case FeedType.Letters:
                            if (_personalData != null && !_personalData.Snils.HasValue())
                                return FeedNotificationType.GepsUserLevel0;
                            if (_personalData?.IsConfirmedProfile == false)
                                return FeedNotificationType.GepsUserLevel1;
                            if (!_isGepsTurnedOn)
                                return FeedNotificationType.GepsOnlineDelivery;
                            return FeedNotificationType.GepsNoData;
                        case FeedType.OrdersPaid:
                            return FeedNotificationType.OrdersNoData;
                        case FeedType.Drafts:
                            return FeedNotificationType.DraftsNoData;
                        case FeedType.Billets:
                            return FeedNotificationType.AppointmentNoData;
                        case FeedType.Bills:
                            return FeedNotificationType.PaymentNoData;
                        case FeedType.Supports:
                            return FeedNotificationType.FeedbackNoData;
                        case FeedType.All:
                            return FeedNotificationType.AllNoData;
                        default:
                            return FeedNotificationType.None;
                    }
                }
                switch (_currentFilter)
                {
                    // Same order as the empty-feed checks, but null personal data skips the first
                    // two banners and falls through to the delivery check.
                    case FeedType.Letters:
                        if (_personalData != null && !_personalData.Snils.HasValue())
                            return FeedNotificationType.BannerGepsUserLevel0;
                        if (_personalData?.IsConfirmedProfile == false)
                            return FeedNotificationType.BannerGepsUserLevel1;
                        if (!_isGepsTurnedOn)
                            return FeedNotificationType.BannerGepsOnlineDelivery;
                        break;
                    case FeedType.Supports:

                        return FeedNotificationType.BannerWriteToSupport;
                    case FeedType.Bills:
                        // The debts banner uses informer data, not feed items, so it can show even
                        // when the bills list has entries.
                        if (CheckUnpaidDebs())
                        {
                            // The banner event is reported once per activation. Activated resets
                            // the flag, and NotificationType is re-read on every binding refresh.
                            if (!_unpaidMetricaReported)
                            {
                                Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.FeedDebtsBannerShowed);
                                _unpaidMetricaReported = true;
                            }
                            return FeedNotificationType.BannerHasUnpaidDebts;
                        }
                        break;
                    // Only Letters, Supports and Bills can produce a banner when the list has
                    // items. Every other filter returns None.
                    default:
                        return FeedNotificationType.None;
                }
                return FeedNotificationType.None;
            }
        }

        public virtual string DisclaimerText
        {
            get
            {
                // A search with no results shows the search prompt instead of any filter prompt.
                // _searching covers a search that was run and whose text has since been cleared.
                if (SearchText.HasValue() || _searching)
                    return StringResources.SearchNoData;

                switch (NotificationType)
                {
                    case FeedNotificationType.FeedbackNoData:
                        // Only the iOS tablet text contains execute tags bound to SupportCommand
                        // and WriteToSupportCommand. Other platforms get a plain link text.
                        if (Mvx.Resolve<ITargetPlatform>().Platform != Platform.Ipad)
                            return "У вас есть вопросы? <br>Посмотрите <u>ответы в Справке</u>";
                        return "У вас есть вопросы? <br>Посмотрите <execute command=\"SupportCommand\">ответы в Справке<br></execute> или <execute command=\"WriteToSupportCommand\">напишите в поддержку</execute>.<br> История ваших обращений<br> будет храниться здесь";
                    case FeedNotificationType.GepsUserLevel0:
                        return "<u>Заполните данные профиля</u> и подтвердите учетную запись, чтобы получать сообщения от органов власти онлайн.";
                    case FeedNotificationType.GepsUserLevel1:
                        return "<u>Подтвердите свою учетную запись</u>, чтобы получать сообщения от органов власти онлайн.";
                    case FeedNotificationType.GepsOnlineDelivery:
                        return "<u>Включите онлайн-доставку заказных писем</u> и укажите адреса доставки, чтобы получать сообщения от органов власти.";
                    case FeedNotificationType.GepsNoData:
                        return "Вы еще не получали писем от органов власти";
                    case FeedNotificationType.PaymentNoData:
                        return "Вы еще не оплачивали задолженности или госпошлины на портале госуслуг. <u>Проверяйте и оплачивайте задолженности</u> любым электронным способом или с помощью банковской квитанции.";
                    case FeedNotificationType.DraftsNoData:
                        return "У вас нет черновиков заявлений на получение госуслуг. Воспользуйтесь <u>Каталогом услуг</u>, чтобы создать и отправить заявление.";
                    case FeedNotificationType.AppointmentNoData:
                        return "Вы еще не записывались на прием в органы власти. Воспользуйтесь <u>Каталогом услуг</u>, чтобы записаться на прием.";
                    case FeedNotificationType.OrdersNoData:
                        return "У вас нет отправленных заявлений на получение госуслуги. Воспользуйтесь <u>Каталогом услуг</u>, чтобы отправить нужное заявление.";
                    case FeedNotificationType.AllNoData:
                        return StringResources.Feed_YouHaveNoFeeds;
                }

                return string.Empty;
            }
        }

        public string BannerHeader
        {
            get
            {
                switch (NotificationType)
                {
                    case FeedNotificationType.BannerGepsOnlineDelivery:
                        return StringResources.FeedBannerHeader_GepsOnlineDelivery;
                    case FeedNotificationType.BannerGepsUserLevel0:
                        return string.Empty;
                    case FeedNotificationType.BannerGepsUserLevel1:
                        return StringResources.FeedBannerHeader_GepsUserLevel1;
                    case FeedNotificationType.BannerWriteToSupport:
                        return StringResources.FeedBannerHeader_WriteToSupport;
                    case FeedNotificationType.BannerHasUnpaidDebts:
                        return string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        public string BannerText
        {
            get
            {
                switch (NotificationType)
                {
                    case FeedNotificationType.BannerGepsOnlineDelivery:
                        return StringResources.FeedBannerText_GepsOnlineDelivery;
                    case FeedNotificationType.BannerGepsUserLevel0:
                        return StringResources.FeedBannerText_GepsUserLevel0;
                    case FeedNotificationType.BannerGepsUserLevel1:
                        return StringResources.FeedBannerText_GepsUserLevel1;
                    case FeedNotificationType.BannerWriteToSupport:
                        return StringResources.FeedBannerText_WriteToSupport;
                    case FeedNotificationType.BannerHasUnpaidDebts:
                        return StringResources.FeedBannerText_HasUnpaidDebts;
                    default:
                        return string.Empty;
                }
            }
        }

        public override string PageTitle
        {
            get
            {
                switch (CurrentFilter)
                {
                    case FeedType.Drafts:
                        return ViewOnlyUnread ? string.Format("{0}: {1}", StringResources.Feed_Unread, StringResources.Draft) : StringResources.Draft;
                    case FeedType.Billets:
                        return ViewOnlyUnread ? string.Format("{0}: {1}", StringResources.Feed_Unread, StringResources.Feed_Equeue) : StringResources.Feed_Equeue;
                    case FeedType.Supports:
                        return ViewOnlyUnread ? string.Format("{0}: {1}", StringResources.Feed_Unread, StringResources.FeedSupport) : StringResources.FeedSupport;
                    case FeedType.Letters:
                        return ViewOnlyUnread ? string.Format("{0}: {1}", StringResources.Feed_Unread, StringResources.GovMail) : StringResources.GovMail;
                    case FeedType.OrdersPaid:
                    case FeedType.OrdersUnpaid:
                        return ViewOnlyUnread ? string.Format("{0}: {1}", StringResources.Feed_Unread, StringResources.Order) : StringResources.Order;
                    case FeedType.Bills:
                        return ViewOnlyUnread ? string.Format("{0}: {1}", StringResources.Feed_Unread, StringResources.Payment) : StringResources.Payment;
                    default:
                        return ViewOnlyUnread ? StringResources.Feed_Unread : StringResources.MyEvents;
                }
            }
        }

        public ObservableCollection<FeedItemDecor> FeedItems
        {
            get { return _feedItems; }
            set
            {
                _feedItems = value;
                RaisePropertyChanged(() => FeedItems);
                RaisePropertyChanged(() => IsPlaceHolderVisible);
            }
        }

        public bool IsSearchVisible
        {
            get { return _isSearchVisible; }
            set
            {
                _isSearchVisible = value;
                RaisePropertyChanged(() => IsSearchVisible);
            }
        }

        public FeedType CurrentFilter
        {
            get { return _currentFilter; }
            // Changing the filter drops the order-payments list and the pass/EPGU codes. That way
            // a filter set by navigation does not leak into the next filter chosen by the user.
            set
            {
                if (_currentFilter != value)
                {
                    _currentFilter = value;
                    _orderPaymentsFilter = null;
                    _epguCode = null;
                    _passCode = null;
                    // Drafts have no unread mode, so switching to Drafts always turns the unread
                    // view off.
                    if (_currentFilter == FeedType.Drafts && ViewOnlyUnread)
                        ViewOnlyUnread = false;
                    RaisePropertyChanged(() => PageTitle);
                    RaisePropertyChanged(() => CurrentFilter);
                    RaisePropertyChanged(() => IsPlaceHolderVisible);
                    RaisePropertyChanged(() => NoDataText);
                    RaisePropertyChanged(() => HasUnreaded);
                    RaisePropertyChanged(() => UnreadCount);
                }
            }
        }

        public bool ViewOnlyUnread
        {
            get { return _viewOnlyUnread; }
            set
            {
                // Toggling unread mode also drops the order-payments filter, because that list
                // only applies to the view it was opened with.
                if (_viewOnlyUnread != value)
                {
                    _viewOnlyUnread = value;
                    _orderPaymentsFilter = null;
                    RaisePropertyChanged(() => PageTitle);
                    RaisePropertyChanged(() => ViewOnlyUnread);
                    RaisePropertyChanged(() => UnreadButtonLabel);
                    RaisePropertyChanged(() => MarkButtonLabel);
                }
            }
        }

        public string SearchText
        {
            get { return _searhText; }
            set
            {
                _searhText = value;
                RaisePropertyChanged(() => SearchText);
                RaisePropertyChanged(() => NoDataText);
                RaisePropertyChanged(() => DisclaimerText);
                RaisePropertyChanged(() => IsPlaceHolderVisible);
            }
        }

        public int UnreadCount
        {
            get { return _unreadCount; }
            set
            {
                _unreadCount = value;
                RaisePropertyChanged(() => HasUnreaded);
                RaisePropertyChanged(() => UnreadCount);
                RaisePropertyChanged(() => UnreadButtonLabel);
            }
        }

        /// <summary>
        /// The unread toggle is hidden for drafts and while an order-payments filter is active. In
        /// unread mode it stays visible even at zero, so the user can switch back.
        /// </summary>
        public bool HasUnreaded => CurrentFilter != FeedType.Drafts && (ViewOnlyUnread || _unreadCount > 0) && _orderPaymentsFilter == null;

        public string UnreadButtonLabel
        {
            get
            {
                switch (Mvx.Resolve<ITargetPlatform>().Platform)
                {
                    case Platform.Ipad:
                        return ViewOnlyUnread ? "Показать все" : "Только новые";
                    case Platform.Droid:
                        // The count uses the "# ##0" format, which groups thousands with a space.
                        // For example, 1234 becomes "1 234".
                        return ViewOnlyUnread ? "Показать все" : "Новых: {0}".F(_unreadCount.ToString("# ##0"));
                }
                return string.Empty;
            }
        }

        public string MarkButtonLabel => ViewOnlyUnread ? "Прочитать" : "Прочитать все";

        /// <summary>
        /// A null collection counts as empty, so the placeholder shows before the first load.
        /// </summary>
        public bool IsPlaceHolderVisible => _feedItems == null || _feedItems.Count() < 1;

        public string NoDataText
        {
            get
            {
                if (SearchText.HasValue())
                    return StringResources.SearchNoData;
                switch (CurrentFilter)
                {
                    case FeedType.Drafts:
                        return StringResources.Feed_YouHaveNoDrafts;
                    case FeedType.Billets:
                        return StringResources.Feed_YouHaveNoEqueues;
                    case FeedType.Supports:
                        return StringResources.Feed_YouHaveNoFeedbacks;
                    case FeedType.OrdersPaid:
                        return StringResources.Feed_YouHaveNoOrders;
                    case FeedType.Bills:
                        return StringResources.Feed_YouHaveNoPayments;
                    case FeedType.All:
                    default:
                        return StringResources.Feed_YouHaveNoFeeds;
                }
            }
        }

        public bool CanLoadMore
        {
            get
            {
                // No paging until counters are loaded and at least one item is present.
                if (_feedCounters == null || FeedItems == null || !FeedItems.Any())
                    return false;

                // Paging stops when the loaded count reaches the server total for the current
                // view. For example, with 20 items loaded and a total of 45, more can load; at 45
                // it stops.
                if (CurrentFilter == FeedType.All)
                    return FeedItems.Count < (ViewOnlyUnread ? _feedCounters.NeededUnreadTotal(_feedContentProvider.UNREAD_FEED_TYPES) : _feedCounters.Total);
                var currentCounter = _feedCounters.Counter.FirstOrDefault(x => x.Type == CurrentFilter);
                if (currentCounter != null)
                    return FeedItems.Count < (ViewOnlyUnread ? currentCounter.Unread : currentCounter.Total);

                // A filter with no counter entry always allows another page. Paging then ends only
                // when a server response returns no items.
                return true;
            }
        }

        public ICommand FilterCommand
        {
            get
            {
                _filterCommand = _filterCommand ?? new MvxCommand<object>(DoFilterCommand);
                return _filterCommand;
            }
        }


        public ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
                return _supportCommand;
            }
        }

        public ICommand SelectNotificationCommand
        {
            get
            {
                _selectNotificationCommand = _selectNotificationCommand ?? new MvxCommand(DoSelectNotificationCommand);
                return _selectNotificationCommand;
            }
        }

        public ICommand ClearFilterCommand
        {
            get
            {
                _clearFilterCommand = _clearFilterCommand ?? new MvxCommand(DoClearFilterCommand);
                return _clearFilterCommand;
            }
        }

        public ICommand LoadFeedPortionCommand
        {
            get
            {
                _loadFeedPortionCommand = _loadFeedPortionCommand ?? new MvxCommand(DoLoadFeedPortionCommand);
                return _loadFeedPortionCommand;
            }
        }

        public ICommand SelectFeedItemCommand
        {
            get
            {
                _selectFeedItemCommand = _selectFeedItemCommand ?? new MvxCommand<FeedItemDecor>(DoSelectFeedItemCommand);
                return _selectFeedItemCommand;
            }
        }

        private MvxCommand _closeThisCommand;

        public ICommand CloseThisCommand
        {
            get
            {
                _closeThisCommand = _closeThisCommand ?? new MvxCommand(DoCloseThisCommand);
                return _closeThisCommand;
            }
        }

        public ICommand ShowHideSearchCommand
        {
            get
            {
                _showHideSearchCommand = _showHideSearchCommand ?? new MvxCommand(DoShowHideSearchCommand);
                return _showHideSearchCommand;
            }
        }

        public ICommand ShowOnlyUnreadedCommand
        {
            get
            {
                _showOnlyUnreadedCommand = _showOnlyUnreadedCommand ?? new MvxCommand(DoShowOnlyUnreaded);
                return _showOnlyUnreadedCommand;
            }
        }

        public ICommand MarkAllAsReadedCommand
        {
            get
            {
                _markAllAsReadedCommand = _markAllAsReadedCommand ?? new MvxCommand(DoMarkAllAsReaded);
                return _markAllAsReadedCommand;
            }
        }

        public ICommand DeleteItemCommand
        {
            get
            {
                _deleteItemCommand = _deleteItemCommand ?? new MvxCommand<FeedItemDecor>(DoDeleteItemCommand);
                return _deleteItemCommand;
            }
        }

        #endregion

        #region lifecycle methods

        public void Init(
            string currentFilter, bool isFromSupport,
            bool onlyUnread, bool clearFilterState,
            string orderPayments, string serviceId,
            string passCode, string epguCode)
        {
            _isFromSupport = isFromSupport;
            _passCode = passCode;
            _epguCode = epguCode;

            // An all-uppercase filter name is recased before Enum.TryParse, which is
            // case-sensitive here. For example, "ALL" becomes "All".
            if (currentFilter.HasValue() && currentFilter.ToCharArray().All(x => char.IsUpper(x)))
                currentFilter = currentFilter.UppercaseFirst();

            // A name that does not parse leaves the current filter as it was.
            if (currentFilter.HasValue() && Enum.TryParse(currentFilter, out FeedType result))
            {
                CurrentFilter = result;
                Settings.LastFeedFilter = result;
            }

            // Clearing the filter state overrides any filter parsed above.
            if (clearFilterState)
            {
                CurrentFilter = FeedType.All;
                ViewOnlyUnread = false;
                SearchText = string.Empty;
            }

            // A change of unread mode invalidates the loaded data, so Activated will reload.
            if (_dataUpdated && ViewOnlyUnread != onlyUnread)
            {
                _dataUpdated = false;
            }

            ViewOnlyUnread = onlyUnread;

            // Order-payments navigation always forces the OrdersPaid filter and a reload. The list
            // is '|'-separated, and empty entries are dropped.
            if (orderPayments.HasValue())
            {
                CurrentFilter = FeedType.OrdersPaid;
                _dataUpdated = false;
                // This is set after CurrentFilter, because the CurrentFilter setter clears
                // _orderPaymentsFilter.
                _orderPaymentsFilter = orderPayments.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            // The final filter and unread mode are persisted, covering every path above.
            Settings.LastFeedFilter = CurrentFilter;
            Settings.LastFeedUnreadFilter = ViewOnlyUnread;
        }

        public void RaiseSearchHint()
        {
            RaisePropertyChanged(() => DisclaimerText);
        }

        protected virtual void DoCloseThisCommand()
        {
            Close(this);
        }

        protected virtual void DoSelectNotificationCommand()
        {
            switch (NotificationType)
            {
                case FeedNotificationType.BannerGepsOnlineDelivery:
                case FeedNotificationType.GepsOnlineDelivery:
                    ShowViewModel<MailSettingsViewModel>();
                    break;
                case FeedNotificationType.BannerGepsUserLevel0:
                case FeedNotificationType.GepsUserLevel0:
                    // An unfinished verification resumes its automatic flow instead of starting
                    // the passport step again.
                    if (Settings.VerifiсationInProgress)
                        ShowViewModel<AutoVerificationViewModel>();
                    else
                        ShowViewModel<VerificationPassportViewModel>();
                    break;
                case FeedNotificationType.BannerGepsUserLevel1:
                case FeedNotificationType.GepsUserLevel1:
                    ShowViewModel<Map.MapViewModel>();
                    break;
                case FeedNotificationType.DraftsNoData:
                case FeedNotificationType.AppointmentNoData:
                case FeedNotificationType.OrdersNoData:
                    ShowViewModel<OnlineServicesCatalogViewModel>();
                    break;
                case FeedNotificationType.PaymentNoData:
                    ShowViewModel<DebtsViewModel>();
                    break;
                case FeedNotificationType.FeedbackNoData:
                    DoSupportCommand();
                    break;
                case FeedNotificationType.BannerWriteToSupport:
                    DoWriteToSupportCommand(string.Empty);
                    break;
                case FeedNotificationType.BannerHasUnpaidDebts:
                    Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.FeedDebtsBannerClick);
                    ShowViewModel<DebtsViewModel>();
                    break;
            }
        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded(); // must always call the base
            // Counters are dropped so that the next LoadUnreadCounter fetches them again, even
            // when it is called without refresh.
            _feedCounters = null;

            // The subscription is released in ViewUnloaded. Subscribing again without unloading
            // would replace the token and lose the earlier one.
            _updateFeedItemSubscriptionToken = _messenger.Subscribe<UpdateFeedItemMessage>(OnFeedItemUpdated);

            _informersContainer.TryRefreshPrimaryData();
        }

        public override async void Activated()
        {
            base.Activated(); // must always call the base

            // Lets the debts banner event be reported again on each activation.
            _unpaidMetricaReported = false;

            // A one-shot filter handed over through settings is applied once and then cleared.
            if (Settings.FeedFilter != null)
            {
                CurrentFilter = (FeedType)Settings.FeedFilter;
                Settings.FeedFilter = null;

                // Если запуск процесса отображения ленты был с конкретным фильтром, подразумевается что SearchText там ни когда не было. А если и остался от прошлых запусков, 
                // то это могло приводить к зацикливаниям. Поэтому в данном случае сбрасывается.
                SearchText = null;
            }

            // Opening a single service by pass and EPGU codes always bypasses the cached feed.
            if (_passCode.HasValue() && _epguCode.HasValue())
            {
                Settings.NeedFeedUpdate = true;
            }

            RaisePropertyChanged(() => PageTitle);

            // Reload when nothing is loaded yet or when a forced update is pending. Otherwise the
            // previous list is kept.
            if (!_dataUpdated || Settings.NeedFeedUpdate)
            {
                await LoadFeed();
            }

            // Personal data is fetched after the feed loads. Until then the Letters prompts run
            // with _personalData unset.
            _personalData = await Mvx.Resolve<IProfileComponent>().GetPersonalData();

            // The delivery agreement status is only queried for confirmed profiles. Otherwise
            // _isGepsTurnedOn keeps its last value.
            if (_personalData?.IsConfirmedProfile == true)
            {
                await CheckOnlineGepsStatus();
            }
        }

        protected async Task CheckOnlineGepsStatus()
        {
            var onlineGepsStatusResp = await _gepsContentProvider.GetAgreementStatus();

            if (!onlineGepsStatusResp.HasError)
            {
                // The field update and the property raises are marshalled to the main thread
                // because the binding reads them.
                Dispatcher.RequestMainThreadAction(() =>
                {
                    _isGepsTurnedOn = onlineGepsStatusResp.Data.Status == AgreementStatus.SUBSCRIBED ? true : false;
                    RaiseBannerProperties();
                });
            }
        }

        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
            // Safe to call repeatedly: the token is cleared after unsubscribing.
            if (_updateFeedItemSubscriptionToken != null)
                _messenger.Unsubscribe<UpdateFeedItemMessage>(_updateFeedItemSubscriptionToken);
            _updateFeedItemSubscriptionToken = null;
        }
        protected override async void DoRefreshCommand()
        {
            IsBusy = true;

            // Refresh aborts without an indicator when the host is unreachable. IsBusy is reset
            // first so the refresh control stops.
            if (CheckHostReachability(false, null, "http://ya.ru/", true, "Отсутствует подключение к интернету") == false)
            {
                IsBusy = false;
                return;
            }

            ShowIndicator(StringResources.Loading);
            // Refresh reloads at least one page, or everything already shown. For example, 57
            // loaded items means 57 are requested, and 12 means 20.
            var countItem = FeedItems != null && FeedItems.Count > COUNT_PER_PAGE ? FeedItems.Count : COUNT_PER_PAGE;

            // Refresh always asks the provider to bypass its cache.
            var response = await _feedContentProvider.GetFeeds(countItem,
                null, null, CurrentFilter, SearchText, null, true, ViewOnlyUnread, _orderPaymentsFilter);

            HideIndicator();

            if (CheckServiceResponse(response) && response.Data.Items != null)
            {
                HideBlockingPopup();
                // Records whether this result came from a search, for DisclaimerText and paging.
                _searching = SearchText.HasValue();
                FeedItems = response.Data.Items.Select(x => new FeedItemDecor(x)).ToObservableCollection();
                await LoadUnreadCounter(true);
                RaisePropertyChanged(() => CanLoadMore);
            }
            RaiseBannerProperties();
            base.DoRefreshCommand();
        }

        private async void DoShowHideSearchCommand()
        {
            IsSearchVisible = !IsSearchVisible;
            SearchText = null;
            if (_searching)
                await LoadFeed();
        }

        private async void DoShowOnlyUnreaded()
        {
            ViewOnlyUnread = !ViewOnlyUnread;
            SearchText = null;
            await LoadFeed();
        }

        private void DoMarkAllAsReaded()
        {
            var currentPlatform = Mvx.Resolve<ITargetPlatform>().Platform;

            Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfigExtended
            {
                Message = StringResources.Feed_MarkAllQuestion,
                CancelText = currentPlatform == Platform.Ipad ? StringResources.No.ToUpper() : StringResources.No,
                OkText = currentPlatform == Platform.Ipad ? StringResources.Feed_MarkAllConfirm.ToUpper() : StringResources.Feed_MarkAllConfirm,
                UseOkBoldStyle = true,
                OnAction = async delegate (bool c)
                {
                    if (c)
                    {
                        ShowIndicator(StringResources.InProgress);
                        var type = CurrentFilter == FeedType.All ? "all" : CurrentFilter.ToString();
                        ReportMetricaEvent(MetrikaEvents.FeedEventRead, type.ToLower(), MetrikaEvents.Params.EventTypeParam);
                        var serviceResponse = await _feedContentProvider.MarkAllAsRead(CurrentFilter);
                        if (CheckServiceResponse(serviceResponse))
                        {
                            ViewOnlyUnread = false;
                            Settings.NeedFeedUpdate = true;
                            await ClearFeedCache();
                            await LoadFeed();
                        }
                        HideIndicator();
                    }
                }
            });
        }

        private void DoSupportCommand()
        {
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.FilterEmpty } } });
            ShowViewModel<SupportViewModel>();
        }

        protected override void ReportWriteSupportMetrica()
        {
            switch (NotificationType)
            {
                case FeedNotificationType.BannerWriteToSupport:
                        ReportMetricaEvent(MetrikaEvents.SupportNewMessageScreenOpen, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Filter } } });
                        break;
                case FeedNotificationType.FeedbackNoData:
                        ReportMetricaEvent(MetrikaEvents.SupportNewMessageScreenOpen, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.FilterEmpty } } });
                        break;
            }
        }

        public virtual async Task LoadFeed()
        {
            if (CheckHostReachability(() => LoadFeed()) == false)
                return;
            IsDataLoaded = false;
            ShowIndicator(StringResources.Loading);
            // The pass/EPGU path loads one service's items and forces OrdersPaid. It skips
            // counters, the unread fallback and _dataUpdated.
            if (_passCode.HasValue() && _epguCode.HasValue())
            {
                var response = await _feedContentProvider.GetFeedService(_passCode, _epguCode);
                HideIndicator();

                if (CheckServiceResponse(response, () => LoadFeed(), CommonStrings.ServiceNotAvailable_Feed))
                {
                    FeedItems = response.Data.Items.Select(x => new FeedItemDecor(x)).ToObservableCollection();
                    CurrentFilter = FeedType.OrdersPaid;
                    HideBlockingPopup();
                }
            }
            else
            {
                // The first page only. Settings.NeedFeedUpdate decides whether the provider may
                // answer from its cache.
                var response = await _feedContentProvider.GetFeeds(COUNT_PER_PAGE,
                    null, null, CurrentFilter, SearchText, null, Settings.NeedFeedUpdate, ViewOnlyUnread, _orderPaymentsFilter);

                if (CheckServiceResponse(response, () => LoadFeed(), CommonStrings.ServiceNotAvailable_Feed))
                {
                    Mvx.Trace("Feed items loaded with filter " + CurrentFilter);
                    FeedItems = response.Data.Items.Select(x => new FeedItemDecor(x)).ToObservableCollection();
                    HideBlockingPopup();
                    // An empty unread view falls back to the full feed and loads again. Search
                    // results are exempt, so a search with no matches stays empty. The recursion
                    // ends because the retry runs with ViewOnlyUnread false.
                    if (ViewOnlyUnread && !FeedItems.Any() && !SearchText.HasValue())
                    {
                        ViewOnlyUnread = false;
                        await LoadFeed();
                        return;
                    }
                    else
                        _dataUpdated = true;
                }
                else
                {
                    _dataUpdated = false;
                }

                // Counters are refreshed together with the feed when an update was forced.
                await LoadUnreadCounter(Settings.NeedFeedUpdate);
                HideIndicator();

                // When opened from support the forced-update flag is kept, so later activations
                // keep reloading.
                if (!_isFromSupport)
                {
                    Settings.NeedFeedUpdate = false;
                }

            }
            RaisePropertyChanged(() => CanLoadMore);
            DataLoaded();
            RaiseBannerProperties();
        }

        protected void RaiseBannerProperties()
        {
            RaisePropertyChanged(() => BannerText);
            RaisePropertyChanged(() => BannerHeader);

            RaisePropertyChanged(() => DisclaimerText);
            RaisePropertyChanged(() => IsBannerVisible);
            RaisePropertyChanged(() => IsHeaderVisible);
            RaisePropertyChanged(() => IsDisclaimerVisible);

            RaisePropertyChanged(() => NotificationType);
        }

        private async void DoLoadFeedPortionCommand()
        {
            // Paging is skipped entirely while offline. The message differs from the one used by
            // refresh.
            if(CheckHostReachability(false, null, "http://ya.ru/", true, "Уведомления временно недоступны")==false)
                return;

            ShowIndicator(StringResources.Loading);
            // Paging is by date: the oldest date loaded is sent as the boundary for the next page.
            // Items without a date are ignored.
            var lastDateItem = FeedItems.Where(x => x.Date.HasValue).Min(x => x.Date.Value);

            var response = await _feedContentProvider.GetFeeds(COUNT_PER_PAGE,
                lastDateItem, null, CurrentFilter, _searching ? SearchText : null, null, false, ViewOnlyUnread, _orderPaymentsFilter);

            HideIndicator();

            if (CheckServiceResponse(response))
            {
                var itemsToAdd = response.Data.Items.Select(x => new FeedItemDecor(x)).ToList();
                // Items are appended without removing duplicates, so items sharing the boundary
                // date may come back twice.
                FeedItems.AddRange(itemsToAdd);
                RaisePropertyChanged(() => CanLoadMore);
                RaisePropertyChanged(() => FeedItems);
            }
        }

        private async void OnFeedItemUpdated(UpdateFeedItemMessage message)
        {
            if (FeedItems != null)
            {
                // Only an item that is present and still unread changes local state. The cache is
                // cleared either way.
                var itemToRemove = FeedItems.FirstOrDefault(x => x.Entity.Id.ToString() == message.FeedItemId);
                if (itemToRemove != null && itemToRemove.Unread)
                {
                    // In unread mode a read item leaves the list. If the list empties, the full
                    // feed is loaded and the item is looked up again in the new list.
                    if (ViewOnlyUnread)
                    {
                        if (FeedItems.Contains(itemToRemove))
                            FeedItems.Remove(itemToRemove);
                        if (!FeedItems.Any())
                        {
                            ViewOnlyUnread = false;
                            await LoadFeed();
                            itemToRemove = FeedItems.FirstOrDefault(x => x.Entity.Id.ToString() == message.FeedItemId);
                        }
                        RaisePropertyChanged(() => FeedItems);
                        RaisePropertyChanged(() => IsPlaceHolderVisible);
                    }

                    if (itemToRemove != null)
                        itemToRemove.Unread = false;
                    await LoadUnreadCounter(true);
                }
                await ClearFeedCache();
            }
        }

        private async Task ClearFeedCache()
        {
            try
            {
                var repository = Mvx.Resolve<IBaseEntityRepository<CacheRequestRecord>>();
                // Removes cached request records for this mnemonic so that the next feed request
                // goes to the server. Failures are only traced.
                var requests = await repository.SelectEntitiesByExpAsync(x => x.Mnemonic == 120);

                foreach (var request in requests)
                {
                    await repository.DeleteEntityAsync(request);
                }
            }
            catch (Exception)
            {
                Mvx.Trace("Error while trying to clear feed cache");
            }
        }

        public async Task LoadUnreadCounter(bool refresh = false)
        {
            // Counters are fetched when refresh is asked for or when none are held. Otherwise the
            // cached counters are reused.
            if (refresh || _feedCounters == null)
            {
                var feedInfo = await _feedContentProvider.GetFeedCounters(forceUpdate: refresh);

                if (feedInfo != null && feedInfo.Data != null && !feedInfo.HasError)
                {
                    _feedCounters = feedInfo.Data;
                    GetCurrentCounter();
                    // The app badge always shows the all-feed unread total, whatever filter is
                    // active.
                    Mvx.Resolve<BadgeContainer>().SetCounter(BadgeType.Feed, _feedCounters.NeededUnreadTotal(_feedContentProvider.UNREAD_FEED_TYPES));
                }
            }
            else
                GetCurrentCounter();
        }

        private void GetCurrentCounter()
        {
            // The All filter uses the overall unread total.
            if (CurrentFilter == FeedType.All)
            {
                UnreadCount = _feedCounters.NeededUnreadTotal(_feedContentProvider.UNREAD_FEED_TYPES);
                return;
            }

            var currentCounter = _feedCounters.Counter.FirstOrDefault(x => x.Type == CurrentFilter);

            // Drafts always count as zero unread, and so does a filter missing from the counters.
            if (currentCounter != null && currentCounter.Unread > 0 && CurrentFilter != FeedType.Drafts)
            {
                UnreadCount = currentCounter.Unread;
                return;
            }

            UnreadCount = 0;
        }

        /// <summary>
        /// Keys are filter types, so each filter appears once. All goes first on iOS tablets and
        /// last on Android phones; on other platforms it is absent.
        /// </summary>
        public virtual Dictionary<FeedType, ActionSheetOption> GetOptionsFeed()
        {
            Dictionary<FeedType, ActionSheetOption> options = new Dictionary<FeedType, ActionSheetOption>();

            if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Ipad)
            {
                options.Add(FeedType.All, new ActionSheetOption(StringResources.Feed_AllEvents, async delegate {
                    // Re-selecting the active filter does nothing, so no reload happens.
                    if (CurrentFilter == FeedType.All) return;
                    CurrentFilter = FeedType.All;
                    SearchText = null;
                    IsDataLoaded = false;
                    await LoadFeed();
                }, null));
            }
            options.Add(FeedType.Bills, new ActionSheetOption(StringResources.Payments, async delegate {
                if (CurrentFilter == FeedType.Bills) return;
                CurrentFilter = FeedType.Bills;
                SearchText = null;
                IsDataLoaded = false;
                await LoadFeed();
            }, null));
            options.Add(FeedType.OrdersPaid, new ActionSheetOption(StringResources.Feed_Orders, async delegate {
                if (CurrentFilter == FeedType.OrdersPaid) return;
                CurrentFilter = FeedType.OrdersPaid;
                SearchText = null;
                IsDataLoaded = false;
                await LoadFeed();
            }, null));
            options.Add(FeedType.Drafts, new ActionSheetOption(StringResources.Drafts, async delegate {
                if (CurrentFilter == FeedType.Drafts) return;
                CurrentFilter = FeedType.Drafts;
                SearchText = null;
                IsDataLoaded = false;
                await LoadFeed();
            }, null));
            options.Add(FeedType.Billets, new ActionSheetOption(StringResources.Feed_Equeue, async delegate {
                if (CurrentFilter == FeedType.Billets) return;
                CurrentFilter = FeedType.Billets;
                // Unlike the other options, this one leaves IsDataLoaded as it is. LoadFeed resets
                // it anyway.
                SearchText = null;
                await LoadFeed();
            }, null));
            options.Add(FeedType.Letters, new ActionSheetOption(StringResources.GovMail, async delegate {
                if (CurrentFilter == FeedType.Letters) return;
                CurrentFilter = FeedType.Letters;
                SearchText = null;
                IsDataLoaded = false;
                await LoadFeed();
            }, null));
            options.Add(FeedType.Supports, new ActionSheetOption(StringResources.FeedSupport, async delegate {
                if (CurrentFilter == FeedType.Supports) return;
                CurrentFilter = FeedType.Supports;
                SearchText = null;
                IsDataLoaded = false;
                await LoadFeed();
            }, null));

            if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid)
            {
                options.Add(FeedType.All, new ActionSheetOption(StringResources.Feed_AllEvents, async delegate {
                    if (CurrentFilter == FeedType.All) return;
                    CurrentFilter = FeedType.All;
                    SearchText = null;
                    IsDataLoaded = false;
                    await LoadFeed();
                }, null));
            }
            return options;
        }

        private void DoFilterCommand(object parameter)
        {
            var options = GetOptionsFeed();

            Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfigExtended
            {
                Parameter = parameter,
                SelectedText = options.TryGetValue(CurrentFilter, out var selectedOption) ? selectedOption.Text : null,
                UseDefaultSheet = true,
                UseBottomSheet = true,
                Options = options.Values.ToList(),

                Cancel = new ActionSheetOption(StringResources.Cancel, () => { })
            });
        }

        protected virtual void DoSelectFeedItemCommand(FeedItemDecor feedItemDecor)
        {
            Navigator.Instance.Navigate(feedItemDecor);
        }

        private async Task<bool> CheckFormServiceAvailable(long reestrId, string formMnemonic, string orderId, bool isOldPortal = false)
        {
            CatalogServicesContainer container = Mvx.Resolve<CatalogServicesContainer>();
            await container.LoadCatalog();
            Service service = container.GetServiceByTargetId(reestrId.ToString());
            // Services from the old portal always get the web prompt, even if they are in the
            // catalog.
            if (service != null && !isOldPortal)
            {
                Navigator.Instance.NavigateService(service);
                return true;
            }

            Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
            {
                CancelText = StringResources.Cancel,
                Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                OkText = StringResources.GoTo,
                OnAction = delegate (bool ok)
                {
                    if (ok)
                    {
                        Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
                    }
                }
            });
            // Returns false as soon as the prompt is shown, before the user answers.
            return false;
        }

        private async void DoClearFilterCommand()
        {
            if (CurrentFilter != FeedType.All)
            {
                CurrentFilter = FeedType.All;
                await LoadFeed();
            }
        }

        protected virtual void DoDeleteItemCommand(FeedItemDecor entityToDelete)
        {
            Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
            {
                Message = StringResources.Orders_WantToDeleteOrder,
                OkText = StringResources.Delete,
                CancelText = StringResources.Cancel,
                OnAction = async c =>
                {
                    if (c)
                    {
                        // A non-numeric ExtId skips the deletion and raises no DeleteRestore
                        // event.
                        if (long.TryParse(entityToDelete.Entity.ExtId, out long extId))
                        {
                            // Letters are deleted as mail threads. Every other type is deleted as
                            // an order.
                            var response = entityToDelete.FeedType == FeedType.Letters
                        ? await Mvx.Resolve<IGepsContentProvider>().DeleteThread(extId)
                        : await Mvx.Resolve<IOrderContentProvider>().DeleteOrder(extId);

                            // Only a draft is removed from the local list. For other types the
                            // list is left as it is and only the cache is cleared.
                            if (CheckServiceResponse(response) && entityToDelete.IsDraft)
                            {
                                _feedItems.Remove(entityToDelete);
                                RaisePropertyChanged(() => FeedItems);

                                // An emptied list can switch from a banner to a no-data prompt.
                                if (_feedItems.Count == 0)
                                {
                                    RaiseBannerProperties();
                                }

                                await LoadUnreadCounter(true);
                            }
                            await ClearFeedCache();

                            // Reports true after an attempted deletion, whatever the response, and
                            // false on cancel.
                            DeleteRestore?.Invoke(this, true);
                        }
                    }
                    else
                        DeleteRestore?.Invoke(this, false);
                }
            });
        }

        protected override void DoWriteToSupportCommand(string source)
        {
            // A pending transition source is used once and then cleared. Otherwise the source
            // records the current filter, for example "Feed?filter=Bills".
            if (Settings.TransitionSource.HasValue())
            {
                source = Settings.TransitionSource;
                Settings.TransitionSource = string.Empty;
            }
            else
            {
                source = "Feed?filter=" + CurrentFilter.ToString();
            }

            base.DoWriteToSupportCommand(source);
        }

        #endregion

        #region debts

        protected virtual bool CheckUnpaidDebs()
        {
            // Any tax debt counts. Traffic-police and court debts count when unpaid or when their
            // number was not paid in this session.
            return Mvx.Resolve<InformersContainer>()?.Tax?.Debts?.Any() == true ||
                   (Mvx.Resolve<InformersContainer>()?.Gibdd?.Debts?.Any(d => d.Status == DebtStatus.Unpaid || !Settings.SessionPaidDebtUins.Contains(d.FkNumber))) == true ||
                   Mvx.Resolve<InformersContainer>()?.Judicial?.Debts?.Any(d => d.Status == DebtStatus.Unpaid || !Settings.SessionPaidDebtUins.Contains(d.FkNumber)) == true;
        }

        #endregion

        /// <summary>
        /// Navigation parameters; property names are the Init parameter names.
        /// </summary>
        public class Input
        {
            public Input(int id, string currentFilter)
            {
                Id = id.ToString();
                this.currentFilter = currentFilter;
            }

            public string Id { get; }

            public string currentFilter { get; }
        }
    }
}
