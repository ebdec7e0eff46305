/*
 * Describes a POST to the sign address, deserializing into AuthorizationVALNOZOResult.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class SignRequest : PostRequestBase<AuthorizationVALNOZOResult>
    {
        public override string Url
        {
            get { return RequestUrls.Valnozo.Sign; }
        }
    }
}
