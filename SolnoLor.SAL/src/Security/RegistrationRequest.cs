/*
 * Describes a POST to the register address, read as AuthorizationVALNOZORegistrationResult, with
 * no body added in this class.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class RegistrationRequest : PostRequestBase<AuthorizationVALNOZORegistrationResult>
    {
        public override string Url
        {
            get { return RequestUrls.Valnozo.Register; }
        }
    }
}
