/*
 * POST that switches the judicial-debt informer off, returning a plain BaseResponse; the URL is
 * the only override.
 */
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
    public class JudicialDebtInformerDeactivateRequest : PostRequestBase<BaseResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Informers.JudicialDebtDeactivate; }
		}
	}
}
