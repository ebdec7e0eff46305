/*
 * POST that switches the fines informer on; only the URL is overridden and the reply is a plain
 * BaseResponse.
 */
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
    public class GibddFinesInformerActivateRequest : PostRequestBase<BaseResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Informers.GibddFinesActivate; }
		}
	}
}
