/*
 * One utility debt with its payment lines; the total Cost is always the sum of the Details lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.CustomServices.Gkh
{
	public class ZhkhDebt
	{
		public bool IsPaid { get; set; }
		public string Title { get; set; }

		/// <summary>
		/// Details must be set before Cost is read, because Sum over a null list throws
		/// ArgumentNullException. For example, lines of 100.5 and 20 give 120.5.
		/// </summary>
		public double Cost { get { return Details.Sum(x => x.Cost); } }

		public DateTime Date { get; set; }

		public string FacialBill { get; set; }

		public string BillNumber { get; set; }

		public string Period { get; set; }

		public string PaymentPurpose { get; set; }

		public string Status { get; set; }

		public List<ZhkhDebtPaymentDetail> Details { get; set; }
	}
}
