/*
 * Shows a paged list of the vehicles of the user's organization and lets the user open, add or
 * delete them. Activation or a changed search query calls ReloadData, which resets the list to
 * page one and calls LoadData, while LoadMoreCommand calls LoadData again for the next page.
 * _cancellationToken and _currentPage are shared state: LoadData captures both before its request
 * and drops the response if either has changed when it returns. Deletion runs a confirmation
 * dialog, then a server call, and only then removes the item locally.
 */
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Profile;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Platform.Platform;

namespace SolnoLor.Common.Business.ViewModels.Vehicle
{
    public class VehicleListViewModel : BusyCapableViewModel
    {
        private readonly IProfileContentProvider _profileContentProvider;

        /// <summary>
        /// This constructor leaves _items null until the first ReloadData; ShowHint treats a null
        /// list as empty.
        /// </summary>
        public VehicleListViewModel(IProfileContentProvider profileContentProvider)
        {
            _profileContentProvider = profileContentProvider;
        }

        /// <summary>
        /// It is never passed to the provider; it serves only as an identity marker for the current
        /// reload, compared by reference in LoadData and replaced by each ReloadData.
        /// </summary>
        private CancellationTokenSource _cancellationToken;

        private MvxCommand<global::SolnoLor.Entities.Profile.Vehicle> _deleteVehicle;
        public ICommand DeleteVehicleCommand
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                _deleteVehicle = _deleteVehicle ?? new MvxCommand<global::SolnoLor.Entities.Profile.Vehicle>(ShowConfirmDeleteDialog);
                return _deleteVehicle;
            }
        }

        private MvxCommand<global::SolnoLor.Entities.Profile.Vehicle> _selectItem;

        public ICommand SelectItemCommand
        {
            get
            {
                _selectItem = _selectItem ?? new MvxCommand<global::SolnoLor.Entities.Profile.Vehicle>(GoToDetail);
                return _selectItem;
            }
        }

        private ICommand _addVehicleCommand;
        public ICommand AddVehicleCommand => _addVehicleCommand ?? (_addVehicleCommand = new MvxCommand(GoToAddVehicle));

        private MvxCommand _loadMore;
        public ICommand LoadMoreCommand
        {
            get
            {
                _loadMore = _loadMore ?? new MvxCommand(LoadMore);
                return _loadMore;
            }
        }
        private bool _isDataLoaded;
        /// <summary>
        /// Holds the next page to request, starting at 1; LoadData advances it only after a
        /// response is accepted.
        /// </summary>
        private int _currentPage = 1;
        private const int PageSize = 25;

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

        public override string PageTitle
        {
            get
            {
                return StringResources_Business.Vehicle_List_Title;
            }
            set { }
        }
        
        public string EmptyList
        {
            get
            {
                return StringResources.Profile_NoAddedVeicles;
            }
            set { }
        }

        public bool ShowHint
        {
            // The hint stays hidden while a load is running, even when the list is empty.
            get { return NotBusy && (Items == null || Items.Count == 0); }
        }

        private bool _canLoadMore;
        public bool CanLoadMore
        {
            get { return _canLoadMore; }
            set
            {
                _canLoadMore = value;
                RaisePropertyChanged(() => CanLoadMore);
            }
        }

        public int PageLength => PageSize;

        private string _searchQuery;
        public string SearchQuery
        {
            get { return _searchQuery; }
            set
            {
                if (_searchQuery == value) return;
                  // An empty string is stored as null, so ListTitle falls back to the total
                  // template; ReloadData is started without being awaited.
                  _searchQuery = value == "" ? null : value;
                RaisePropertyChanged("SearchQuery");
                ReloadData();
            }
        }

        public int CurrentPage => _currentPage;

        private ObservableCollection<global::SolnoLor.Entities.Profile.Vehicle> _items;
        public ObservableCollection<global::SolnoLor.Entities.Profile.Vehicle> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
                RaisePropertyChanged(() => ShowHint);
            }
        }

        public string AddVehicleTitle => StringResources.Profile_AddVehicles;

        /// <summary>
        /// Both templates show Items.Count, the number of loaded items, not the server's TotalSize.
        /// </summary>
        public string ListTitle => !string.IsNullOrEmpty(_searchQuery) ? string.Format(StringResources_Business.Vehicle_Founded_Template, Items.Count) : string.Format(StringResources_Business.Vehicle_Total, Items.Count);

        public VehicleListViewModel()
        {
            _currentPage = 1;
            _items = new ObservableCollection<global::SolnoLor.Entities.Profile.Vehicle>();
        }

        public override async void Activated()
        {
            base.Activated();
            await ReloadData();
        }

        public async Task ReloadData()
        {
            try
            {
                // The previous source may already be disposed by the finally block of its own
                // ReloadData, in which case Cancel throws ObjectDisposedException, which is
                // ignored here.
                _cancellationToken?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
            var cancellationToken = _cancellationToken = new CancellationTokenSource();
            try
            {
                // The backing field is assigned, not Items, so no notification fires here;
                // bindings see the new collection when LoadData raises Items after an accepted
                // response.
                _items = new ObservableCollection<global::SolnoLor.Entities.Profile.Vehicle>();
                _currentPage = 1;
                await LoadData();
            }
            catch (TaskCanceledException) { }
            finally
            {
                // Disposes the local reference once LoadData has finished; _cancellationToken may
                // still point to it, which is why the Cancel call above guards against
                // ObjectDisposedException.
                cancellationToken?.Dispose();
            }
        }

        private async Task LoadData()
        {
            // Both values are captured before the await so the check after it can tell whether a
            // reload or another load ran in the meantime.
            var pageNumber = _currentPage;
            var cancellationToken = _cancellationToken;
            ShowIndicator(StringResources.Loading);
            RaisePropertyChanged(() => ShowHint);
            var response = await _profileContentProvider.GetVehiclesOrg(Helpers.Settings.UserOrganization.Oid, pageNumber, PageLength);

            HideIndicator();
            // A response is used only if no newer reload started and no other load already took this page.
            if (cancellationToken == _cancellationToken && pageNumber == _currentPage && CheckServiceResponse(response) && response.Data != null)
            {
                // Example with PageSize 25 and TotalSize 60: accepted pages bring Items to 25, 50
                // and 60, so CanLoadMore becomes true, true, then false. If two LoadMore calls
                // overlap, both request page 2; the first to return moves _currentPage to 3 and
                // the second fails the page check.
                pageNumber++;
                _currentPage = pageNumber;
                var pdsSites = response.Data.Elements;
                Items.AddRange(pdsSites);
                CanLoadMore = Items.Count < response.Data.TotalSize;

                IsDataLoaded = true;
                RaisePropertyChanged(() => Items);
                RaisePropertyChanged(() => CurrentPage);
                RaisePropertyChanged(() => ListTitle);
                RaisePropertyChanged(() => AddVehicleTitle);
            }
            // Raised whether or not the response was accepted, so the hint reflects the state
            // after HideIndicator.
            RaisePropertyChanged(() => ShowHint);
        }

        private async void LoadMore()
        {
            // LoadData reads _currentPage, so this requests the page after the last accepted one.
            await LoadData();
        }

        private void ShowConfirmDeleteDialog(global::SolnoLor.Entities.Profile.Vehicle vehicle)
        {
            var dialogs = Mvx.Resolve<IUserDialogs>();
            dialogs.Confirm(new ConfirmConfig
            {
                Message = String.Format(StringResources_Business.DeleteVehicleConfirmMessage, vehicle.NumberPlate),
                OkText = StringResources.Yes,
                CancelText = StringResources.Cancel,
                OnAction = (y) =>
                {
                    // y is true only when the user confirms with OkText.
                    if (y)
                    {
                        DeleteVehicle(vehicle);
                    }
                }
            });
        }

        private async void DeleteVehicle(global::SolnoLor.Entities.Profile.Vehicle vehicle)
        {
			ShowIndicator();
            var response = await _profileContentProvider.DeleteOrgVehicle(vehicle, Helpers.Settings.UserOrganization.Oid);
			if (CheckServiceResponse(response))
            {
                ReportMetricaEvent(Constants.MetrikaEvents.Profile_Delete, Constants.Params.VehicleList, "parameter");
                // The item is removed only after CheckServiceResponse accepts the response; the
                // list is not reloaded, so _currentPage and CanLoadMore keep their values.
                Items.RemoveAt(Items.IndexOf(vehicle));
                RaisePropertyChanged(() => Items);
            }
            HideIndicator();
            RaisePropertyChanged(() => ShowHint);
        }

        private void GoToAddVehicle()
        {
            // Only the current tick count is passed; no vehicle data goes to the detail view
            // model.
            ShowViewModel<VehicleDetailViewModel>(new VehicleDetailViewModel.Parameter{Time = DateTime.Now.Ticks});
        }

        private void GoToDetail(global::SolnoLor.Entities.Profile.Vehicle selectedItem)
        {
            // The vehicle travels as JSON text inside the parameter object, together with the
            // current tick count.
            var serializedItem = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(selectedItem);
            ShowViewModel<VehicleDetailViewModel>(new VehicleDetailViewModel.Parameter { serializedItem = serializedItem, Time = DateTime.Now.Ticks });
        }
    }
}
