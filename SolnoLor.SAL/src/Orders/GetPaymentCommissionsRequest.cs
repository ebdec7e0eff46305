/*
 * GET of payment commissions into BillResponse, addressed as a URL plus a separate resource, both
 * from RequestUrls.Payment.
 */
using SolnoLor.Entities.Payment;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class GetPaymentCommissionsRequest : GetRequestBase<BillResponse>
    {
        public override string Url { get { return RequestUrls.Payment.GetPaymentCommissions; }}

        public override string Resource { get { return RequestUrls.Payment.GetPaymentCommissionsResource; }}
    }
}
