/*
 * Replaces the base view model's paid and unpaid payment lists with versions filtered on IsPaidV2.
 * The content provider is passed straight to the base.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Payment;
using SolnoLor.Common.ViewModels.Payments;

namespace SolnoLor.Common.Business.ViewModels.Payments
{
    public class PaymentsViewModel_Business : PaymentsViewModel
    {
        public PaymentsViewModel_Business(IPaymentContentProvider paymentContentProvider) : base(paymentContentProvider)
        {
        }

        /// <summary>
        /// Both lists stay null while Payments is null.
        /// </summary>
        public override List<Payment> IsPaidPayments => Payments?.Where(x => x.IsPaidV2).ToList();
        public override List<Payment> ForPaidPayments => Payments?.Where(x => !x.IsPaidV2).ToList();
    }
}
