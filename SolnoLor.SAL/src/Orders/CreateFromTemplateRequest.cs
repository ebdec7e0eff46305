/*
 * POST that creates a draft from an existing order into CreateDraftFromTemplateResponse, with the
 * URL fixed at construction.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class CreateFromTemplateRequest : PostRequestBase<CreateDraftFromTemplateResponse>
    {
        private readonly string _url;

        public CreateFromTemplateRequest(long orderId)
        {
            // The order id is appended directly; e.g. 123 gives the orders base + "123", so the
            // base must end in a slash.
            _url =  string.Format("{0}{1}", RequestUrls.Orders.ApiLkV1Orders, orderId);
        }

        public override string Url
        {
            get { return _url; }
        }
    }
}
