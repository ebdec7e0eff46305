/*
 * Sends a POST to the orders base URL with the SMS-cancel resource and reads an int back.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class CancelOrderSMSRequest : PostRequestBase<int>
    {
        public CancelOrderSMSRequest()
        {
            // Set at construction, so the client does not fail the call when the response status
            // code signals an error.
            Client.IgnoreResponseStatusCode = true;
        }

        public override string Url => RequestUrls.Orders.ApiLkV1Orders;
        public override string Resource => RequestUrls.Orders.CancelOrderSMSResource;
    }
}
