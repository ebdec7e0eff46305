/*
 * Untyped GET that checks an order cancellation, addressed as the orders URL plus a resource path.
 */
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class OrderCancelCheckSMSRequest : GetRequestBase
    {
        public OrderCancelCheckSMSRequest()
        {
            // True, so error status codes are not treated as failures by the client and the caller
            // must inspect them.
            this.Client.IgnoreResponseStatusCode = true;
        }

        public override string Url
        {
            get { return RequestUrls.Orders.ApiLkV1Orders; }
        }

        public override string Resource
        {
            get { return RequestUrls.Orders.GetOrderCancelCheckResource; }
        }
    }
}
