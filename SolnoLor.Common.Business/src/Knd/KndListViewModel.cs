/*
 * Paged list view model for KND items fetched from IKndContentProvider in PageSize steps.
 * ReloadData resets paging and bumps a generation counter. LoadData fetches one page, appends
 * items whose Erpid is not already listed and works out whether more pages remain, and
 * LoadMoreCommand asks for the next page. Search text changes go through a delayed, cancellable
 * _Search before reloading, while filter changes reload at once. Selecting an item may clear a
 * cached documents list and then navigates to KndDetailViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.KND;
namespace SolnoLor.Common.Business.ViewModels.Knd
{
	public class KndListViewModel : BusyCapableViewModel
	{
		/// <summary>
		/// Always true; LoadData raises a change for it at the start of each load so a bound view
		/// can react.
		/// </summary>
		public bool ShowIndicatorTrigger => true;

		public bool CanLoadMore
		{
			get { return _canLoadMore; }
			set
			{
				_canLoadMore = value;
				RaisePropertyChanged(() => CanLoadMore);
			}
		}

		/// <summary>
		/// Shared between _Search and its delayed continuations; it is how a newer search call
		/// cancels the wait of an older one.
		/// </summary>
		private CancellationTokenSource _cancellationToken;

		/// <summary>
		/// Incremented by each ReloadData; LoadData compares a snapshot of it after awaiting the
		/// provider to tell whether a reload happened meanwhile.
		/// </summary>
		private int _loadGeneration;

	    private readonly IKndContentProvider _contentProvider;

	    private readonly ICommonObjectsService _commonObjectsService;

        private const int PageSize = 25;

        /// <summary>
        /// Counts received items skipped because an item with the same Erpid was already in Items;
        /// ReloadData resets it to zero.
        /// </summary>
        public int IgnoredElementsCount = 0;

        private bool _canLoadMore;

        public int PageLength => PageSize;
        
	    private string _userOid;
        private string _orgOid; 

        private string _searchQuery;

        private bool _isVisibleSearch;

        private MvxCommand<KndItemNew> _selectItem;

        private MvxCommand _loadMore;

        private ObservableCollection<KndItemNew> _items;

	    public bool IsVisibleSearch
        {
	        get { return _isVisibleSearch; }
	        set
	        {
	            if (_isVisibleSearch == value)
	                return;
	            _isVisibleSearch = value;
	            RaisePropertyChanged(() => IsVisibleSearch);
	        }
	    }

        public string SearchQuery
        {
            get { return _searchQuery; }
            set
            {
                if (_searchQuery == value)
                    return;

                NeedShowKeyboard = true;
                // Empty input is stored as null, so an empty query and a cleared query reach
                // GetList the same way.
                _searchQuery = string.IsNullOrEmpty(value) ? null : value;
                RaisePropertyChanged(() => SearchQuery);
                _Search();
            }
        }

	    public KndType Type;

        public int? Month;

        public int? Year;

        public KndInspStatus? Status;

	    public int CurrentPage
	    {
	        get { return _currentPage; }
	        set { _currentPage = value; }
	    }
	    private int _currentPage = 1;

	    public bool IsEmptyList => (Items == null || Items.Count == 0) && IsDataLoaded;

	    public bool NeedShowKeyboard = true;

        public ObservableCollection<KndItemNew> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);

			}
        }
        
        public KndListViewModel(IKndContentProvider contentProvider, IMvxMessenger messenger, ICommonObjectsService commonObjectsService)
        {
            _contentProvider = contentProvider;
            _commonObjectsService = commonObjectsService;
            _items = new ObservableCollection<KndItemNew>();
            _currentPage = 1;
            IsVisibleSearch = false;
            IgnoredElementsCount = 0;
        }
        
	    public ICommand LoadMoreCommand
	    {
	        get
	        {
                _loadMore = _loadMore ?? new MvxCommand(LoadMore);
                return _loadMore;
	        }
	    }
        
        /// <summary>
        /// The first call creates a token and starts a 1.5 second wait; a call made while a token
        /// exists cancels it. When a wait ends, a cancelled token is replaced with a fresh one and
        /// that wait reloads nothing; otherwise data is reloaded on the main thread and the token
        /// cleared. Example: two changes 0.5 seconds apart, the first wait stops, the second
        /// reloads.
        /// </summary>
        private void _Search()
        {
            if (_cancellationToken != null)
            {
                _cancellationToken.Cancel();
            }
            else
            {
                _cancellationToken = new CancellationTokenSource();
            }

            Task.Delay(1500).ContinueWith((arg) =>
            {
                if (_cancellationToken != null && _cancellationToken.IsCancellationRequested)
                {
                    _cancellationToken = new CancellationTokenSource();
                    return;
                }

                InvokeOnMainThread(async () =>
                {
                    RaisePropertyChanged("_Search");
                    await ReloadData();
                });
                _cancellationToken = null;
            });
        }

        /// <summary>
        /// Ignored when the last load found no further pages; see how CanLoadMore is set in
        /// LoadData.
        /// </summary>
        private async void LoadMore()
        {
            if (!_canLoadMore)
                return;
            await LoadData();
        }

        public ICommand SelectItemCommand
        {
            get
            {
                _selectItem = _selectItem ?? new MvxCommand<KndItemNew>(GoToDetail);
                return _selectItem;
            }
        }
        
		/// <summary>
		/// Loads only the first time: once IsDataLoaded is true it returns at once.
		/// </summary>
		public async void ViewLoadedAsync()
		{
		    if (IsDataLoaded)
		        return;
            IsVisibleSearch = false;
		    await ReloadData();
		    
		}

        public async Task ReloadData()
        {
		    // Assigns the backing field, so no Items change is raised here; OnUIThread raises it
		    // after the load finishes.
		    _items = new ObservableCollection<KndItemNew>();
            _currentPage = 1;
            IgnoredElementsCount = 0;
            _loadGeneration++;
            await LoadData();
        }

	    /// <summary>
	    /// Reading this has a side effect: it stores the current user and organization ids, so it
	    /// is true only when both match the previous read. The first read compares against null
	    /// fields and so is false unless the settings values are null too.
	    /// </summary>
	    private bool SameUser
	    {
	        get
	        {
	            var same = (_userOid == Settings.ValnozoOid) && (_orgOid == Settings.UserOrganization.Oid);
                _userOid = Settings.ValnozoOid;
                _orgOid = Settings.UserOrganization.Oid;
                return same;
	        }
	    }

        /// <summary>
        /// A null filter sets Year, Month and Status to null; a reload runs even when nothing
        /// changed.
        /// </summary>
        public async void OnFilterSelected(KndFilterItem obj)
	    {
	        if (Year != obj?.Year || Month != obj?.Month || Status != obj?.Status)
	        {
	            Year = obj?.Year;
	            Month = obj?.Month;
	            Status = obj?.Status;
	        }

	        await ReloadData();
	    }

        /// <summary>
        /// Only one page loads at a time; a call made while busy is dropped rather than queued,
        /// except that a reload made meanwhile discards the pending result and loads again.
        /// </summary>
        private async Task LoadData()
        {
            if (IsBusy)
                return;
            IsBusy = true;
            
            RaisePropertyChanged(() => ShowIndicatorTrigger);
            
            // Page and generation are captured before the await, so the result can be tied to the
            // state that requested it.
            var page = _currentPage;
            var generation = _loadGeneration;
            var result = await _contentProvider.GetList(PageSize, page, Type, Month, Year, Status, SearchQuery, !SameUser);
            if (generation != _loadGeneration)
            {
                IsBusy = false;
                await LoadData();
                return;
            }
	        if (CheckServiceResponse(result))
	        {
	            _total = result.Data.Total;
	            DataLoaded();

	            if (result.Data.Items != null)
	                foreach (KndItemNew item in result.Data.Items.ToObservableCollection())
	                {
	                    // Duplicates by Erpid are skipped and counted; the check scans the whole
	                    // list for each incoming item.
	                    if (Items.All(c => c.Erpid != item.Erpid))
	                    {
                            // Each added item is tagged with the list's current Type.
                            item.KndType = Type;
	                        Items.Add(item);
	                    }
	                    else
	                    {
	                        IgnoredElementsCount++;
	                    }
	                }
	        }

	        RaisePropertyChanged(() => Total);

            IsBusy = false;
            DataLoaded();
            // Worked example with PageSize 25 and Total 60: after page 2, 50 < 60 so page 3 is
            // next; after page 3, 75 < 60 is false and loading stops. When the service check
            // fails, Total keeps its previous value.
            CanLoadMore = page * PageSize < Total;
            if (CanLoadMore)
                _currentPage++;
            // Change notifications for the list state are sent on the main thread.
            InvokeOnMainThread(OnUIThread);
        }

        private int _total;
        public int Total
	    {
	        get { return _total; }
	        set
	        {
	            _total = value;
	            RaisePropertyChanged(() => Total);
	        }
	    }
	    
	    private void AddMockData(KndItemNew item)
        {
            // Next(10) - 1 yields a value from -1 to 8, cast straight to KndInspStatus; values
            // above 4 also get two GEPS entries.
            var next = new Random().Next(10) - 1;
            item.InspStatusCode = (KndInspStatus) next;

            if (next > 4)
            {
                item.GepsData = new List<GepsItem>
                {
                    new GepsItem
                    {
                        Type = RequestType.Error,
                        Params = new List<GespParam>
                        {
                            new GespParam
                            {
                                Name = "doc_expire_date",
                                Value = "02.12.2019"
                            }
                        }
                    },
                    new GepsItem
                    {
                        Type = RequestType.Required,
                        Params = new List<GespParam>
                        {
                            new GespParam
                            {
                                Name = "doc_expire_date",
                                Value = "10.12.2019"
                            }
                        }
                    }
                };
            }
            // Maps the status to its display name; a value that no case matches leaves InspStatus
            // null.
            string name = null;
            switch (item.InspStatusCode)
            {
                case KndInspStatus.New: 
                    name = "Новая";
                    break;
                case KndInspStatus.AwaitAgreement: 
                    name = "Ожидает согласования";
                    break;
                case KndInspStatus.ShouldFinish: 
                    name = "Требует доработки";
                    break;
                case KndInspStatus.Deleted: 
                    name = "Отклонена";
                    break;
                case KndInspStatus.AwaitStart: 
                    name = "Ожидает проведения";
                    break;
                case KndInspStatus.AwaitFinished: 
                    name = "Ожидает завершения";
                    break;
                case KndInspStatus.Finished: 
                    name = "Завершена";
                    break;
                case KndInspStatus.Unexecuted: 
                    name = "Не может быть проведена";
                    break;
                case KndInspStatus.Appealed: 
                    name = "Обжалована";
                    break;
            }

            item.InspStatus = name;
        }

        /// <summary>
        /// Ignored while a load is running. When the selected Erpid differs from the one stored
        /// under DOCUMENTS_CURRENT_ERP_ID, the cached DocumentsBlock list is removed; then the
        /// metric event is reported and the detail view model is shown with that erpId.
        /// </summary>
        public async void GoToDetail(KndItemNew selectedItem)
	    {
	        if (IsBusy)
	            return;
	        
	        var erpId = _commonObjectsService.GetObjectByKey<string>("DOCUMENTS_CURRENT_ERP_ID");
	        
	        if (erpId != selectedItem.Erpid)
	        {
                 _commonObjectsService.Remove<List<SolnoLor.Common.Business.ViewModels.Knd.Entities.Documents.DocumentsBlock>>();
             }
             
             ReportMetricaEvent(MetrikaEvents.KndDetailsOpen);
            
            ShowViewModel<KndDetailViewModel>(new { erpId = selectedItem.Erpid });
	    }

        /// <summary>
        /// Raises changes for IsEmptyList, Items and CurrentPage so bindings pick up the list
        /// rebuilt by loading.
        /// </summary>
        private void OnUIThread()
        {
            RaisePropertyChanged(() => IsEmptyList);
            RaisePropertyChanged(() => Items);
            RaisePropertyChanged(() => CurrentPage);
        }   
	}
}
