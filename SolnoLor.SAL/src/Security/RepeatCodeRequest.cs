/*
 * Describes a POST to the repeat-code address, reading AuthorizationVALNOZOResendPinCodeResult
 * with the client's default deserializers.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class RepeatCodeRequest : PostRequestBase<AuthorizationVALNOZOResendPinCodeResult>
    {
        public override string Url
        {
            get { return RequestUrls.Valnozo.RepeatCode; }
        }
    }
}
