/*
 * POST that checks documents for signing into OrderSignDocumentsResponse. It shares the
 * SignDocuments URL with SignDocumentsRequest but uses its own resource.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class SignCheckDocumentsRequest : PostRequestBase<OrderSignDocumentsResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Orders.SignDocuments; }
		}

		public override string Resource
		{
            get { return RequestUrls.Orders.SignCheckDocumentsResource; }
		}
	}
}
