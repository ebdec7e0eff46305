/*
 * Describes a POST to the create-message address expecting a BaseResponse. A JSON deserializer is
 * registered under the empty content-type key, and the request uses the WITH_USERID cache
 * mnemonic.
 */
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Support
{
    public class CreateMessageRequest : PostRequestBase<BaseResponse>
    {
        public override string Url { get { return RequestUrls.Support.CreateMessage; } }

        public CreateMessageRequest()
        {
            Client.AddHandler("", new JsonDeserializer());
        }

        protected override CacheMnemonic Mnemonic
        {
            get { return CacheMnemonic.WITH_USERID; }
        }
    }
}
