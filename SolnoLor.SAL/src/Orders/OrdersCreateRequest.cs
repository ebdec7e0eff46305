/*
 * GET for order creation into OrderCreateResponse; the URL is its only override.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class OrdersCreateRequest : GetRequestBase<OrderCreateResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Orders.Create; }
		}
	}
}
