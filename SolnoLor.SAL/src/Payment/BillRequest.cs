/*
 * Sends a POST that adds a bill and reads a BillResponse back.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.Entities;

namespace SolnoLor.SAL.Requests.Payment
{
    public class BillRequest : PostRequestBase<BillResponse>
    {
        public override string Url => RequestUrls.Payment.AddBill;

		protected override Error HandleError(Error error)
		{
			// Code "5" goes back as it is, without base.HandleError. Every other code still goes
			// through the base handling.
			if (error.Code == "5")
			{
				return error;
			}

			return base.HandleError(error);
		}
	}
}
