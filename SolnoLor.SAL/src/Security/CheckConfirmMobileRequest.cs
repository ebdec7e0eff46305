/*
 * Describes a GET under the Valnozo base address whose resource ends in {mobile}, RestSharp's
 * URL-segment syntax, so a segment named mobile supplies that part.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
	public class CheckConfirmMobileRequest : GetRequestBase<CheckConfirmMobileResult>
	{
        public override string Url { get { return RequestUrls.BaseValnozo; } }
        public override string Resource { get { return RequestUrls.Valnozo.CheckConfirmMobileResource + "/{mobile}"; } }
    }
}
