/*
 * Describes the POST that creates a session through the V2 address, read as
 * AuthorizationVALNOZOSessionResult; it overrides IsAuthorizationRequired to false, where several
 * requests here set true.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class CreateSessionV2Request : PostRequestBase<AuthorizationVALNOZOSessionResult>
    {
        protected override bool IsAuthorizationRequired
        {
            get
            {
                return false;
            }
        }

        public override string Url
        {
            get { return RequestUrls.Valnozo.CreateSessionV2; }
        }
    }
}
