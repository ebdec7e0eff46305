/*
 * GET for agreement info into GetAgreementInfoResponse, using the GetAgreemenInfo constant as
 * spelled; everything else is inherited.
 */
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
    public class GetAgreementInfoRequest : GetRequestBase<GetAgreementInfoResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Geps.GetAgreemenInfo; }
        }
    }
}
