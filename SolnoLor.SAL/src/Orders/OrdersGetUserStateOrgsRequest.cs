/*
 * POST listing the user's state organisations into OrdersGetUserStateOrgsResponse; the URL is the
 * only override.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class OrdersGetUserStateOrgsRequest : PostRequestBase<OrdersGetUserStateOrgsResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Orders.ListUserStateOrgs; }
        }
    }
}
