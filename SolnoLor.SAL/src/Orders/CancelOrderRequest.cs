/*
 * Sends a POST that cancels one order. The URL is the orders base, then the order id, then
 * "/cancel".
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class CancelOrderRequest : PostRequestBase
    {
        private readonly string _url;

        public CancelOrderRequest(long orderId)
        {
            // For orderId 42 the URL ends in "42/cancel". The id is written in plain decimal
            // digits.
            _url = $"{RequestUrls.Orders.ApiLkV1Orders}{orderId}/cancel";
        }

        public override string Url => _url;
    }
}
