/*
 * Sends a GET for a payment receipt's PDF and reads a PaymentGetReceiptPdfResponse back.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Payment
{
    public class PaymentGetReceiptPdfRequest : GetRequestBase<PaymentGetReceiptPdfResponse>
    {
        public override string Url => RequestUrls.Payment.GetReceiptPdf;
    }
}
