/*
 * POST that switches the fines informer off, returning a plain BaseResponse; the URL is its only
 * override.
 */
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
    public class GibddFinesInformerDeactivateRequest : PostRequestBase<BaseResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Informers.GibddFinesDeactivate; }
		}
	}
}
