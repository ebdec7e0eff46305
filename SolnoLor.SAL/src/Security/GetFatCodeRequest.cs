/*
 * Describes a POST to the GetFatCode address, deserializing the reply as
 * AuthorizationVALNOZOFatCodeResult, with no body set here.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class GetFatCodeRequest : PostRequestBase<AuthorizationVALNOZOFatCodeResult>
    {
        public override string Url
        {
            get { return RequestUrls.Valnozo.GetFatCode; }
        }
    }
}
