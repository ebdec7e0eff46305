/*
 * Lists the user's orders in pages of 100, splitting them into closed and in-process collections
 * and exposing each through a search filter. ViewLoaded and the refresh command reload from page
 * one, while ShowMoreCommand appends the next page using _lastPage, which LoadPortion advances
 * only after a passing response. The public list getters build a fresh filtered copy on every
 * read, so changes reach the view only through explicit property-changed calls. Selecting an order
 * sends drafts to their catalog service, or offers the web portal, and other orders to the details
 * screen. Deleting asks for confirmation and reports the choice through DeleteRestore.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Core.ViewModels;
using Acr.UserDialogs;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Orders
{
    public class OrdersViewModel : BusyCapableViewModel
    {
        const int PORTION_SIZE = 100;
        const int START_PAGE = 1;
        private bool _isSearchVisible;
        private string _searchText;
        /// <summary>
        /// Page number for the next GetList request; a clean load resets it to START_PAGE.
        /// </summary>
        private int _lastPage = START_PAGE;
        private bool _canShowMore = true;
        private OrderTab _currentTab;

        private ObservableCollection<OrderEntityViewModel> _inProcessOrders = new ObservableCollection<OrderEntityViewModel>();
        /// <summary>
        /// Holds every loaded order regardless of state; LoadPortion fills the closed and
        /// in-process lists alongside it.
        /// </summary>
        private ObservableCollection<OrderEntityViewModel> _orders = new ObservableCollection<OrderEntityViewModel>();
        private ObservableCollection<OrderEntityViewModel> _closedOrders = new ObservableCollection<OrderEntityViewModel>();

        private readonly IOrderContentProvider _orderContentProvider;

        public OrdersViewModel(IOrderContentProvider orderContentProvider)
        {
            _orderContentProvider = orderContentProvider;
        }

        public ObservableCollection<OrderEntityViewModel> ClosedOrders
        {
            get
            {
                // Returns a new collection on each read, so adding to or removing from
                // _closedOrders does not reach a binding until ClosedOrders is raised and re-read.
                return SearchFilteredListOrDefault(_closedOrders);
            }
        }

        public ObservableCollection<OrderEntityViewModel> InProcessOrders
        {
            get
            {
                return SearchFilteredListOrDefault(_inProcessOrders);
            }
        }

        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                // Only an actual change re-raises the lists, and each raise rebuilds both filtered
                // copies.
                if (value != _searchText)
                {
                    _searchText = value;
                    RaiseOrdersCollectionsPropertyChanged();
                }
            }
        }

        private MvxCommand<OrderEntityViewModel> _selectOrderCommand;
        public ICommand SelectOrderCommand
        {
            get
            {
                _selectOrderCommand = _selectOrderCommand ?? new MvxCommand<OrderEntityViewModel>(DoSelectOrderCommand);
                return _selectOrderCommand;
            }
        }

        private MvxCommand _showSearchCommand;
        public ICommand ShowSearchCommand
        {
            get
            {
                _showSearchCommand = _showSearchCommand ?? new MvxCommand(DoShowSearchCommand);
                return _showSearchCommand;
            }
        }

        private MvxCommand _showMoreCommand;
        public ICommand ShowMoreCommand
        {
            get
            {
                _showMoreCommand = _showMoreCommand ?? new MvxCommand(DoShowMoreCommand);
                return _showMoreCommand;
            }
        }

        private MvxCommand<OrderEntityViewModel> _deleteOrderCommand;
        public ICommand DeleteOrderCommand
        {
            get
            {
                _deleteOrderCommand = _deleteOrderCommand ?? new MvxCommand<OrderEntityViewModel>(DoDeleteOrderCommand);
                return _deleteOrderCommand;
            }
        }

		/// <summary>
		/// Raised after the delete dialog closes: true when the user confirmed, even if the service
		/// delete did not pass its check, and false when cancelled.
		/// </summary>
		public EventHandler<bool> DeleteRestore;

        private MvxCommand _supportCommand;
        public ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
                return _supportCommand;
            }
        }

        private void DoSupportCommand()
        {
            ShowViewModel<Support.SupportContactsViewModel>();
        }

        private void DoShowSearchCommand()
        {
            IsSearchVisible = !IsSearchVisible;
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

        public OrderTab CurrentTab
        {
            get { return _currentTab; }
            set
            {
                _currentTab = value;
                RaisePropertyChanged(() => CurrentTab);
            }
        }

        public override string PageTitle
        {
            get { return StringResources.Orders; }
        }

        private async void DoSelectOrderCommand(OrderEntityViewModel order)
        {
            if (order != null)
            {
                var container = Mvx.Resolve<CatalogServicesContainer>();
                // The catalog is loaded before every selection so that the draft lookup by ReestId
                // below has services to search.
                await container.LoadCatalog();

                if (order.IsDraft)
                {
                    // A null result means no service matches the draft's ReestId, so the user is
                    // offered the web portal instead.
                    var service = container.GetServiceByTargetId(order.ReestId.ToString());
                    if (service != null)
                    {
                        Navigator.Instance.NavigateService(service, new Dictionary<string, string> { { "orderId", order.OrderId.ToString() } });
                    }
                    else
                    {
                        Mvx.Resolve<IUserDialogs>().Confirm(
                            new ConfirmConfig()
                            {
                                CancelText = StringResources.Cancel,
                                Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                                OkText = StringResources.GoTo,
                                OnAction = (bool choise) =>
                                {
                                    // True only when the OK button was chosen; cancelling does
                                    // nothing.
                                    if (choise == true)
                                    {
                                        Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
                                    }
                                }
                            });
                    }
                }
                else
                {
                    ShowViewModel<OrderDetailsViewModel>(new { orderId = order.OrderId });
                }
            }
        }

        public async override void ViewLoaded()
        {
            base.ViewLoaded();
            // A clean load from page one, and DataLoaded runs only after that first portion has
            // been awaited.
            await LoadPortion(true);
            DataLoaded();
        }

        protected async override void DoRefreshCommand()
        {
            // The reload happens only after the first load has completed; forceUpdate is passed
            // through to GetList, and base refresh still runs in either case.
            if (IsDataLoaded)
            {
                await LoadPortion(true, forceUpdate: true);
            }

            base.DoRefreshCommand();
        }

        private async System.Threading.Tasks.Task LoadPortion(bool cleanLoad, bool forceUpdate = false)
        {
            if (cleanLoad)
            {
                // On a clean load the collections are replaced rather than cleared, and the final
                // raise below makes bindings read the new instances.
                _orders = new ObservableCollection<OrderEntityViewModel>();
                _closedOrders = new ObservableCollection<OrderEntityViewModel>();
                _inProcessOrders = new ObservableCollection<OrderEntityViewModel>();
                _lastPage = START_PAGE;
            }

            ShowIndicator(StringResources.Loading);

            // Example: the first call requests page 1 with 100 items; after a passing response
            // _lastPage becomes 2, so ShowMore asks for page 2.
            BaseServiceResponse<SolnoLor.Entities.Orders.OrderListResponse> response = await _orderContentProvider.GetList(PORTION_SIZE, _lastPage, forceUpdate);

            // The indicator is hidden before the response is checked, whether the call passed or
            // failed.
            HideIndicator();

            if (CheckServiceResponse(response))
            {
                try
                {
                    // Advanced only when the response passes its check, so a failed page is
                    // requested again on the next ShowMore.
                    _lastPage++;

                    // Sorting by newest LastUpdateDate applies within this page only, and later
                    // pages are appended after it. Each order goes into _orders and into exactly
                    // one of the closed or in-process lists, chosen by IsClosed.
                    foreach (var x in response.Data.Orders.Select(x => new OrderEntityViewModel(x)).OrderByDescending(y => y.LastUpdateDate))
                    {
                        _orders.Add(x);
                        if (x.IsClosed)
                        {
                            _closedOrders.Add(x);
                        }
                        else
                        {
                            _inProcessOrders.Add(x);
                        }
                    }
                }
                catch { }
            }
            // Raised whether or not the response passed, so the view always re-reads the filtered
            // lists and empty texts.
            RaiseOrdersCollectionsPropertyChanged();
        }

        #region OrdersLazyLoading

        /// <summary>
        /// Appends the next page without clearing the lists already loaded.
        /// </summary>
        private async void DoShowMoreCommand()
        {
            await LoadPortion(false);
        }

        private void DoDeleteOrderCommand(OrderEntityViewModel entityToDelete)
        {
            Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
            {
                Message = StringResources.Orders_WantToDeleteOrder,
                OkText = StringResources.Delete,
                CancelText = StringResources.Cancel,
				OnAction =  async (confirmed) =>
				{
					if (confirmed)
					{
                        var deleteResult = await _orderContentProvider.DeleteOrder(entityToDelete.OrderId);
						// The local lists change only when the delete response passes this check.
						if (CheckServiceResponse(deleteResult, false,null))
						{
							// The entry leaves _orders and whichever state list matches IsClosed,
							// and only that list's property is raised.
							_orders.Remove(entityToDelete);

							if (entityToDelete.IsClosed)
							{
								_closedOrders.Remove(entityToDelete);
								RaisePropertyChanged(() => ClosedOrders);
							}
							else
							{
								_inProcessOrders.Remove(entityToDelete);
								RaisePropertyChanged(() => InProcessOrders);
							}
						}

						if (DeleteRestore != null)
							DeleteRestore(this, true);
					}
					else
					{
						if (DeleteRestore != null)
							DeleteRestore(this, false);
					}
				}
            });
        }

        public bool CanShowMore
        {
            get { return _canShowMore; }
            set
            {
                _canShowMore = value;
                RaisePropertyChanged(() => CanShowMore);
            }
        }

        #endregion

        #region Strings

        public string EmptyOrdersText
        {
            get { return StringResources.Orders_NoOpenedFound; }
        }

        public string EmptyDraftsText
        {
            get { return StringResources.Orders_NoDraftsFound; }
        }

        public string EmptyInProcessOrdersText
        {
            get { return StringResources.Orders_NoClosedFound; }
        }

        #endregion

        /// <summary>
        /// Raises the empty-state texts and both filtered lists; each list raise makes the view
        /// re-run SearchFilteredListOrDefault.
        /// </summary>
        private void RaiseOrdersCollectionsPropertyChanged()
        {
            RaisePropertyChanged(() => EmptyOrdersText);
            RaisePropertyChanged(() => EmptyInProcessOrdersText);
            RaisePropertyChanged(() => EmptyDraftsText);

            RaisePropertyChanged(() => ClosedOrders);
            RaisePropertyChanged(() => InProcessOrders);
        }

        private ObservableCollection<OrderEntityViewModel> SearchFilteredListOrDefault(IEnumerable<OrderEntityViewModel> orders)
        {
            var s = TextHelper.CleanExcessWhiteSpaces(_searchText, true);

            // A substring test against the lowercased Title or Number: for example, Number "AB-12"
            // with search text "12" matches, because "ab-12" contains "12".
            var res = orders.Where(x => x.Title.ToLower().Contains(s) || x.Number.ToLower().Contains(s)).ToList();

            return new ObservableCollection<OrderEntityViewModel>(res);
        }
    }
}
