/*
 * Payments view model variant that splits the inherited Payments list into paid and unpaid lists
 * using each payment's IsPaid flag.
 */
namespace SolnoLor.Common.ViewModels.Payments
{
	using System.Collections.Generic;
	using System.Linq;

	using SolnoLor.Entities.Base;
	using SolnoLor.Entities.Payment;

	using SolnoLor.ContentProviders.Face;

	public class PaymentsViewModel_Personal : PaymentsViewModel
	{
		public PaymentsViewModel_Personal(IPaymentContentProvider paymentContentProvider)
			: base(paymentContentProvider)
		{ }

		/// <summary>
		/// Both lists are rebuilt on every read and are null while Payments is null.
		/// </summary>
		public override List<Payment> IsPaidPayments => Payments?.Where(x => x.IsPaid).ToList();
		public override List<Payment> ForPaidPayments => Payments?.Where(x => !x.IsPaid).ToList();


	}
}
