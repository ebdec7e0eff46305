/*
 * Untyped POST that asks for an order status result to be mailed, with the URL built at
 * construction.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class EmailResultRequest : PostRequestBase
    {
        private readonly string _url;

        public EmailResultRequest(long orderId, long statusHistoryId) :
            base()
        {
            // E.g. order 5 with status 9 gives BaseApiLk + "v1/orders/5/status/9/mail".
            _url = string.Format("{0}{1}/orders/{2}/status/{3}/mail", RequestUrls.BaseApiLk, "v1", orderId, statusHistoryId);
        }

        public override string Url
        {
            get { return _url; }
        }
    }
}
