/*
 * Sends a GET for the user's payment instruments to the payment instrument service.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class PaymentInstrumentsRequest : GetRequestBase<PaymentInstrumentsResponse>
    {
        private readonly string _url;

        public PaymentInstrumentsRequest()
        {
            // string.Format with no arguments returns the format text as it is, as long as that
            // text holds no placeholders.
            _url = string.Format(RequestUrls.Profile.PaymentInstrumentService);
        }

        public override string Url => _url;
    }
}
