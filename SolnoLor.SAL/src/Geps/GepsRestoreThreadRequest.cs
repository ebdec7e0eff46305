/*
 * POST that restores a thread, returning a BaseResponse. It carries the GepsGetByCategory mnemonic
 * shared with the message-by-category request.
 */
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
	public class GepsRestoreThreadRequest : PostRequestBase<BaseResponse>
	{
		public override string Url => RequestUrls.Geps.RestoreThread;
		protected override CacheMnemonic Mnemonic => CacheMnemonic.GepsGetByCategory;
	}
}
