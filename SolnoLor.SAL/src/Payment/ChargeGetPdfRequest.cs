/*
 * Sends a GET for a charge's PDF and reads it into the same response type that receipt PDFs use.
 */
using SolnoLor.Entities.Payment;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Payment
{
    public class ChargeGetPdfRequest : GetRequestBase<PaymentGetReceiptPdfResponse>
    {
        public override string Url => RequestUrls.Payment.GetChargePdf;
    }
}
