/*
 * Describes a POST to the Oauth address, with the reply read as AuthorizationVALNOZOOauthResult.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class OauthRequest : PostRequestBase<AuthorizationVALNOZOOauthResult>
    {
        public override string Url
        {
            get { return RequestUrls.Valnozo.Oauth; }
        }
    }
}
