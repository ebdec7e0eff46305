/*
 * Drives the search screen. As the user types, it fetches suggestions after a delay and merges
 * results from two provider calls. It keeps a local history of past queries and routes a chosen
 * suggestion either to the detailed search or to a direct navigation target. When the query is
 * empty on load, the list shows stored history entries instead of suggestions. A request counter
 * makes a fetch that finishes after a newer one discard its results. The visibility properties are
 * recomputed by raising change events whenever `Results` or `Searching` changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Data.Repository;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Search;
using SolnoLor.Utilities;
using StringExtensions = SolnoLor.Entities.Extensions.StringExtensions;
using Timer = SolnoLor.Common.Extensions.Timer;

namespace SolnoLor.Common.ViewModels.Search
{

    public class SearchViewModel : BusyCapableViewModel
    {
        private string _searchText;

        private readonly IBaseEntityRepository<SearchHistoryService> _searchHistoryService;
        private ISearchContentProvider _searchContentProvider;

        private Timer _searchDelayTimer;
        /// <summary>
        /// Delay in milliseconds between the last query change and the suggestion fetch.
        /// </summary>
        private const int UpdateHistoryDelay = 1000;

        private string _query;
        private bool _searching;
        private List<SearchSuggestDecor> _results;
        private MvxCommand _openDetailedSearchCommand;
        private MvxCommand<SearchSuggestDecor> _selectSuggestCommand;
        private MvxCommand _clearSearchHistory;

        private bool _isSearchHistoryVisible;
        /// <summary>
        /// Incremented for each fetch; a finished fetch applies its results only if this still
        /// equals its own id.
        /// </summary>
        private int _suggestsRequestId;

        public SearchViewModel(ISearchContentProvider searchContentProvider, IBaseEntityRepository<SearchHistoryService> searchHistoryService)
        {
            _searchContentProvider = searchContentProvider;
            _searchHistoryService = searchHistoryService;
        }

        /// <summary>
        /// Setting `Query` here, rather than the field, schedules a suggestion fetch for a
        /// navigation-supplied string of three or more characters.
        /// </summary>
        public void Init(string searchString)
        {
            Query = searchString;
        }

        public override string PageTitle => StringResources.Search_SearchInPririvan;

        public bool IsSearchEmptyQuery => string.IsNullOrEmpty(Query);

        public string PlaceHolder
        {
            get
            {
                // Null results, or an empty query with no history shown, give the empty-query
                // prompt. An empty list gives "no results". A non-empty list gives an empty
                // string, which hides the placeholder.
                if (_results == null || (IsSearchEmptyQuery && !IsSearchHistoryVisible))
                    return StringResources.Search_EmptyQuery;

                return _results.Count > 0 ? string.Empty : StringResources.Search_NoResults;
            }
        }

        public bool Searching
        {
            get { return _searching; }
            set
            {
                // The placeholder and results visibility both depend on this flag, so they are
                // re-raised with it.
                _searching = value;
                RaisePropertyChanged(() => Searching);
                RaisePropertyChanged(() => PlaceholderVisible);
                RaisePropertyChanged(() => ResultsVisible);
            }
        }

        public bool PlaceholderVisible
        {
            get
            {
                return !Searching && StringExtensions.HasValue(PlaceHolder);
            }
        }

        public bool ResultsVisible { get { return Results.IsNotNullOrEmpty() && !Searching; } }

        public bool IsSearchHistoryVisible
        {
            get { return _isSearchHistoryVisible; }
            set
            {
                _isSearchHistoryVisible = value;
                RaisePropertyChanged(() => IsSearchHistoryVisible);
            }
        }

        /// <summary>
        /// `async void`: callers do not wait for the insert, and it reads `_query` as it is when
        /// called.
        /// </summary>
        private async void UpdateSearchHistory()
        {
            var history = new SearchHistoryService()
            {
                Query = _query,
                Timestamp = DateTime.Now.ToUnixTime()
                
            };
            // Blank queries are not recorded; any other query is inserted or replaced with the
            // current Unix timestamp.
            if (!string.IsNullOrWhiteSpace(_query))
            {
                await _searchHistoryService.InsertOrReplaceEntityAsync(history);
            }
        }

        public List<SearchSuggestDecor> Results
        {
            get { return _results; }
            set
            {
                _results = value;
                RaisePropertyChanged(() => Results);
                RaisePropertyChanged(() => PlaceHolder);
                RaisePropertyChanged(() => PlaceholderVisible);
                RaisePropertyChanged(() => ResultsVisible);
            }
        }

        public string Query
        {
            get { return _query; }
            set
            {
                // Only an actual change restarts the delay timer.
                if (value != _query)
                {
                    _query = value;
                    UpdateQuery();
                    RaisePropertyChanged(() => Query);
                }
            }
        }

        public System.Windows.Input.ICommand OpenDetailedSearchCommand
        {
            get
            {
                _openDetailedSearchCommand = _openDetailedSearchCommand ?? new MvxCommand(DoOpenDetailedSearchCommand);
                return _openDetailedSearchCommand;
            }
        }

        public System.Windows.Input.ICommand SelectSuggestCommand
        {
            get
            {
                _selectSuggestCommand = _selectSuggestCommand ?? new MvxCommand<SearchSuggestDecor>(DoSelectSuggestCommand);
                return _selectSuggestCommand;
            }
        }

        public System.Windows.Input.ICommand ClearSearchHistory
        {
            get
            {
                _clearSearchHistory = _clearSearchHistory ?? new MvxCommand(DoClearSearchHistory);
                return _clearSearchHistory;
            }
        }

        private void DoSelectSuggestCommand(SearchSuggestDecor suggest)
        {
            // Text-like suggestions set `_query` directly, bypassing the setter so no new fetch
            // starts, and open the detailed search with that text.
            if (suggest.Category == CategoryType.Phrase || suggest.Category == CategoryType.LocalHistory || suggest.Category == CategoryType.DepartmentService)
            {
                _query = suggest.Title;
                DoOpenDetailedSearchCommand();
                return;
            }

            // If navigation inside the app fails, the user is offered the suggestion's URL in a
            // browser. The portal URL is used when the suggestion has none, and the page closes
            // whichever button is pressed.
            if (!TryNavigate(suggest.NavigationStr, suggest.Url))
            {
                ReportMetricaEvent(MetrikaEvents.Params.Search, new MetricaParameter
                {
                    Parameters = { { MetrikaEvents.SearchParams.NavigationSuggestion, suggest.Url } }
                });
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                {
                    Title = StringResources.Search_ResultNotAvailableOnMobileTitle,
                    Message = StringResources.Search_ResultNotAvailableOnMobileMessage,
                    OkText = StringResources.GoTo,
                    CancelText = StringResources.Close,
                    OnAction = 
                        c =>
                        {
                            if (c)
                                Mvx.Resolve<MvvmCross.Plugins.WebBrowser.IMvxWebBrowserTask>().ShowWebPage(StringExtensions.HasValue(suggest.Url) ? suggest.Url : RequestUrls.BetaPortalUrl);
                            Close(this);
                        }
                });
            }
            else
            {
                ReportMetricaEvent(MetrikaEvents.Params.Search, new MetricaParameter
                {
                    Parameters = {{MetrikaEvents.SearchParams.NavigationSuggestion, GetViewModelNameFromNavString(suggest.NavigationStr)}}
                });
            }
        }

        /// <summary>
        /// Example: "Service?id=5" gives "ServiceViewModel"; a string without '?', or null, gives
        /// an empty string.
        /// </summary>
        private string GetViewModelNameFromNavString(string navString)
        {
            var request = string.Empty;
            if (navString?.Contains("?") == true)
            {
                request = navString.Split('?')[0] + "ViewModel";
            }

            return request;
        }

        private void DoOpenDetailedSearchCommand()
        {
            ReportMetricaEvent(MetrikaEvents.Params.Search, new MetricaParameter
            {
                Parameters = { { MetrikaEvents.SearchParams.Suggestion, _query } }
            });
            // Passes the current query and the current time as navigation parameters.
            ShowViewModel<DetailedSearchViewModel>(new { query = _query, date = DateTime.Now});
        }

        private void DoClearSearchHistory()
        {
            // Stored history is deleted and the list is replaced with an empty one, so the
            // placeholder shows the empty-query prompt.
            _searchHistoryService?.DeleteAllEntities();
            Results = new List<SearchSuggestDecor>();
            IsSearchHistoryVisible = false;
            RaisePropertyChanged(() => PlaceHolder);
        }

        private void UpdateQuery()
        {
            // Any pending fetch is cancelled on every change. For example, typing "ab" only
            // cancels, while "abc" schedules a fetch `UpdateHistoryDelay` ms later.
            _searchDelayTimer?.Cancel();
            if (string.IsNullOrWhiteSpace(_query) || _query.Length < 3)
                 return;
            _searchDelayTimer = new Timer(OnTimerTick, null, UpdateHistoryDelay, UpdateHistoryDelay);
        }

        private async void OnTimerTick(object obj)
        {
            // The timer is periodic, so it is cancelled on its first tick and acts as a single
            // delay.
            _searchDelayTimer?.Cancel();
            await LoadSuggests(_query);
        }

        private async Task LoadSuggests(string query)
        {
            // Taking the id before awaiting lets a later keystroke's fetch make this one stale.
            var requestId = ++_suggestsRequestId;
            Searching = true;
            IsSearchHistoryVisible = false;
            // Both provider calls run at once and are awaited together.
            var suggeststask = _searchContentProvider.Suggest(query, null, "10");
            var sputnikTask = _searchContentProvider.SuggestV3(query);

            await Task.WhenAll(suggeststask, sputnikTask);

            // A newer fetch has started since this one; its results and state take precedence.
            if (requestId != _suggestsRequestId)
                return;

            // Both responses must pass `CheckServiceResponse` and carry data; otherwise the
            // current list is cleared in place.
            if (CheckServiceResponse(suggeststask.Result) && suggeststask.Result.Data != null && CheckServiceResponse(sputnikTask.Result) && sputnikTask.Result.Data != null)
            {
                // Results from the first call come first. From the second call, only phrase and
                // department-service suggestions are copied into new `SearchSuggest` objects,
                // sorted by category, and appended.
                var baseDecors = suggeststask.Result.Data
                      .Select(x => new SearchSuggestDecor(x)).ToList();

                baseDecors.AddRange(sputnikTask.Result.Data.Suggests
                    .Where(x => x.Category == CategoryType.Phrase || x.Category == CategoryType.DepartmentService)
                    .Select(y => new SearchSuggestDecor(
                    new SearchSuggest
                    {
                        Category = y.Category,
                        Title = y.Title,
                        Url = y.Url,
                        NavigationStr = y.NavigationStr,
                        Icon = y.Icon
                    }))
                    .OrderBy(z => z.Category));

                Results = baseDecors;

                ReportEmptyResult(_query);
            }
            else
            {
                Results?.Clear();
            }

            // History is saved after each completed, non-stale fetch, whether it succeeded or not.
            UpdateSearchHistory();
            Searching = false;
            DataLoaded();
        }

        private void ReportEmptyResult(string query)
        {
            // Reported only when the merged list is empty for a non-empty query, together with the
            // current region code.
            if (Results.Count == 0 && StringExtensions.HasValue(query))
            {
                ReportMetricaEvent(MetrikaEvents.Params.Search, new MetricaParameter
                {
                    Parameters = { { MetrikaEvents.SearchParams.SearchEmpty, _query }, { MetrikaEvents.SearchParams.Region, Settings.RegionEntry.Code } }
                });
            }
        }        

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // An empty query on load shows the local history instead of suggestions.
            if (string.IsNullOrEmpty(Query))
            {
                SetLocalHistoryQueries();
            }
        }

        private void SetLocalHistoryQueries()
        {
            // The 20 newest stored queries, newest first, are shown as `LocalHistory` suggestions,
            // which, when selected, go straight to the detailed search.
            var localHistories = _searchHistoryService.SelectAllEntities()
                .OrderByDescending(x => x.Timestamp)
                .Take(20)
                .Select(y => new SearchSuggestDecor(new SearchSuggest
                {
                    Category = CategoryType.LocalHistory,
                    Title = y.Query
                })).ToList();
            // With no stored history, the list and visibility flags stay unchanged.
            if (localHistories.IsNotNullOrEmpty())
            {
                IsSearchHistoryVisible = true;
                Results = localHistories;
            }
        }

    }
}
