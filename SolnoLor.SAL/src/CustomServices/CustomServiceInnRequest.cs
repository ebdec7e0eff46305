/*
 * Fetches the custom-service endpoint and turns the reply into InnSubmitFormResponse; the
 * constructor adds a JSON deserializer to the client.
 */
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.CustomServices.Inn;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.CustomServices
{
    public class CustomServiceInnRequest : GetRequestBase<InnSubmitFormResponse>
    {
        public override string Url { get { return RequestUrls.CustomServices.CustomServiceGet; } }

        public CustomServiceInnRequest()
        {
            // The JSON deserializer is registered under the empty content-type string key.
            Client.AddHandler("", new JsonDeserializer());
        }
    }
    
}
