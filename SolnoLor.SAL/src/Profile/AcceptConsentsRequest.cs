/*
 * Describes the POST that accepts consents, sent to the accept-consents resource under the shared
 * Valnozo base address.
 */
using System.Net.Http;
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class AcceptConsentsRequest : ValnozoRequestBase<AcceptConsentResult>
    {
        public AcceptConsentsRequest()
        {
            // Ignoring status codes keeps the client from failing on an error status. The byte
            // deserializer below is registered for every content type.
            Client.IgnoreResponseStatusCode = true;
            Client.AddHandler("*", new BytesDeserializer());
        }

        public override string Resource { get { return RequestUrls.Consents.AcceptConsentsResource; } }
        public override string Url { get { return RequestUrls.BaseValnozo; } }
        public override HttpMethod Method { get { return HttpMethod.Post; } }
    }
}
