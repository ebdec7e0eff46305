/*
 * Lists payment history for one debts filter inside DebtsViewModel, loading it page by page. The
 * constructor requests the first page and subscribes to the parent's LoadDebtPortion event to pull
 * further pages. GetPayments returns early while a request is running, once all pages are in, or
 * when the parent's filter differs from this tab's. Otherwise it maps the filter to a supplier
 * category code, requests the current page, keeps only paid entries and appends them. After the
 * last page it unsubscribes. BannerState turns the load state and the list contents into an error,
 * empty or no banner.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Common.ViewModels.CustomServices.DebtsTabs
{
    /// <summary>
    /// Вкладка со списком оплат для таба DebtsViewModel
    /// </summary>
    public class PaymentsTab : BaseDebtsTab
    {
        #region private fields
        private PaymentsState _paymentsState;
        private List<string> _regionalSuppliers;
        /// <summary>
        /// Page numbers start at 1 and advance only after a non-final page with payments.
        /// </summary>
        private int _pageNumberToLoad = 1;
        private int _totalPageCount;
        /// <summary>
        /// This blocks overlapping requests when LoadDebtPortion fires while a page is still in
        /// flight.
        /// </summary>
        private bool _isLoadingPage;

        #endregion

        #region constructor

        public PaymentsTab(DebtsViewModel debtsViewModel, string tab, string title, DebtType? currentFilter)
            : base(debtsViewModel, tab, title, currentFilter)
        {
            LoadPayments();
            debtsViewModel.LoadDebtPortion += LoadPayments;
        }

        #endregion
        public override IEnumerable<object> Source
        {
            get { return Payments; }
        }

        public override DebtsBannerState BannerState
        {
            get
            {
                // Error takes precedence over emptiness, so a failed load shows the error banner
                // even when no payments are held.
                if (PaymentsState == PaymentsState.Error)
                {
                    return DebtsBannerState.Error;
                }

                if (Payments == null || !Payments.Any())
                {
                    return DebtsBannerState.PaymentsEmpty;
                }

                return DebtsBannerState.None;
            }
        }

        public override string LastUpdated { get { return StringResources.TotalString; } }
        public override bool IsGrouped { get { return false; } }
        public override bool AllSelected { get { return false; } }
        public override bool CanSelect { get { return false; } }

        /// <summary>
        /// This is a void wrapper so it can be attached to and detached from LoadDebtPortion.
        /// </summary>
        private async void LoadPayments()
        {
            await GetPayments();
        }

        public List<PaymentOld> Payments
        {
            get { return _allPayments; }
            set
            {                
                _allPayments = value;
                RaisePropertyChanged(() => Payments);
                // Total reads _total, which GetPayments sets before assigning Payments, so
                // notifying it here shows the new sum.
                RaisePropertyChanged(() => Total);
            }
        }

        public bool AllPagesPaymentDataLoaded { get; set; }
        /// <summary>
        /// Получить код категории поставщика по текущему фильтру
        /// </summary>
        private string GetPaymentSupplierCodeByFilter()
        {
            switch (_currentFilter)
            {
                case DebtType.Gibdd:
                    return "FINE";
                case DebtType.Zendatra:
                    return "ZENDATRA";
                case DebtType.Fssp:
                    return "FSSP";
                case DebtType.Bill:
                    return "ACCOUNT";
                case DebtType.OrderPayments:
                    return "STATE_DUTY";
            }

            // A filter with no mapping, for example null, requests history with an empty category
            // code.
            return string.Empty;
        }

        public override string Total
        {
            get { return _total; }
        }

        public override bool UinButtonVisible => false;

        #region private methods
        protected async Task GetPayments()
        {                                        
            if (_isLoadingPage || AllPagesPaymentDataLoaded || DebtsVM.CurrentFilter != CurrentFilter)
            {
                return;
            }                        
            PaymentsState = PaymentsState.Loading;
            DebtsVM.ShowIndicator(StringResources.Loading);            
            _isLoadingPage = true;
            var paymentResult = await _paymentContentProvider.GetPaymentHistoryByCategoryCode(GetPaymentSupplierCodeByFilter(), _pageNumberToLoad);            
            _isLoadingPage = false;
            if (paymentResult?.Data != null)
            {
                // A response flagged as an error is still accepted when its error code is "3010".
                if (!paymentResult.HasError || paymentResult.Data?.Error?.Code == "3010")                
                {                    
                    if (paymentResult?.Data?.Payments?.Payments?.Any() == true)
                    {
                        // The sum is taken only from the first page that has payments; a null sum
                        // becomes "0".
                        if (string.IsNullOrEmpty(_total))
                        {
                            _total = paymentResult.Data.TotalSum ?? "0";
                        }
                        _totalPageCount = paymentResult.Data.NumPages;
                        if (Payments == null)
                        {                                                        
                            // Only entries with IsPaid == true are kept, so a non-empty page may
                            // add nothing.
                            Payments = paymentResult?.Data?.Payments?.Payments?.Where(x => x.IsPaid == true).ToList();
                        }
                        else
                        {                            
                            if (_pageNumberToLoad <= _totalPageCount)
                            {                                
                                Payments.AddRange(paymentResult?.Data?.Payments?.Payments?.Where(x => x.IsPaid == true).ToList());
                            }                            
                        }
                        _allPayments = Payments;
                        // Example with NumPages=3: pages 1 and 2 raise the counter to 3. Page 3
                        // then satisfies 3>=3, marks all pages loaded and unsubscribes, so later
                        // LoadDebtPortion events no longer reach this tab. A page with no payments
                        // leaves the counter unchanged, so the next event requests the same page.
                        if (_pageNumberToLoad >= _totalPageCount)
                        {
                            AllPagesPaymentDataLoaded = true;
                            DebtsVM.LoadDebtPortion -= LoadPayments;
                            DebtsVM.HideIndicator();
                        }
                        else
                        {
                            _pageNumberToLoad++;
                        }
                    }                    
                    // The state returns to None even when no payments arrived; BannerState then
                    // reports PaymentsEmpty while the list is null or empty.
                    PaymentsState = PaymentsState.None;                    
                }
                else
                {
                    PaymentsState = PaymentsState.Error;
                }
            }
            else
            {
                PaymentsState = PaymentsState.Error;
            }
            // The indicator is hidden and source notifications are raised after every completed
            // request, successful or not.
            DebtsVM.HideIndicator();
            DataLoaded = true;
            RaiseSourceAndWarningsPropertyChanged();            
        }
        #endregion

        public PaymentsState PaymentsState
        {
            get { return _paymentsState; }
            set
            {
                _paymentsState = value;
                RaisePropertyChanged(() => PaymentsState);
            }
        }
    }
    public class StateDutyTab
    {
        #region constructor

        public StateDutyTab()
        {
        }
        
        #endregion        
    }
}
