/*
 * Backs a debts screen that shows one kind of debt at a time, chosen by a DebtType filter, as a
 * debts tab and a payment history tab. Changing CurrentFilter, whether from Init, the filter
 * sheet, a messenger message or a pending value in Settings, restores that filter's grouping
 * choice and rebuilds the tab list. Most list, total and command properties read through to the
 * first CommonDebtsTab in that list. When the informers container raises DataLoaded for All or the
 * shown filter, the tabs are rebuilt if needed and the bound properties are re-raised. Init must
 * run first so that a filter exists before the view loads and activates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.CustomServices.DebtsTabs;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Common.Extensions;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class DebtsViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Holds the per-type informers that supply debts, totals and search flags; it is shared
        /// with the tabs through this view model.
        /// </summary>
        protected internal InformersContainer _informersContainer;
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly IMvxMessenger _messenger;
        private MvxCommand<object> _filterCommand;
        private MvxCommand _loadDebtPortionCommand;
        private MvxCommand _clearFilterCommand;
        private MvxCommand _payByUINCommand;
        private MvxCommand<IDebt> _billCommand;
        /// <summary>
        /// Null only until Init runs, because the CurrentFilter setter turns null into All; code
        /// that reads .Value on it depends on that.
        /// </summary>
        protected DebtType? _currentFilter;
        private DebtType? _lastFilter;
        private MvxSubscriptionToken _updateFilterSubscriptionToken;
        private MvxCommand<object> _changeGroupingCommand;
        protected string _openTab;
        private bool _verifInProg;
        private bool _verifFailed;
        /// <summary>
        /// Set by Init; a value above 0 makes Activated report the navigated-from-menu metric.
        /// </summary>
        private int _id;
        public const string TAB_DEBTS = "debts";
        public const string TAB_PAYMENTS = "payments";
        public const string TAB_SURCHARGES = "surcharges";
        /// <summary>
        /// The TabsList setter always points _lastTabsList at the same list it stores here, so the
        /// two differ only before the first assignment.
        /// </summary>
        private List<BaseDebtsTab> _tabsList;
        private List<BaseDebtsTab> _lastTabsList;
        private bool _needTabsListRaise;
        private bool _scrollHolded;
        /// <summary>
        /// Supplied from outside; the load-portion command only invokes it and does nothing while
        /// it is null.
        /// </summary>
        public Action LoadDebtPortion { get; set; }

        /// <summary>
        /// Filters with a key here can be grouped, and the grouping control shows only for them;
        /// every key starts grouped.
        /// </summary>
        public readonly Dictionary<DebtType, bool> GroupedByType = new Dictionary<DebtType, bool>() { { DebtType.Gibdd, true }, { DebtType.Bill, true }, { DebtType.All, true } };
        /// <summary>
        /// Static, so a grouping choice outlives this instance; the IsGrouped setter writes here
        /// and RestoreGroupedState copies it back into GroupedByType.
        /// </summary>
        private static Dictionary<DebtType, bool> _lastGrouped = new Dictionary<DebtType, bool>() { { DebtType.Gibdd, true }, { DebtType.Bill, true }, { DebtType.All, true } };

        public DebtsViewModel(IMvxMessenger messenger, IProfileContentProvider profileContentProvider, InformersContainer informersContainer, IPaymentContentProvider paymentContentProvider, SolnoLor.Common.Services.ICommonObjectsService commonObjectsService)
        {
            _profileContentProvider = profileContentProvider;
            _informersContainer = informersContainer;
            _messenger = messenger;
        }

        public virtual DebtType? CurrentFilter
        {
            get { return _currentFilter; }
            set
            {
                // Null is compared before it is replaced, so clearing while the filter is All
                // still runs the block: All is stored again, the notifications fire, and
                // GenerateTabsList returns early because the tabs already carry All.
                if (value != _currentFilter)
                {
                    _currentFilter = value ?? DebtType.All;
                    RaisePropertyChanged(() => CurrentFilter);
                    RaisePropertyChanged(() => PageTitle);
                    RaisePropertyChanged(() => IsGroupingVisible);

                    // The shared grouping choice is copied in before the tabs are rebuilt, so the
                    // new filter opens with the grouping last chosen for it.
                    RestoreGroupedState();

                    GenerateTabsList();

                    _lastFilter = value;
                }
            }
        }

        public virtual List<BaseDebtsTab> TabsList
        {
            get { return _tabsList; }
            set
            {
                // With a previous list, a new list of the same length whose tabs are all Equal to
                // the old ones is dropped: the old tab objects stay, no change is raised, and only
                // their sources are prepared again. Any difference in length or in one element
                // replaces the list and raises the change.
                if (_lastTabsList != null)
                {
                    if (value.Count.Equals(_lastTabsList.Count))
                    {
                        for (int i = 0; i < _lastTabsList.Count; i++)
                        {
                            if (!_lastTabsList[i].Equals(value[i]))
                            {
                                _tabsList = value;
                                _lastTabsList = _tabsList;
                                RaisePropertyChanged(() => TabsList);
                                return;
                            }
                        }

                        if (_tabsList != null)
                        {
                            foreach (var item in _tabsList)
                            {
                                if (item is CommonDebtsTab tab)
                                    tab.PrepareSource();
                            }
                        }
                        return;
                    }
                    else
                    {
                        _tabsList = value;
                        _lastTabsList = _tabsList;
                        RaisePropertyChanged(() => TabsList);
                        return;
                    }
                }

                _tabsList = value;
                _lastTabsList = _tabsList;
                RaisePropertyChanged(() => TabsList);
            }
        }

        private void GenerateTabsList()
        {
            // Tabs are rebuilt only when none of them was made for the current filter, so a reload
            // under the same filter keeps the existing tabs and their titles.
            if (TabsList != null && TabsList.Any(e => e.CurrentFilter == CurrentFilter))
                return;

            // Only the debts tab title uses this count; for example, with 3 unpaid debts it reads
            // as the upper-cased ForPaid text followed by " (3)".
            var deptsCount = GetUnpaidDeptsForTab(TAB_DEBTS);

            // Every filter gets the same two tabs, a debts tab and a payment history tab; the
            // branches differ only in that Gibdd with regional debts and a count of 0 is titled
            // with the Gibdd text instead of ForPaid.
            TabsList = CurrentFilter switch
            {
                DebtType.Gibdd when HasRegionalDebts => new List<BaseDebtsTab>()
                    {
                        new CommonDebtsTab(this, TAB_DEBTS,
                            deptsCount > 0 ? $"{StringResources.ForPaid.ToUpper()} ({deptsCount})" : StringResources.Gibdd.ToUpper(),
                            CurrentFilter),
                        new PaymentsTab(this, TAB_PAYMENTS, StringResources.History.ToUpper(), CurrentFilter)
                    },
                DebtType.Gibdd => new List<BaseDebtsTab>()
                    {
                        new CommonDebtsTab(this, TAB_DEBTS,
                            deptsCount > 0 ? $"{StringResources.ForPaid.ToUpper()} ({deptsCount})" : StringResources.ForPaid.ToUpper(),
                            CurrentFilter),
                        new PaymentsTab(this, TAB_PAYMENTS, StringResources.History.ToUpper(), CurrentFilter)
                    },
                DebtType.Zendatra => new List<BaseDebtsTab>()
                    {
                        new CommonDebtsTab(this, TAB_DEBTS,
                            deptsCount > 0 ? $"{StringResources.ForPaid.ToUpper()} ({deptsCount})" : StringResources.ForPaid.ToUpper(),
                            CurrentFilter),
                        new PaymentsTab(this, TAB_PAYMENTS, StringResources.History.ToUpper(), CurrentFilter)
                    },
                DebtType.Bill or DebtType.OrderPayments => new List<BaseDebtsTab>()
                    {
                        new CommonDebtsTab(this, TAB_DEBTS,
                            deptsCount > 0 ? $"{StringResources.ForPaid.ToUpper()} ({deptsCount})" : StringResources.ForPaid.ToUpper(),
                            CurrentFilter),
                        new PaymentsTab(this, TAB_PAYMENTS, StringResources.History.ToUpper(), CurrentFilter)
                    },
                _ => new List<BaseDebtsTab>()
                    {
                        new CommonDebtsTab(this, TAB_DEBTS,
                            deptsCount > 0 ? $"{StringResources.ForPaid.ToUpper()} ({deptsCount})" : StringResources.ForPaid.ToUpper(),
                            CurrentFilter),
                        new PaymentsTab(this, TAB_PAYMENTS, StringResources.History.ToUpper(), CurrentFilter)
                    }
            };
        }

        /// <summary>
        /// Each of these three is false when the informer or its debt list is null.
        /// </summary>
        public bool HasSurcharges => _informersContainer?.Tax?.Debts?.Any(e => e.IsSurcharge) ?? false;

        public bool HasRegionalDebts => _informersContainer?.Gibdd?.Debts?.Any(x => x.SelectedByWhiteList) ?? false;

        /// <summary>
        /// Enumerable.All returns true on an empty sequence, so an existing but empty Gibdd debt
        /// list counts as all regional.
        /// </summary>
        public bool AllRegionalDebts => _informersContainer?.Gibdd?.Debts?.All(x => x.SelectedByWhiteList) ?? false;

        /// <summary>
        /// Null until a tab list exists; the properties below then fall back to false, null or an
        /// empty list.
        /// </summary>
        private CommonDebtsTab DebtsTab => TabsList?.OfType<CommonDebtsTab>().FirstOrDefault();

        /// <summary>
        /// Returns a new empty list on every read; HasFinesGroups reads the debts tab's own groups
        /// instead.
        /// </summary>
        public virtual List<IGrouping<string, GibddFineDecor>> FinesGroups => new List<IGrouping<string, GibddFineDecor>>();

        public bool HasFinesGroups => DebtsTab?.FinesGroups.Any() ?? false;

        public virtual bool FilterDisabled => DebtsTab?.FilterDisabled ?? false;

        public virtual bool IsHintVisible => DebtsTab?.IsHintVisible ?? false;

        public virtual string Total => DebtsTab?.Total;

        /// <summary>
        /// Uses the informer matching the current filter, or All when none is set; a missing
        /// informer formats as 0.
        /// </summary>
        public virtual string OriginalTotal => TextHelper.SumToStringFrendly(_informersContainer.GetInformerByType(_currentFilter ?? DebtType.All)?.OriginalTotal ?? 0);

        /// <summary>
        /// Builds a new ObservableCollection from the tab's debts on every read, so it is a
        /// snapshot, not a live view of the tab.
        /// </summary>
        public virtual ObservableCollection<IDebt> Debts => (DebtsTab?.Debts ?? new List<IDebt>()).ToObservableCollection();

        /// <summary>
        /// Shown only after data has loaded and the list is empty, so an empty list during loading
        /// doesn't show the no-data state.
        /// </summary>
        public virtual bool IsNoDataVisible => IsDataLoaded && !Debts.Any();

        public virtual bool IsPayByUinVisible => DebtsTab?.UinButtonVisible ?? false;

        public event Action<bool> ShowBlockViewEmployeeAccess;

        /// <summary>
        /// These commands come from the debts tab and are null until a tab list has been built.
        /// </summary>
        public ICommand SelectGroupCommand => DebtsTab?.SelectGroupCommand;

        public ICommand DebtDetailsCommand => DebtsTab?.DebtDetailsCommand;

        public ICommand GoToCarsCommand => DebtsTab?.GoToCarsCommand;

        public ICommand BillCommand
        {
            get
            {
                // Created once on first read; a null debt still navigates, with a null billId.
                _billCommand = _billCommand ?? new MvxCommand<IDebt>(debt => ShowViewModel<BillViewModel>(new { billId = debt?.BillId }));
                return _billCommand;
            }
        }

        /// <summary>
        /// Called after a data load, because these properties read through to the tab and raise no
        /// change on their own.
        /// </summary>
        protected void RaiseDebtsAndTotalPropertyChanged()
        {
            RaisePropertyChanged(() => Debts);
            RaisePropertyChanged(() => FinesGroups);
            RaisePropertyChanged(() => Total);
            RaisePropertyChanged(() => OriginalTotal);
            RaisePropertyChanged(() => IsHintVisible);
            RaisePropertyChanged(() => IsNoDataVisible);
        }

        public virtual string OpenTab
        {
            get { return _openTab; }
            set
            {
                // Only a real change runs; Init writes _openTab directly, so its initial tab
                // raises no metric and no notification.
                if (_openTab != value)
                {
                    _openTab = value;
                    // The metric is sent only when the payments tab is opened, carrying both the
                    // filter and the tab.
                    if (_openTab == TAB_PAYMENTS)
                        ReportMetricaEvent(MetrikaEvents.DebtsEvents, string.Format(MetrikaEvents.Params.DebtTabFilter, CurrentFilter, OpenTab), MetrikaEvents.Params.Tabs);
                    RaisePropertyChanged(() => IsGroupingVisible);
                    RaisePropertyChanged(() => OpenTab);
                }
            }
        }

        public bool IsGrouped
        {
            // Filters without a key here, such as Zendatra or Fssp, always report false.
            get { return _currentFilter.HasValue && GroupedByType.ContainsKey(_currentFilter.Value) && GroupedByType[_currentFilter.Value]; }
            // Ignored while no filter is set. Writing under a filter with no key, such as
            // Zendatra, adds that key to both dictionaries, and from then on the getter and
            // IsGroupingVisible see it.
            set
            {
                if (_currentFilter.HasValue)
                {
                    GroupedByType[_currentFilter.Value] = value;
                    _lastGrouped[_currentFilter.Value] = value;

                    RaisePropertyChanged(() => IsGrouped);
                }
            }
        }

        /// <summary>
        /// Raises a change on every set, even when the value is the same.
        /// </summary>
        public bool VerIfInProgress
        {
            get
            {
                return _verifInProg;
            }
            set
            {
                _verifInProg = value;
                RaisePropertyChanged(() => VerIfInProgress);
            }
        }

        public bool VerIfFailed
        {
            get
            {
                return _verifFailed;
            }
            set
            {
                _verifFailed = value;
                RaisePropertyChanged(() => VerIfFailed);
            }
        }

        /// <summary>
        /// Automatic reporting on activation is off; Activated reports its own event only when _id
        /// is above 0.
        /// </summary>
        protected override bool AutoReportToMetricaOnActivated => false;

        /// <summary>
        /// Visible only on the debts tab and only for filters that have a grouping entry; it reads
        /// CurrentFilter.Value, so a filter must already be set.
        /// </summary>
        public virtual bool IsGroupingVisible => GroupedByType.ContainsKey(CurrentFilter.Value) && OpenTab == TAB_DEBTS;

        public override string PageTitle
        {
            get
            {
                // A null filter, All, and any kind not listed fall through to the all-debts title.
                switch (CurrentFilter)
                {
                    case DebtType.Gibdd:
                        return StringResources.Gibdd_AutofinesInformer;
                    case DebtType.Zendatra:
                        return StringResources.DebtsZendatraFilter;
                    case DebtType.Fssp:
                        return StringResources.DebtFsspFilter;
                    case DebtType.OrderPayments:
                        return StringResources.DebtStateFeeFilter;
                    case DebtType.Bill:
                        return StringResources.DebtBillFilter;
                }
                return StringResources.DebtsFilterAll;
            }
        }

        public ICommand PayByUINCommand
        {
            get
            {
                _payByUINCommand = _payByUINCommand ?? new MvxCommand(DoPayByUINCommand);
                return _payByUINCommand;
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

        public ICommand ChangeGroupingCommand
        {
            get
            {
                _changeGroupingCommand = _changeGroupingCommand ?? new MvxCommand<object>(DoChangeGroupingCommand);
                return _changeGroupingCommand;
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

        public ICommand LoadDebtPortionCommand
        {
            get
            {
                _loadDebtPortionCommand = _loadDebtPortionCommand ?? new MvxCommand(DoLoadDebtPortionCommand);
                return _loadDebtPortionCommand;
            }
        }

        /// <summary>
        /// True only when all three informers exist and each lacks its own search data: no licence
        /// and no cars, no tax number on a lite profile, and no birth date. Any missing informer
        /// makes it false.
        /// </summary>
        public virtual bool NoSearchParams => _informersContainer.Gibdd != null &&
                                      _informersContainer.Gibdd.NoDrivingLicense && _informersContainer.Gibdd.NoCars &&
                                      _informersContainer.Tax != null && _informersContainer.Tax.NoInn && _informersContainer.Tax.IsLiteProfile &&
                                      _informersContainer.Judicial != null && _informersContainer.Judicial.NoBirthDate;

        /// <summary>
        /// Open tab defaults to the debts tab, and the filter is parsed by enum name; for example,
        /// "Gibdd" gives DebtType.Gibdd, while an empty or unknown string gives All. Setting
        /// CurrentFilter here already builds the tab list before any data arrives.
        /// </summary>
        public void Init(string filter, int Id, string openTab)
        {
            _id = Id;
            _openTab = openTab.HasValue() ? openTab : TAB_DEBTS;
            if (filter.HasValue())
                CurrentFilter = Enum.TryParse(filter, out DebtType result) ? result : DebtType.All;
            else
                CurrentFilter = DebtType.All;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Removing before adding keeps exactly one handler, because both ViewLoaded and
            // Activated attach it.
            _informersContainer.DataLoaded -= OnInformersDataLoaded;
            _informersContainer.DataLoaded += OnInformersDataLoaded;
            // The returned token is kept so the MvvmCross subscription stays alive until
            // ViewUnloaded unsubscribes it.
            _updateFilterSubscriptionToken = _messenger.Subscribe<UpdateDebtsFilterMessage>(OnFilterUpdated);
            // The DataLoaded handler is attached above first, so a load that this refresh raises
            // is handled.
            _informersContainer.TryRefreshPrimaryData();
        }

        /// <summary>
        /// Only the messenger subscription is released here; the DataLoaded handler is removed in
        /// Deactivated.
        /// </summary>
        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
            if (_updateFilterSubscriptionToken != null)
                _messenger.Unsubscribe<UpdateDebtsFilterMessage>(_updateFilterSubscriptionToken);
            _updateFilterSubscriptionToken = null;
        }

        /// <summary>
        /// An async void override, so failures are caught below and traced by stack trace only,
        /// never rethrown to the caller.
        /// </summary>
        public async override void Activated()
        {
            base.Activated();
            _informersContainer.DataLoaded -= OnInformersDataLoaded;
            _informersContainer.DataLoaded += OnInformersDataLoaded;
            try
            {
                RestoreGroupedState();

                // A filter left in Settings by another screen takes over the current one; it is
                // cleared further down, after the verification check, so a later activation
                // doesn't apply it again.
                var filter = Settings.ChangeDebtsFilter;

                if (filter.HasValue)
                    CurrentFilter = Settings.ChangeDebtsFilter;

                await CheckVerificationIfRequired();
                if (_id > 0)
                    ReportMetricaEvent(MetrikaEvents.Params.NavigatedFromMenuToDebts);

                Settings.ChangeDebtsFilter = null;
                RaisePropertyChanged(() => PageTitle);
                // Called even when the filter did not change, so tabs exist before DataLoaded
                // runs.
                GenerateTabsList();

                DataLoaded();
            }
            catch (Exception ex)
            {
                MvxTrace.Trace(ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies back only filters that the shared store knows, and reads _currentFilter.Value, so
        /// it needs a filter to be set.
        /// </summary>
        private void RestoreGroupedState()
        {
            if (_lastGrouped.ContainsKey(_currentFilter.Value))
            {
                GroupedByType[_currentFilter.Value] = _lastGrouped[_currentFilter.Value];
            }
        }

        public override void Deactivated()
        {
            base.Deactivated();
            // After this, data reloads no longer rebuild tabs or raise properties until the screen
            // is activated again.
            _informersContainer.DataLoaded -= OnInformersDataLoaded;
        }

        private void OnFilterUpdated(UpdateDebtsFilterMessage obj)
        {
            CurrentFilter = obj.FilterType;
        }

        private void DoPayByUINCommand()
        {
            ReportMetricaEvent(MetrikaEvents.DebtsPayByUINButton);
            ShowViewModel<UINPaymentViewModel>();
        }

        private void OnInformersDataLoaded(object sender, DebtType e)
        {
            // All reloads every informer, so the tabs, the list and its totals are checked for any
            // filter. Other kinds matter only when they are the one on screen.
            if (e == DebtType.All || e == CurrentFilter)
            {
                // Tabs come first, so that the warnings loop and the read-through properties
                // raised next find a debts tab.
                GenerateTabsList();
                RaiseTabsWarnings();
                RaiseDebtsAndTotalPropertyChanged();
            }
        }

        /// <summary>
        /// Marks every tab as loaded before it raises its warnings; TabsList is never null here
        /// because GenerateTabsList has just run.
        /// </summary>
        private void RaiseTabsWarnings()
        {
            foreach (var tab in TabsList)
            {
                tab.DataLoaded = true;
                tab.RaiseWarningsPropertyChanged();
            }
        }

        /// <summary>
        /// Asks for the status of the pending verification request only while Settings marks one in
        /// progress. A null or failed response changes neither flag; an unfinished process sets
        /// VerIfInProgress, and a finished but unsuccessful one sets VerIfFailed. Neither flag is
        /// cleared in that branch.
        /// </summary>
        protected virtual async Task CheckVerificationIfRequired()
        {
            if (Settings.VerifiсationInProgress)
            {
                var getProcessStatus = await _profileContentProvider.GetVerificationProcessStatus(Settings.VerificationRequestId);
                if (getProcessStatus != null && !getProcessStatus.HasError)
                {
                    if (!getProcessStatus.Data.VerificationIsOver)
                    {
                        VerIfInProgress = true;
                    }
                    else
                    {
                        if (!getProcessStatus.Data.VerificationSucceed)
                        {
                            VerIfFailed = true;
                        }
                    }
                }
            }
            else
            {
                VerIfInProgress = false;
                VerIfFailed = false;
            }
        }

        /// <summary>
        /// Returns the unpaid total for the tab under the current filter; for example, Gibdd with
        /// Section.Result.Total of 4 gives 4, and a null Section gives 0. The payments tab, any
        /// unknown code and any filter not matched all give 0.
        /// </summary>
        protected int GetUnpaidDeptsForTab(string tabCode)
        {
            try
            {
                switch (tabCode)
                {
                    case TAB_DEBTS:
                        if (CurrentFilter == DebtType.Gibdd)
                            return _informersContainer.Gibdd?.Section?.Result?.Total ?? 0;
                        if (CurrentFilter == DebtType.Zendatra)
                            return _informersContainer.Tax?.Response?.Result?.Total ?? 0;
                        if (CurrentFilter == DebtType.Bill)
                            return _informersContainer.Accounts?.Response?.Result?.Total ?? 0;
                        if (CurrentFilter == DebtType.Fssp)
                            return _informersContainer.Judicial?.Response?.Result?.Total ?? 0;
                        if (CurrentFilter == DebtType.OrderPayments)
                            return _informersContainer.OrderPayments?.Response?.Result?.Total ?? 0;
                        if (CurrentFilter == DebtType.All)
                            return _informersContainer.Result?.Total ?? 0;
                        break;
                    case TAB_SURCHARGES:
                        // Surcharges count only visible tax debts, and only under the Zendatra filter.
                        // Every other filter gets 0.
                        if (CurrentFilter == DebtType.Zendatra)
                            return _informersContainer.Tax.Debts.Count(y => y.IsVisible);
                        break;
                    default:
                        return 0;
                }
            }
            catch (Exception e)
            {
                Mvx.Error(e.Message);
            }

            return 0;
        }

        private void DoFilterCommand(object parameter)
        {
            // The option dictionary is built twice here; SelectedText marks the current filter's
            // option, and picking an option sets CurrentFilter through that option's action.
            var ActionSheet = Mvx.Resolve<IUserDialogs>();
            ActionSheet.ActionSheet(new ActionSheetConfigExtended
            {
                Parameter = parameter,
                SelectedText = GetOptionsDebt()[CurrentFilter ?? DebtType.All].Text,
                UseDefaultSheet = true,
                UseBottomSheet = true,
                Options = GetOptionsDebt().Values.ToList(),
                Cancel = new ActionSheetOption(StringResources.ToCancel, () => { }),
            });
        }

        private void DoChangeGroupingCommand(object parameter)
        {
            var ActionSheet = Mvx.Resolve<IUserDialogs>();
            // SelectedText follows the present state; for example, grouped under Gibdd shows the
            // auto-grouping text, and ungrouped shows the no-grouping text under any filter.
            ActionSheet.ActionSheet(new ActionSheetConfigExtended
            {
                Parameter = parameter,
                SelectedText = IsGrouped ? (CurrentFilter == DebtType.Gibdd ? StringResources.Gibdd_GroupingAuto : StringResources.GroupingByDocument) : StringResources.Gibdd_GroupingWithout,
                UseDefaultSheet = true,
                UseBottomSheet = true,
                Title = StringResources.Gibdd_Grouping,
                Options = GetOptionsGrouping().Values.ToList(),
                Cancel = new ActionSheetOption(StringResources.ToCancel, () => { }),
            });
        }

        private void DoClearFilterCommand()
        {
            // The CurrentFilter setter turns null into All, so clearing shows all debts.
            CurrentFilter = null;
            ReportMetricaEvent(MetrikaEvents.ClearInformerFilter);
        }

        private void DoLoadDebtPortionCommand()
        {
            LoadDebtPortion?.Invoke();
        }

        /// <summary>
        /// Returns a new dictionary on each call, keyed by filter so DoFilterCommand can look up
        /// the current option; only the All option also reports the clear-filter metric.
        /// </summary>
        public virtual Dictionary<DebtType, ActionSheetOption> GetOptionsDebt()
        {
            return new Dictionary<DebtType, ActionSheetOption>()
            {
                { DebtType.All, new ActionSheetOption(StringResources.DebtsFilterAll, () => { CurrentFilter = DebtType.All; ReportMetricaEvent(MetrikaEvents.ClearInformerFilter); }) },
                { DebtType.Gibdd, new ActionSheetOption(StringResources.Gibdd_AutofinesInformer, () => CurrentFilter = DebtType.Gibdd) },
                { DebtType.Zendatra, new ActionSheetOption(StringResources.DebtsZendatraFilter, () => CurrentFilter = DebtType.Zendatra) },
                { DebtType.Fssp, new ActionSheetOption(StringResources.DebtFsspFilter, () => CurrentFilter = DebtType.Fssp) },
                { DebtType.OrderPayments, new ActionSheetOption(StringResources.DebtStateFeeFilter, () => CurrentFilter = DebtType.OrderPayments) },
                { DebtType.Bill, new ActionSheetOption(StringResources.DebtBillFilter, () => CurrentFilter = DebtType.Bill) }
            };
        }

        public Dictionary<DebtType, ActionSheetOption> GetOptionsGrouping()
        {
            // The keys only keep the two entries apart and don't select a filter: the first option
            // turns grouping on, with text that depends on whether the filter is Gibdd, and the
            // second turns it off.
            return new Dictionary<DebtType, ActionSheetOption>()
            {
                { DebtType.OrderPayments, new ActionSheetOption(CurrentFilter == DebtType.Gibdd ? StringResources.Gibdd_GroupingAuto : StringResources.GroupingByDocument, () => IsGrouped = true) },
                { DebtType.Gibdd, new ActionSheetOption(StringResources.Gibdd_GroupingWithout, () => IsGrouped = false) }
            };
        }
    }
}
