/*
 * Describes a POST to the create-commentary address expecting a BaseResponse.
 */
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Support
{
    public class CreateCommentaryRequest : PostRequestBase<BaseResponse>
    {
        public override string Url { get { return RequestUrls.Support.CreateCommentary; } }

        public CreateCommentaryRequest()
        {
            // The JSON deserializer is registered under the empty content-type key.
            Client.AddHandler("", new JsonDeserializer());
        }
    }
}
