/*
 * GET counterpart of the sign-check request, with the same SignDocuments base URL and response
 * type but a different resource path.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class SignDocumentsRequest : GetRequestBase<OrderSignDocumentsResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Orders.SignDocuments; }
		}

		public override string Resource
		{
            get { return RequestUrls.Orders.SignDocumentsResource; }
		}
	}
}
