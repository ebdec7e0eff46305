/*
 * Untyped POST that marks an order as read under the orders URL.
 */
using System.Net.Http;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class MarkAsReadRequest : PostRequestBase
    {
        public MarkAsReadRequest() { }

        public override string Url 
        {
            get { return RequestUrls.Orders.ApiLkV1Orders; }
        }

        /// <summary>
        /// HttpMethod.Post is stated explicitly.
        /// </summary>
        public override HttpMethod Method
		{
			get { return HttpMethod.Post; }
		}

        public override string Resource
        {
            // {orderId} must be bound as a URL-segment parameter; e.g. 12 gives "12/markAsRead".
            get { return "{orderId}/markAsRead"; }
        }
    }
}
