/*
 * Loads the user's payment history from a payment content provider one page at a time and exposes
 * it to views as a full list plus paid and unpaid subsets. Activation and refresh both reset the
 * page counter to 1 before calling the loader. The loader replaces the list for page one, appends
 * later pages, advances the counter and stores the server's page count. Selecting a payment
 * serializes it to JSON and navigates to a details view model with that string.
 */
using System;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Common.ViewModels.Payments
{
    internal static class SupplierCode
    {
        public static string Gibdd = "gibdd";
        public static string Zendatra = "zendatra";
        public static string Fssp = "fssp";
        public static string StateDuty = "stateduty";
        public static string Fine = "fine";
    }

    public class PaymentsViewModel : Base.BusyCapableViewModel
    {
        const int PAYMENT_ITEMS_PER_PAGE = 20;

        private readonly IPaymentContentProvider _paymentContentProvider;
        private MvxCommand _loadPaymentPortionCommand;
        private System.Collections.Generic.List<global::SolnoLor.Entities.Payment.Payment> _payments;
        private bool _paymentsSet;
        private MvxCommand<global::SolnoLor.Entities.Payment.Payment> _selectFineDetailsCommand;
        /// <summary>
        /// Holds the number of the next page to request rather than a count of loaded pages,
        /// because the loader increments it after each successful page.
        /// </summary>
        private int _paymentPagesLoaded = 1;
        private int _totalNumberOfPaymentPages;

        public PaymentsViewModel(IPaymentContentProvider paymentContentProvider)
        {
            _paymentContentProvider = paymentContentProvider;
        }

        public System.Collections.Generic.List<global::SolnoLor.Entities.Payment.Payment> Payments
        {
            get { return _payments; }
            set
            {
                _payments = value;
                // Marks that a load has completed, so EmptyPaymentsMessage stays blank before the
                // first load and only reports an empty result afterwards.
                _paymentsSet = true;
                RaisePropertyChanged(() => Payments);
                // These properties are computed from _payments and have no setters of their own,
                // so their change notices are raised here.
                RaisePropertyChanged(() => EmptyPaymentsMessage);
                RaisePropertyChanged(() => IsPaidPayments);
                RaisePropertyChanged(() => ForPaidPayments);
            }
        }

        public virtual System.Collections.Generic.List<global::SolnoLor.Entities.Payment.Payment> IsPaidPayments
        {
            // Each read builds a new filtered list, and it returns null while no list has been
            // set.
            get { return _payments?.Where(x => x.IsPaid == true).ToList(); }
        }

        public virtual System.Collections.Generic.List<global::SolnoLor.Entities.Payment.Payment> ForPaidPayments
        {
            get { return _payments?.Where(x => x.IsPaid == false).ToList(); }
        }

        public int TotalNumberOfPaymentPages
        {
            get { return _totalNumberOfPaymentPages; }
            set
            {
                _totalNumberOfPaymentPages = value;
                RaisePropertyChanged(() => TotalNumberOfPaymentPages);
            }
        }

        public int PaymentPagesLoaded
        {
            get { return _paymentPagesLoaded; }
            set
            {
                _paymentPagesLoaded = value;
                RaisePropertyChanged(() => PaymentPagesLoaded);
            }
        }

        /// <summary>
        /// The comparison depends on the counter holding the next page number. With NumPages 3, it
        /// is 4 after page 3 loads, so 4 &lt;= 3 gives false. Before any load the total is 0, so it
        /// is also false.
        /// </summary>
        public bool CanLoadMore => PaymentPagesLoaded <= TotalNumberOfPaymentPages;

        public ICommand LoadPaymentPortionCommand
        {
            get
            {
                // The command is created on first access, and later reads return the same
                // instance.
                _loadPaymentPortionCommand = _loadPaymentPortionCommand ?? new MvxCommand(() => DoLoadPaymentPortionCommand());
                return _loadPaymentPortionCommand;
            }
        }

        public override string PageTitle => StringResources.PaymentsHistory;

        public ICommand SelectFineDetailsCommand
        {
            get
            {
                _selectFineDetailsCommand = _selectFineDetailsCommand ?? new MvxCommand<global::SolnoLor.Entities.Payment.Payment>(DoSelectFineDetailsCommand);
                return _selectFineDetailsCommand;
            }
        }

        public string EmptyPaymentsMessage
        {
            get
            {
                if (_paymentsSet)
                {
                    // This reports empty both for a null list and for an empty list, but only
                    // after a load has set Payments.
                    if (Payments == null || Payments.Count == 0)
                        return StringResources.EmptyPaymentsMessage;
                }

                return string.Empty;
            }
        }

        public override void Activated()
        {
            // Resetting to page 1 makes the loader replace the list instead of appending to stale
            // items.
            PaymentPagesLoaded = 1;
            DoLoadPaymentPortionCommand();
        }

        protected override void DoRefreshCommand()
        {
            base.DoRefreshCommand();

            PaymentPagesLoaded = 1;
            // Passing isRefreshing sends forceUpdate true to the provider for a refresh.
            DoLoadPaymentPortionCommand(isRefreshing: true);
        }

        private async void DoLoadPaymentPortionCommand(bool isRefreshing = false)
        {
            // The indicator is hidden at the end on every path, including when the host is
            // unreachable. DataLoaded runs whenever the host is reachable, even if the response
            // check fails.
            ShowIndicator(StringResources.Loading);

            if (CheckHostReachability())
            {
                var response = await _paymentContentProvider.GetPaymentList(null, null, itemsPerPage: PAYMENT_ITEMS_PER_PAGE, pageNumber: PaymentPagesLoaded, forceUpdate: isRefreshing);
                if (CheckServiceResponse(response))
                {
                    // Replaces the list for the first page and appends the items of later pages.
                    Payments = PaymentPagesLoaded == 1 || Payments == null
                        ? response.Data.Payments.ToList()
                        : Payments.Concat(response.Data.Payments).ToList();
                    RaisePropertyChanged(() => Payments);

                    // The increment must follow the list assignment, because the ternary above
                    // tests for page 1 to choose replace over append.
                    PaymentPagesLoaded++;
                    TotalNumberOfPaymentPages = response.Data.NumPages;
                    // CanLoadMore has no setter, so its change must be announced here after both
                    // inputs change.
                    RaisePropertyChanged(() => CanLoadMore);
                }

                DataLoaded();
            }

            HideIndicator();
        }


        private void DoSelectFineDetailsCommand(global::SolnoLor.Entities.Payment.Payment payment)
        {
            if (payment == null)
                return;

            // The details view model receives the payment as a JSON string under the paymentJson
            // key.
            var paymentAsString = SerializeHelper.SerializeToJson(payment);
            ShowViewModel<PaymentDetailsViewModel>(new { paymentJson = paymentAsString });
        }
    }
}
