/*
 * POST that lists orders from the V2 list URL into OrderListResponse.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class OrdersGetRequest : PostRequestBase<OrderListResponse>
	{
		public override string Url { get { return RequestUrls.Orders.ListV2; } }

        /// <summary>
        /// Caching is on, with no TimeToLive or Mnemonic override, so those come from the base.
        /// </summary>
        protected override bool IsCacheEnabled
        {
            get { return true; }
        }
    }
}
