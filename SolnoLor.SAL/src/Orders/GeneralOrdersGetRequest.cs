/*
 * GET of a single order into TextMessagesResponse, built from the same URL shape as
 * CreateFromTemplateRequest.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class GeneralOrdersGetRequest : GetRequestBase<TextMessagesResponse>
    {
        private readonly string _url;

        public GeneralOrdersGetRequest(long orderId)
        {
            // The orders base plus the id, e.g. 77 gives base + "77"; only the base class differs
            // from the template request.
            _url = string.Format("{0}{1}", RequestUrls.Orders.ApiLkV1Orders, orderId);
        }

        public override string Url
        {
            get { return _url; }
        }
    }
}
