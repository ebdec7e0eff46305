/*
 * POST for an order's result documents into OrderResultDocumentsResponse; the URL is its only
 * override.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class OrdersGetResultDocumentsRequest : PostRequestBase<OrderResultDocumentsResponse>
	{
        public override string Url { get { return RequestUrls.Orders.ResultDocuments; } }
	}
}
