/*
 * Drives a search screen. Typing into Query debounces a search that asks the content provider
 * which result categories have hits, builds one tab model per category in a fixed order, and
 * activates the first tab, which then fetches its first page. Each DetailedSearchTabModel keeps
 * its own query copy, paging cursor and results, and reaches back into the owning view model for
 * the provider, region and shared commands. A server spelling correction replaces the query
 * without restarting the debounce. Around each search the view model fetches a feedback delay
 * once, saves the query to history after a pause, and schedules a feedback button.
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
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Data.Repository;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Search;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using Timer = SolnoLor.Common.Extensions.Timer;

namespace SolnoLor.Common.ViewModels.Search
{
    public class DetailedSearchViewModel : BusyCapableViewModel
    {
        private readonly ISearchContentProvider _searchContentProvider;

        /// <summary>
        /// Sets the display order of tabs: UpdateTabs keeps only the types the server reports with
        /// hits, but in the order of this list rather than the server's.
        /// </summary>
        private readonly List<EpguType> _potentialTabs = new List<EpguType> {EpguType.All, EpguType.Service, EpguType.StateStructure, EpguType.Information};
        /// <summary>
        /// Keyed by the type name from GetTypeName, so a tab's Title lookup throws
        /// KeyNotFoundException for any type whose name is not one of these four keys.
        /// </summary>
        public readonly Dictionary<string, string> TabNamesMap = new Dictionary<string, string> {
            {"all", "ВСЕ"},
            {"stateStructure", "ВЕДОМСТВА"},
            {"service", "УСЛУГИ"},
            {"information", "ИНФО"},
        };

        /// <summary>
        /// Reverse of TabNamesMap, mapping the displayed titles back to their tab types.
        /// </summary>
        public readonly Dictionary<string, EpguType> TabTypeByTitleMap = new Dictionary<string, EpguType> {
            {"ВСЕ", EpguType.All},
            {"ВЕДОМСТВА", EpguType.StateStructure},
            {"УСЛУГИ", EpguType.Service},
            {"ИНФО", EpguType.Information},
        };

        /// <summary>
        /// Read from Settings on every access, so a region changed elsewhere is used by the next
        /// search without any refresh here.
        /// </summary>
        private string _regionCode => Settings.RegionEntry.Code;

        private string _query;
        public string Query
        {
            get => _query;
            set
            {
                // Only a real change schedules a search, so re-assigning the same text from the
                // view does not restart the debounce timer.
                if (value != _query)
                {
                    _query = value;
                    UpdateQuery();
                    RaisePropertyChanged(() => Query);
                }
            }
        }

        private string _correctedQuery;
        public string CorrectedQuery
        {
            get => _correctedQuery;
            set
            {
                _correctedQuery = value;
                RaisePropertyChanged(() => CorrectedQuery);
            }
        }

        private Timer _searchDelayTimer;
        private Timer _updateSearchHistoryTimer;
        private Timer _showFeedbackButtonTimer;
        /// <summary>
        /// Seconds to wait before offering feedback; -1 means not fetched yet, and DoSearch loads
        /// it from the ping config the first time.
        /// </summary>
        private int ShowFeedbackButtonDelay = -1;
        private bool _isThrobberVisible;

        public bool IsThrobberVisible
        {
            get => _isThrobberVisible;
            set
            {
                _isThrobberVisible = value;
                RaisePropertyChanged(() => IsThrobberVisible);
            }
        }

        /// <summary>
        /// True whenever there are no tabs, which is also the state while a search is in flight,
        /// because UpdateTabs empties the list first.
        /// </summary>
        public bool IsNoDataVisible => !_tabList.Any();

        private bool _isFeedbackButtonVisible;
        private bool _isFeedbackSended;

        public bool IsFeedbackButtonVisible
        {
            get => _isFeedbackButtonVisible;
            set
            {
                // Once feedback has been submitted the button stays in its current state for the
                // rest of this view model's life.
                if (_isFeedbackSended) return;

                // The metric is reported only on a hidden-to-shown transition, so repeated true
                // assignments do not report twice.
                if (value && value != _isFeedbackButtonVisible)
                {
                    ReportMetricaEvent(MetrikaEvents.Params.Search,
                        new MetricaParameter
                        {
                            Parameters =
                            {
                                {MetrikaEvents.SearchParams.SearchAppeal, _query},
                                {MetrikaEvents.SearchParams.Region, Settings.RegionEntry.Code},
                            }
                        });
                }
                _isFeedbackButtonVisible = value;
                RaisePropertyChanged(() => IsFeedbackButtonVisible);
            }
        }

        private bool _isFeedbackThanksVisible;

        public bool IsFeedbackThanksVisible
        {
            get => _isFeedbackThanksVisible;
            set
            {
                _isFeedbackThanksVisible = value;
                RaisePropertyChanged(() => IsFeedbackThanksVisible);
            }
        }

        private List<DetailedSearchTabModel> _tabList = new List<DetailedSearchTabModel>();

        /// <summary>
        /// Raising IsNoDataVisible here is needed because that property is computed from this list
        /// and has no setter of its own.
        /// </summary>
        public List<DetailedSearchTabModel> TabList
        {
            get => _tabList;
            set
            {
                _tabList = value;
                RaisePropertyChanged(() => TabList);
                RaisePropertyChanged(() => IsNoDataVisible);
            }
        }

        /// <summary>
        /// Set when the settings screen is opened so that Activated re-runs the search on return
        /// with the possibly changed settings.
        /// </summary>
        private bool _isWentToSettings;

        private MvxCommand _openSearchSettingsCommand;
        public ICommand OpenSearchSettingsCommand
        {
            get
            {
                _openSearchSettingsCommand = _openSearchSettingsCommand ?? new MvxCommand(DoOpenSearchSettingsCommand);
                return _openSearchSettingsCommand;
            }
        }

        private void DoOpenSearchSettingsCommand()
        {
            _isWentToSettings = true;
            ShowViewModel<SearchSettingsViewModel>();
        }

        private MvxCommand<IDetailedSearchDecor> _selectResultCommand;
        public ICommand SelectResultCommand
        {
            get
            {
                _selectResultCommand = _selectResultCommand ?? new MvxCommand<IDetailedSearchDecor>(DoSelectResultCommand);
                return _selectResultCommand;
            }
        }

        /// <summary>
        /// Cancels any pending feedback timer because the user has picked a result, then tries
        /// in-app navigation and falls back to a confirm dialog.
        /// </summary>
        private void DoSelectResultCommand(IDetailedSearchDecor item)
        {
            _showFeedbackButtonTimer?.Cancel();

            var isNavigated = false;
            if (item.ViewModelType != null)
            {
                isNavigated = NavigateInternal(item.ViewModelType, item.NavigationParams);
            }
            // Reached both when the item has no view model type and when NavigateInternal reports
            // it could not navigate.
            if (!isNavigated)
            {
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                {
                    Title = StringResources.Search_ResultNotAvailableOnMobileTitle,
                    Message = StringResources.Search_ResultNotAvailableOnMobileMessage,
                    OkText = StringResources.GoTo,
                    CancelText = StringResources.Close,
                    OnAction = c =>
                    {
                        if (c)
                        {
                            // An empty or missing FallbackUrl falls back to the portal address, so
                            // OK always opens some page.
                            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(item.FallbackUrl.HasValue() ? item.FallbackUrl : RequestUrls.BetaPortalUrl);
                        }
                    }
                });
            }
        }

        private MvxCommand _showFeedbackDialogCommand;
        public ICommand ShowFeedbackDialogCommand
        {
            get
            {
                _showFeedbackDialogCommand = _showFeedbackDialogCommand ?? new MvxCommand(DoShowFeedbackDialogCommand);
                return _showFeedbackDialogCommand;
            }
        }

        /// <summary>
        /// Raised by ShowFeedbackDialogCommand; the view subscribes and shows its dialog, then
        /// reports back through SubmitFeedback or FeedbackCanceled.
        /// </summary>
        public Action ShowFeedbackDialogEvent;
        private void DoShowFeedbackDialogCommand()
        {
            ShowFeedbackDialogEvent?.Invoke();
        }

        private DetailedSearchTabModel _currentTab;
        private IBaseEntityRepository<SearchHistoryService> _searchHistoryService;
        private readonly CatalogServicesContainer _catalogServicesContainer;
        /// <summary>
        /// Milliseconds of idle typing before a search starts; UpdateHistoryDelay is the matching
        /// pause before the query is written to history.
        /// </summary>
        private const int SearchDelay = 1000;
        private const int UpdateHistoryDelay = 1000;

        /// <summary>
        /// One result category tab. It searches lazily on activation and keeps its results until
        /// the owning view model's query changes.
        /// </summary>
        public class DetailedSearchTabModel : MvxNotifyPropertyChanged
        {
            public readonly DetailedSearchViewModel ViewModel;
            public readonly EpguType Type;
            /// <summary>
            /// The provider, region and SelectResultCommand all come from the owning view model, so
            /// every tab searches under the same settings.
            /// </summary>
            private ISearchContentProvider _searchContentProvider => ViewModel._searchContentProvider;

            public string TypeName => Type.GetTypeName();

            public string Title => ViewModel.TabNamesMap[TypeName];
            public ICommand SelectResultCommand => ViewModel.SelectResultCommand;
            private ObservableCollection<IDetailedSearchDecor> _results = new ObservableCollection<IDetailedSearchDecor>();
            public ObservableCollection<IDetailedSearchDecor> Results
            {
                get => _results;
                set
                {
                    _results = value;
                    RaisePropertyChanged(() => Results);
                }
            }

            private string _region => ViewModel._regionCode;

            public DetailedSearchTabModel(DetailedSearchViewModel vm, EpguType type)
            {
                ViewModel = vm;
                Type = type;
            }

            /// <summary>
            /// Compares the tab's last searched query with the current one. For example, switching
            /// away and back with the query unchanged makes no request, while a new query triggers
            /// one metric event and a fresh first page.
            /// </summary>
            public async void Activated()
            {
                if (_query != ViewModel._query)
                {
                    ViewModel.ReportMetricaEvent(MetrikaEvents.Params.Search,
                        new MetricaParameter
                        {
                            Parameters =
                            {
                                {MetrikaEvents.SearchParams.SearchTabs, TypeName},
                                {MetrikaEvents.SearchParams.Region, _region},
                            }
                        });
                    _query = ViewModel._query;
                    await InitSearch();
                }
            }

            private bool _isThrobberVisible;

            public bool IsThrobberVisible
            {
                get => _isThrobberVisible;
                set
                {
                    _isThrobberVisible = value;
                    RaisePropertyChanged(() => IsThrobberVisible);
                }
            }

            private MvxCommand _tryLoadMoreCommand;
            public ICommand TryLoadMoreCommand
            {
                get
                {
                    _tryLoadMoreCommand = _tryLoadMoreCommand ?? new MvxCommand(DoTryLoadMoreCommand);
                    return _tryLoadMoreCommand;
                }
            }

            /// <summary>
            /// Paging state: _loadFrom is the server's Next cursor from the last page, and
            /// _canLoadMore stays false until a page reports a start value that differs from that
            /// cursor.
            /// </summary>
            private bool _canLoadMore;
            private string _query;
            private int _loadFrom;

            private async void DoTryLoadMoreCommand()
            {
                // Guards against extra requests when the last page was the final one or when a
                // previous page's From could not be parsed.
                if (!_canLoadMore) return;
                ViewModel.ShowIndicator(StringResources.Loading);

                var res = await _searchContentProvider.Search(_query, Type,
                    Settings.SearchSettingsOnlineOnly, Settings.SearchSettingsServiceType, _region, _loadFrom, 20);

                if (ViewModel.CheckServiceResponse(res) && res.Data != null)
                {
                    // Compares the page's From with the returned Next. For example, From "21" and
                    // Next 41 allows another page starting at 41, while From "41" and Next 41
                    // stops paging.
                    if (!int.TryParse(res.Data.Kmdata.Epgu.Kms.Rs.FirstOrDefault()?.From, out var firstInt))
                    {
                        _canLoadMore = false;
                    }
                    else
                    {
                        _loadFrom = res.Data.Next;
                        _canLoadMore = firstInt != _loadFrom;
                    }

                    // Appends rather than replaces, so earlier pages and the snippet items at the
                    // top stay in place.
                    Results.AddRange(GetUniquesSuggestions(res?.Data?.Kmdata?.Epgu?.Kms?.Rs?.FirstOrDefault()?.Rs ?? new List<Result>()));
                    RaisePropertyChanged(() => Results);
                }

                ViewModel.HideIndicator();
            }

            /// <summary>
            /// Drops results without a Gid and those whose Gid already appears in Results, so a
            /// page that overlaps the previous one adds no duplicates.
            /// </summary>
            private List<IDetailedSearchDecor> GetUniquesSuggestions(List<Result> incomingList)
            {
                var res = new List<IDetailedSearchDecor>();
                foreach (var suggestion in incomingList)
                {
                    if (!suggestion.Gid.HasValue())
                        continue;
                    if (Results.All(x => x.Id != suggestion.Gid))
                    {
                        res.Add(new DetailedSearchDecor(suggestion));
                    }
                }
                return res;
            }

            /// <summary>
            /// Loads the first page from position 1 with 20 items and rebuilds Results as snippet
            /// items first, then the ordinary results.
            /// </summary>
            private async Task InitSearch()
            {
                IsThrobberVisible = true;
                // Results are cleared before the request, so the tab shows an empty list with its
                // throbber while loading.
                Results?.Clear();
                if (!string.IsNullOrEmpty(_query))
                {
                    var res = await _searchContentProvider.Search(_query, Type,
                        Settings.SearchSettingsOnlineOnly, Settings.SearchSettingsServiceType, _region, 1, 20);
                    if (ViewModel.CheckServiceResponse(res) && res.Data != null)
                    {
                        var correction = res.Data.Kmdata.Correct.Correction;
                        // When the server corrected the query, the tab stores the corrected text
                        // so its next Activated comparison matches the view model, which
                        // ApplyCorreсtion updates to the same text.
                        if (!string.IsNullOrEmpty(correction))
                        {
                            _query=correction;
                            ViewModel.ApplyCorreсtion(correction);
                        }
                        if (!int.TryParse(res.Data.Kmdata.Epgu.Kms.Rs.FirstOrDefault()?.From, out var firstInt))
                        {
                            _canLoadMore = false;
                        }
                        else
                        {
                            _loadFrom = res.Data.Next;
                            _canLoadMore = firstInt != _loadFrom;
                        }

                        // Snippets are added in a fixed order: passport, information, department,
                        // situation, each only when the server returned it.
                        var ret = new ObservableCollection<IDetailedSearchDecor>();

                        if (res.Data.SnippetPassport != null)
                        {
                            ret.Add(new PassportSnippetDecor(res.Data.SnippetPassport));
                        }

                        if (res.Data.SnippetInformation != null)
                        {
                            ret.Add(new InformationSnippetDecor(res.Data.SnippetInformation));
                        }

                        if (res.Data.SnippetDepartment != null)
                        {
                            ret.Add(new DepartmentSnippetDecor(res.Data.SnippetDepartment));
                        }

                        if (res.Data.SnippetSituation != null)
                        {
                            ret.Add(new SituationSnippetDecor(res.Data.SnippetSituation));
                        }

                        var k = ret;
                        var serviceResults = res.Data.Kmdata.Epgu.Kms.Rs.FirstOrDefault()?.Rs.Select(x => new DetailedSearchDecor(x)).ToList();
                        k.AddRange(serviceResults);

                        // Assigning a new collection, rather than filling the old one, lets the
                        // view rebind once through the Results change notification.
                        Results = ret;
                    }
                }
                IsThrobberVisible = false;
            }
        }

        public DetailedSearchViewModel(ISearchContentProvider searchContentProvider, IBaseEntityRepository<SearchHistoryService> searchHistoryService)
        {
            _searchContentProvider = searchContentProvider;
            _searchHistoryService = searchHistoryService;
        }

        /// <summary>
        /// Sets the field directly rather than through Query, so no debounce timer starts; the
        /// first search runs from ViewLoaded instead.
        /// </summary>
        public void Init(string query)
        {
            _query = query;
            IsDataLoaded = false;
        }

        /// <summary>
        /// Search settings are reset to their defaults on leaving, so the next search screen starts
        /// unfiltered.
        /// </summary>
        protected override void DoGoBackCommand()
        {
            Settings.SetSearchSettingsToDefault();
            base.DoGoBackCommand();
        }

        protected override void DataLoaded()
        {
            base.DataLoaded();
            RaisePropertyChanged(() => IsNoDataVisible);
        }

        public override async void Activated()
        {
            // Read before base.Activated runs, so the value as it stood on entry decides whether
            // to search again.
            var regionChangeAttempted = _regionChangeAttempted;

            base.Activated();

            // Re-searches only after a return from the settings screen or a region change attempt;
            // a plain return keeps the existing tabs.
            if (_isWentToSettings || regionChangeAttempted)
            {
                await DoSearch();
                _isWentToSettings = false;
            }

            // Raised unconditionally because the region may have changed while another screen was
            // shown.
            RaisePropertyChanged(() => RegionTitle);
        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded();
            await DoSearch();
        }

        public async void SubmitFeedback(string msg)
        {
            // Sends one status code when the tab list is empty and another when results were
            // shown, along with the current query and user id.
            await _searchContentProvider.Feedback(_query, msg, TabList.IsNullOrEmpty() ? "E" : "P", Session.Instance.UserId);
            IsFeedbackButtonVisible = false;
            IsFeedbackThanksVisible = true;
            _isFeedbackSended = true;
        }

        public void FeedbackCanceled()
        {
            IsFeedbackButtonVisible = false;
        }

        /// <summary>
        /// Every edit cancels the pending search. An empty or whitespace query clears the tabs at
        /// once, one or two characters leave the current tabs untouched, and three or more start a
        /// new 1000 ms timer.
        /// </summary>
        private void UpdateQuery()
        {
            _searchDelayTimer?.Cancel();
            if (string.IsNullOrWhiteSpace(_query))
            {
                TabList = new List<DetailedSearchTabModel>();
                return;
            }

            if (_query.Length < 3)
                return;

            _searchDelayTimer = new Timer(OnSearchDelayTimerTick, null, SearchDelay, SearchDelay, false);
        }

        /// <summary>
        /// Cancelling inside the tick makes the timer fire once per pause in typing instead of
        /// repeating every period.
        /// </summary>
        private async void OnSearchDelayTimerTick(object obj)
        {
            _searchDelayTimer?.Cancel();
            await DoSearch();
        }

        /// <summary>
        /// Restarted on each search, so only a query that survives for the full delay is written to
        /// history.
        /// </summary>
        private void UpdateSearchHistory()
        {
            _updateSearchHistoryTimer?.Cancel();
            _updateSearchHistoryTimer = new Timer(OnUpdateHistoryTimerTick, null, UpdateHistoryDelay, UpdateHistoryDelay, false);
        }

        private async void OnUpdateHistoryTimerTick(object obj)
        {
            _updateSearchHistoryTimer?.Cancel();
            if (!string.IsNullOrWhiteSpace(_query))
            {
                // Uses insert-or-replace with the query text, so searching the same text again
                // refreshes its timestamp.
                await _searchHistoryService.InsertOrReplaceEntityAsync(new SearchHistoryService
                {
                    Query = _query,
                    Timestamp = DateTime.Now.ToUnixTime()
                });
            }
        }

        /// <summary>
        /// With no results the button appears at once. Otherwise it appears after
        /// ShowFeedbackButtonDelay seconds, unless that value is zero or negative, in which case
        /// the button stays hidden.
        /// </summary>
        private void UpdateFeedbackVisibility()
        {
            _showFeedbackButtonTimer?.Cancel();

            if (IsNoDataVisible)
            {
                IsFeedbackButtonVisible = true;
                return;
            }

            if (ShowFeedbackButtonDelay > 0)
            {
                // The callback cancels its own timer, so the button is shown once rather than on
                // each period.
                _showFeedbackButtonTimer = new Timer((obj) =>
                {
                    _showFeedbackButtonTimer.Cancel();
                    IsFeedbackButtonVisible = true;
                }, null, ShowFeedbackButtonDelay * 1000, ShowFeedbackButtonDelay, false);
            }
        }

        /// <summary>
        /// Keeps the user's text in CorrectedQuery for display and swaps in the corrected query.
        /// Writing the field rather than Query skips UpdateQuery, so no new search is scheduled.
        /// </summary>
        private void ApplyCorreсtion(string query)
        {
            CorrectedQuery = _query;
            _query = query;
            RaisePropertyChanged(() => Query);
        }

        /// <summary>
        /// Resets correction and feedback state, loads the feedback delay only while it is still
        /// -1, rebuilds the tabs, then schedules history and feedback.
        /// </summary>
        private async Task DoSearch()
        {
            CorrectedQuery = null;
            IsFeedbackThanksVisible = false;
            IsFeedbackButtonVisible = false;

            IsThrobberVisible = true;
            // A missing ping value leaves the delay at -1, so the config is requested again on the
            // next search.
            if (ShowFeedbackButtonDelay < 0)
            {
                var pingConfig = await _searchContentProvider.GetPingConfig();
                ShowFeedbackButtonDelay = pingConfig?.Data?.Ping ?? -1;
            }

            await UpdateTabs();
            UpdateSearchHistory();

            IsThrobberVisible = false;

            // Runs after UpdateTabs so that IsNoDataVisible reflects the new tab list when the
            // feedback choice is made.
            UpdateFeedbackVisibility();

            DataLoaded();
        }

        private async Task UpdateTabs()
        {
            // The current list is replaced by an empty one, with notifications. It is replaced
            // again when the server returns tabs.
            TabList = new List<DetailedSearchTabModel>();
            if (!string.IsNullOrEmpty(_query))
            {
                var res = await _searchContentProvider.GetTabs(_query, Settings.SearchSettingsOnlineOnly,
                    Settings.SearchSettingsServiceType, _regionCode);
                if (CheckServiceResponse(res))
                {
                    if (res.Data?.Any() == true)
                    {
                        // Categories with a zero count get no tab, and an unknown type absent from
                        // _potentialTabs is also dropped.
                        var tabList = res.Data.Where(t => t.Count > 0).Select(x => x.EpguType).ToList();
                        TabList = _potentialTabs.Where(x => tabList.Contains(x)).Select(y => new DetailedSearchTabModel(this, y)).ToList();
                        _currentTab = TabList.FirstOrDefault();
                        // Only the first tab searches now; the others wait until OnTabChanged
                        // activates them.
                        _currentTab?.Activated();
                    }
                }
            }
        }

        /// <summary>
        /// Activating a tab that already searched the current query does nothing, so switching
        /// between tabs reuses loaded results.
        /// </summary>
        public async void OnTabChanged(EpguType tab)
        {
            var type = TabList.Find(x => x.Type == tab);
            type?.Activated();
        }
    }
}
