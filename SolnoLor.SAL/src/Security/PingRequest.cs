/*
 * Describes a GET of the Valnozo ping address through the Valnozo GET base, expecting a
 * BaseResponse.
 */
using RestSharp.Portable;
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class PingRequest : GetValnozoRequestBase<BaseResponse>
    {
        public override string Url { get { return RequestUrls.Valnozo.Ping; } }

        public PingRequest()
        {
            // The byte deserializer is registered under the wildcard content type, so it is
            // offered every reply.
            Client.AddHandler("*", new BytesDeserializer());
        }
    }
}
