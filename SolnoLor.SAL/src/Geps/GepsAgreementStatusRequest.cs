/*
 * GET request for the agreement status, deserialized into GetAgreementStatusResponse with the base
 * defaults.
 */
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
	public class GepsAgreementStatusRequest : GetRequestBase<GetAgreementStatusResponse>
	{
		public override string Url => RequestUrls.Geps.GetAgreementStatus;
	}
}
