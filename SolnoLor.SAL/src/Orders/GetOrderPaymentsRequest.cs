/*
 * GET of order payments into OrderPaymentsShortInfoResponse, using a fixed RequestUrls.Payment
 * URL.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class GetOrderPaymentsRequest : GetRequestBase<OrderPaymentsShortInfoResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Payment.GetOrderPayments; }
		}
	}
}
