using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Payment;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using RestSharp.Portable;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Profile
{
    /// <summary>
    /// Deletes a payment instrument from the payment-instrument API rather than the VALNOZO host.
    /// </summary>
    public class DeleteInstrumentRequest : RequestBase<CardsResponse>
    {
        public override HttpMethod Method => HttpMethod.Delete;
        public override string Url => RequestUrls.Profile.PaymentInstrumentApi;
        public override string Resource => RequestUrls.Profile.DeleteInstrumentResource;
        /// <summary>
        /// The mnemonic tags this request for the base cache logic even though it is a DELETE.
        /// </summary>
        protected override CacheMnemonic Mnemonic => CacheMnemonic.DeleteInstrumentRequest;
    }
}
