/*
 * GET for the regional agreement status into GetAgreementInfoRegionalResponse; the only override
 * is the fixed URL from RequestUrls.Geps.
 */
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
    public class GepsAgreementStatusRegionalRequest : GetRequestBase<GetAgreementInfoRegionalResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Geps.GetAgreementStatus; }
        }   
    }
}
