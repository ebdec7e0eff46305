/*
 * POST for a result document body into UserDocumentBodyResponse; the URL is its only override.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class GetResultDocumentBodyRequest : PostRequestBase<UserDocumentBodyResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Orders.GetResultDocumentBody; }
		}
	}
}
