/*
 * Shows the employees of the user's organization and branch, loaded page by page from an employee
 * content provider, with a server-side text search and a local filter on power-of-attorney count.
 * Pages pile up in _allItems, while _items holds what is shown: either the accumulated pages or
 * the latest search result, narrowed by FilterItems. Init must run first; it sets the chief flag
 * and starts the first reload. Activated later applies created, updated or deleted markers that
 * other screens leave in the shared objects service. Each reload or filter change replaces the
 * cancellation source, and LoadData captures the current one so that a page arriving after
 * cancellation is dropped.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Employee;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orgs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SolnoLor.Common.Business.ViewModels.Employee
{
    public class EmployeeListViewModel : BusyCapableViewModel
    {
        #region private fields
        /// <summary>
        /// Debounce window for SearchData: a query is sent only if it is still unchanged 500 ms
        /// after it was typed.
        /// </summary>
        private readonly int _searchDelayMilliseconds = 500;
        private IEmployeeContentProvider _contentProvider;
        private ICommand _addEmployeeList;
        /// <summary>
        /// The displayed subset, rebuilt from _allItems or from a search result on every load and
        /// then narrowed by FilterItems.
        /// </summary>
        private List<FullEmployeeAttributes> _items;
        /// <summary>
        /// Every page fetched so far, unfiltered and in arrival order. Search results never go into
        /// this list, so clearing the query can restore the paged list without a server call.
        /// </summary>
        private List<FullEmployeeAttributes> _allItems;
        /// <summary>
        /// Replaced by ReloadData and FilterData. Its using block disposes it when the load ends,
        /// but the field still points to it afterwards.
        /// </summary>
        private CancellationTokenSource _cancellationToken;
        private MvxCommand _loadMore;
        private MvxCommand _showFilter;
        private MvxCommand<FullEmployeeAttributes> _selectItem;
        private EmployeeListFilter _currentFilter;
        /// <summary>
        /// Volatile because SearchData reads it again after an await to check whether the user has
        /// typed something else.
        /// </summary>
        private volatile string _searchQuery;
        private const int PAGE_SIZE = 25;
        private bool _canLoadMore;
        private bool _isDataLoaded;
        private bool _isChief;
        private int _totalItems;
        private int _totalSearchedItems;
        /// <summary>
        /// The next page to request, starting at 1. It moves forward only after a page has arrived
        /// and was not cancelled.
        /// </summary>
        private int _currentPage = 1;
        private readonly ICommonObjectsService _commonObjectsService;
        #endregion

        #region public properties
        public string EmptyListMessage
        {
            get
            {
                // Priority is search, then filter, then the plain empty message.
                if (_searchQuery.HasValue())
                {
                    return StringResources_Business.EmployeeSearchEmptyResult;
                }

                if (_currentFilter != EmployeeListFilter.All)
                {
                    return StringResources_Business.EmployeeFilterEmptyResult;
                }

                return StringResources_Business.EmployeeAreNotAdded;
            }
        }

        public ICommand SelectItemCommand
        {
            get
            {
                // Created on first access and reused after that, so bindings always get the same
                // command instance.
                _selectItem = _selectItem ?? new MvxCommand<FullEmployeeAttributes>(ItemClicked);
                return _selectItem;
            }
        }

        public ICommand LoadMoreCommand
        {
            get
            {
                _loadMore = _loadMore ?? new MvxCommand(LoadMore);
                return _loadMore;
            }
        }

        public ICommand AddEmployeeList
        {
            get { return _addEmployeeList ?? (_addEmployeeList = new MvxCommand(GoToAddEmployeeList)); }
        }

        public override string PageTitle
        {
            get
            {
                return StringResources_Business.Employee_List_Title;
            }
        }

        public string GoToEditBtnText
        {
            get
            {
                return StringResources_Business.AddEmployeeBtn;
            }
        }

        public bool IsChief
        {
            get
            {
                return _isChief;
            }
        }

        public string ListTitle
        {
            get
            {

                // The filter runs locally, so the server totals do not count it, and the title
                // uses _items.Count instead. For example, 40 search hits narrowed to 3 items with
                // a power of attorney show 3.
                if (_searchQuery.HasValue() && _currentFilter != EmployeeListFilter.All)
                {
                    // in case of search and filter
                    return string.Format(StringResources_Business.Employee_Founded_Template, _items.Count); // show only filtered items
                }

                if (_searchQuery.HasValue())
                {
                    return string.Format(StringResources_Business.Employee_Founded_Template, _totalSearchedItems);
                }

                if (_currentFilter != EmployeeListFilter.All)
                {
                    //in case of filter but no search
                    return string.Format(StringResources_Business.Employee_Total, _items.Count); // show only filtered employees
                }

                return string.Format(StringResources_Business.Employee_Total, _totalItems);

            }
        }

        /// <summary>
        /// Главное отличие от _searchQuery - )когда он пустой,обнуляется
        /// для запоминания значения,когда перезагружать данные
        /// </summary>
        public string ItemsLoadedBySearchQuery { get; set; }
        public string SearchQuery
        {
            get
            {
                return _searchQuery;
            }
            set
            {
                // Stops a binding that writes back the same text from starting another search.
                if (_searchQuery == value)
                {
                    return;
                }

                _searchQuery = value;
                RaisePropertyChanged(() => SearchQuery);
                // Setting the query starts an asynchronous search on the calling thread. The field
                // is volatile.
                SearchData();
            }
        }

        public EmployeeListFilter CurrentFilter
        {
            get
            {
                return _currentFilter;
            }
            set
            {
                // There is no equality check here, so every assignment reloads through FilterData,
                // even when the filter is the same.
                _currentFilter = value;
                FilterData();
            }
        }

        public int PageLength
        {
            get { return PAGE_SIZE; }
        }

        public int CurrentPage
        {
            get { return _currentPage; }
        }

        public bool IsNoDataVisible
        {
            get
            {
                // IsDataLoaded keeps the empty message hidden until the first load has finished.
                return Items.Count == 0 && IsDataLoaded;
            }
        }

        public bool IsLoading { get; private set; }

        public bool IsDataLoaded
        {
            get
            {
                return _isDataLoaded;
            }
            set
            {
                _isDataLoaded = value;
                RaisePropertyChanged(() => IsDataLoaded);
            }

        }

        public bool CanLoadMore
        {
            get
            {
                return _canLoadMore;
            }

            set
            {
                _canLoadMore = value;
                RaisePropertyChanged(() => CanLoadMore);
            }
        }

        public ObservableCollection<FullEmployeeAttributes> Items
        {
            get
            {
                // Returns a fresh copy on each read, so changes made to the returned collection
                // never reach _items.
                return new ObservableCollection<FullEmployeeAttributes>(_items);
            }
            set
            {
                // The setter copies the input and raises change notices for every property that
                // depends on _items.
                _items = new List<FullEmployeeAttributes>(value);
                RaisePropertyChanged(() => Items);
                RaisePropertyChanged(() => ListTitle);
                RaisePropertyChanged(() => IsNoDataVisible);
                RaisePropertyChanged(() => ItemsLoadedBySearchQuery);
                RaisePropertyChanged(() => EmptyListMessage);
            }
        }
        #endregion

        public EmployeeListViewModel(ICommonObjectsService commonObjectsService)
        {
            _commonObjectsService = commonObjectsService;
            _items = new List<FullEmployeeAttributes>();
        }

        public void Init(bool isChief)
        {
            _isChief = isChief;
            _currentFilter = EmployeeListFilter.All;
            // Fire-and-forget: Init returns before the first page arrives.
            StartReloadData();
        }

        public override void Activated()
        {
            base.Activated();

            // A created employee could land anywhere in the server order, so paging restarts from
            // page 1 with an empty _allItems. The load is not awaited.
            var isUpdated = _commonObjectsService.GetObjectByKey<bool>("employee_created");
            if (isUpdated)
            {
                _commonObjectsService.ClearValueByKey<bool>("employee_created");
                _currentPage = 1;
                _canLoadMore = true;
                _allItems = new List<FullEmployeeAttributes>();

                LoadData();
            }
            else
            {
                var updated = _commonObjectsService.GetObjectByKey<FullEmployeeAttributes>("employee_updated");
                if (updated != null)
                {
                    _commonObjectsService.ClearValueByKey<FullEmployeeAttributes>("employee_updated");

                    // The same employee is replaced by PrnOid in both lists so they stay
                    // consistent. A list that does not hold the id is left as it is.
                    var index = _items.FindIndex(x => x.PrnOid == updated.PrnOid);
                    var index2 = _allItems.FindIndex(x => x.PrnOid == updated.PrnOid);
                    if (index >= 0)
                        _items[index] = updated;
                    if (index2 >= 0)
                        _allItems[index2] = updated;

                    RaisePropertyChanged(() => Items);
                }

                var deleted = _commonObjectsService.GetObjectByKey<FullEmployeeAttributes>("employee_deleted");
                if (deleted != null)
                {
                    _commonObjectsService.ClearValueByKey<FullEmployeeAttributes>("employee_deleted");

                    var index = _items.FindIndex(x => x.PrnOid == deleted.PrnOid);
                    var index2 = _allItems.FindIndex(x => x.PrnOid == deleted.PrnOid);
                    if (index >= 0)
                        _items.RemoveAt(index);
                    if (index2 >= 0)
                        _allItems.RemoveAt(index2);
                    // Both totals are lowered by one locally rather than fetched again from the
                    // server.
                    _totalItems--;
                    _totalSearchedItems--;

                    RaisePropertyChanged(() => ListTitle);
                    RaisePropertyChanged(() => Items);
                }
            }
        }

        /// <summary>
        /// An async void wrapper so that Init, which is synchronous, can start the reload.
        /// </summary>
        private async void StartReloadData()
        {
            await ReloadData();
        }

        private async Task ReloadData()
        {
            try
            {
                // The previous source may already have been disposed by the end of its using
                // block, and Cancel then throws ObjectDisposedException, which is ignored here.
                _cancellationToken?.Cancel();
            }
            catch (ObjectDisposedException)
            {

            }

            using (_cancellationToken = new CancellationTokenSource())
            {
                // Sets the field directly, so no search starts and no SearchQuery change is
                // raised.
                _searchQuery = null;
                _currentPage = 1;
                _canLoadMore = true;
                _allItems = new List<FullEmployeeAttributes>();

                try
                {
                    await LoadData();
                }
                catch (TaskCanceledException) { }
            }
        }

        /// <summary>
        /// Paging is not reset here. With no query and more pages left, LoadData fetches the next
        /// page and then filters the whole accumulated list again. With a query, it repeats the
        /// server search.
        /// </summary>
        private async void FilterData()
        {
            try
            {
                _cancellationToken?.Cancel();
            }
            catch (ObjectDisposedException)
            {

            }

            using (_cancellationToken = new CancellationTokenSource())
            {
                try
                {
                    await LoadData();
                }
                catch (TaskCanceledException) { }
            }
        }

        /// <summary>
        /// Searches data by matching query with contact attributes 
        /// </summary>
        /// <returns></returns>
        private async Task SearchData()
        {

            if (_searchQuery.HasValue())
            {
                string query = _searchQuery;
                // For example, typing "abcd" quickly starts four searches. After the delay, only
                // the one whose captured query still equals _searchQuery goes on.
                await Task.Delay(_searchDelayMilliseconds);

                // If no query changed - continue search
                // In other case - skip it
                if (query != _searchQuery)
                {
                    return;
                }

                // Queries of two or fewer characters after RemoveSpaces are not sent, and the
                // current list stays on screen.
                if (query.RemoveSpaces().Length > 2)
                {
                    await LoadData();
                }
            }
            else
            {
                // An empty query restores the paged list from _allItems, applies the filter again
                // and raises notices through the Items setter, with no server call.
                ItemsLoadedBySearchQuery = null;
                _items = new List<FullEmployeeAttributes>(_allItems);
                FilterItems();
                Items = new ObservableCollection<FullEmployeeAttributes>(_items);
            }
        }

        /// <summary>
        /// Load data from server
        /// </summary>
        /// <returns></returns>
        private async Task LoadData()
        {
            IsLoading = true;
            // Page and token are captured before any await, so a newer reload or filter change can
            // be recognised when this request comes back.
            var currentPage = _currentPage;
            var cancellation = _cancellationToken;
            ShowIndicator(StringResources.Loading);

            if (_contentProvider == null)
            {
                _contentProvider = new EmployeeContentProvider();
            }

            if (_searchQuery.HasValue())
            {
                // Search results are not paged: each response replaces _items entirely.
                var result = await _contentProvider.GetFilteredList(Settings.UserOrganization.Oid, Settings.UserOrganization.BranchOid, _searchQuery, null,
                    null);
                if (CheckServiceResponse(result) && result.Data != null)
                {
                    _items = result.Data.Elements.ToList();
                    _totalSearchedItems = 0;
                    int totalCount = result.Data.TotalSize ?? 0;
                    // A null TotalSize becomes 0. A negative one keeps the 0 set just before, so
                    // -1 yields 0.
                    _totalSearchedItems = totalCount < 0 ? _totalSearchedItems : totalCount;
                }
            }
            else
            {
                // Once the last page has been seen, no request is made, and _items is only rebuilt
                // from _allItems.
                if (_canLoadMore)
                {
                    var result = await _contentProvider.GetList(Settings.UserOrganization.Oid, Settings.UserOrganization.BranchOid,
                        currentPage, this.PageLength);
                    // Only this paging path checks the captured token. A cancelled request leaves
                    // the page number and _allItems untouched.
                    if (CheckServiceResponse(result) && result.Data != null && !(cancellation != null && cancellation.IsCancellationRequested))
                    {
                        int totalCount = result.Data.TotalSize ?? 0;
                        // A negative total keeps the previous _totalItems.
                        _totalItems = totalCount < 0 ? _totalItems : totalCount;

                        // The "LastPage" state fact from the server ends paging.
                        this.CanLoadMore = !result.Data.StateFacts.Contains("LastPage");

                        currentPage++;
                        _currentPage = currentPage;
                        _allItems.AddRange(result.Data.Elements);
                    }
                }

                // Rebuilding from _allItems lets the filter see every page. For example, two pages
                // of 25 give 50 items, and PowerOfAttorney keeps those whose count is above zero.
                _items.Clear();
                _items.AddRange(_allItems);
            }

            // Runs for search results as well, so a search and a filter combine.
            FilterItems();

            HideIndicator();

            IsLoading = false;
            IsDataLoaded = true;
            // Records which query the shown items came from. It is null when the list came from
            // paging.
            ItemsLoadedBySearchQuery = _searchQuery;
            RaisePropertyChanged(() => Items);
            RaisePropertyChanged(() => this.CurrentPage);
            RaisePropertyChanged(() => ListTitle);
            RaisePropertyChanged(() => IsNoDataVisible);
            RaisePropertyChanged(() => IsDataLoaded);
            RaisePropertyChanged(() => ItemsLoadedBySearchQuery);
            RaisePropertyChanged(() => EmptyListMessage);

            // Runs last, after every change notice has been raised.
            DataLoaded();
        }

        private void FilterItems()
        {
            // All, and any value without a case, leaves _items as it is.
            switch (_currentFilter)
            {
                case EmployeeListFilter.PowerOfAttorney:
                    // ToList is needed because Where is deferred, and _items is cleared on the
                    // next line.
                    var itemsWithPowerOfAttorney = _items.Where(it => it.PowerOfAttorneyCount > 0).ToList();
                    _items.Clear();
                    _items.AddRange(itemsWithPowerOfAttorney);
                    break;
                case EmployeeListFilter.WithoutPowerOfAttorney:
                    var itemsWithoutPowerOfAttorney = _items.Where(it => it.PowerOfAttorneyCount == 0).ToList();
                    _items.Clear();
                    _items.AddRange(itemsWithoutPowerOfAttorney);
                    break;
            }
        }

        private async void LoadMore()
        {
            // Search results are not paged, so LoadMore does nothing while a query is set.
            if (string.IsNullOrEmpty(_searchQuery))
            {
                await LoadData();
            }
        }

        private void GoToAddEmployeeList()
        {
            // Each navigation passes the current tick count in Parameter.Time.
            ShowViewModel<EmployeeAddViewModel>(new Parameter { Time = DateTime.Now.Ticks });
        }

        public void ItemClicked(FullEmployeeAttributes selectedItem)
        {
            // Navigation parameters are strings, so the employee and the chief flag are serialized
            // to JSON. Activated reads the "employee_updated" and "employee_deleted" keys when
            // this view becomes active again.
            var selectedItemString = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(selectedItem);
            ShowViewModel<EmployeeEditViewModel>(new Dictionary<string, string>
            {
                { "employee", selectedItemString },
                { "isChief", Mvx.Resolve<IMvxJsonConverter>().SerializeObject(_isChief) },
                { "time", DateTime.Now.Ticks.ToString() }
            });
        }
    }
}
