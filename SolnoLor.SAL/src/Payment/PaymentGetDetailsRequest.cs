/*
 * Sends a POST asking for one payment's details and reads a PaymentGetDetailsResponse back.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Payment
{
    public class PaymentGetDetailsRequest : PostRequestBase<PaymentGetDetailsResponse>
    {
        public override string Url => RequestUrls.Payment.GetPaymentDetails;
    }
}
