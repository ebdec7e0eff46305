/*
 * Sends a POST that builds a bill from payment details and reads a BillResponse back.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.Entities;

namespace SolnoLor.SAL.Requests.Payment
{
	public class BillByRequisitesRequest : PostRequestBase<BillResponse>
	{
		public override string Url => RequestUrls.Payment.AddBillRequisited;

		protected override Error HandleError(Error error)
		{
			// An error with code "5" goes back unchanged. Every other code still goes through
			// base.HandleError.
			if(error.Code == "5")
			{
				return error;
			}

			return base.HandleError(error);
		}
	}
}
