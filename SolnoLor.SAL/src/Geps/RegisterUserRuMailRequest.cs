/*
 * POST that registers a user and deserializes RegisterGepsUserResponse, configuring its client in
 * the constructor.
 */
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using RestSharp.Portable.Deserializers;

namespace SolnoLor.SAL.Requests.Geps
{
    public class RegisterUserRuMailRequest : PostRequestBase<RegisterGepsUserResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Geps.RegisterUserRuMail; }
        }

        public RegisterUserRuMailRequest()
        {
            // Set to false so the client does not ignore error status codes.
            this.Client.IgnoreResponseStatusCode = false;
            // Registered under "*", the catch-all key, so JSON parsing applies whatever the
            // reply's content type.
            this.Client.AddHandler("*", new JsonDeserializer());
        }
    }
}
