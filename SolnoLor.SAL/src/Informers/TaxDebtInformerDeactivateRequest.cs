/*
 * POST that switches the tax-debt informer off, returning a plain BaseResponse; the URL is the
 * only override.
 */
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
    public class TaxDebtInformerDeactivateRequest : PostRequestBase<BaseResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Informers.TaxDebtDeactivate; }
		}
	}
}
