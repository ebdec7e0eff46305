/*
 * Sends an HTTP DELETE for one order through the POST base by overriding Method.
 */
using System.Net.Http;
using SolnoLor.Entities;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class OrdersDeleteRequest : PostRequestBase
	{
		public override string Url
		{
            get { return RequestUrls.Orders.ApiLkV1Orders; }
		}

		public override HttpMethod Method
		{
			get { return HttpMethod.Delete; }
		}

		public override string Resource
		{
			// {orderId} has to be bound as a URL-segment parameter.
			get { return "{orderId}"; }
		}

        protected override CacheMnemonic Mnemonic
        {
            // Shares the UserDocuments mnemonic with the five-minute GetUserDocumentsRequest
            // cache.
            get { return CacheMnemonic.UserDocuments; }
        }
    }
}
