/*
 * Derives from the GET base but overrides Method, so the check-service resource under the base URL
 * is sent as a POST and returns CheckServiceDetails.
 */
using System.Net.Http;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
    public class CheckServiceOnlinePostRequest : GetRequestBase<CheckServiceDetails>
    {
        public override string Url => RequestUrls.BaseGuUrl;
        public CheckServiceOnlinePostRequest()
        {
            // The client ignores the response status code, and a BytesDeserializer is registered
            // for the wildcard content type.
            Client.IgnoreResponseStatusCode = true;
            Client.AddHandler("*", new BytesDeserializer());
        }
        public override string Resource => RequestUrls.Catalog.CheckServiceNewResource;

        public override HttpMethod Method => HttpMethod.Post;
    }
}
