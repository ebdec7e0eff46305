/*
 * POST that marks messages as read, returning a BaseResponse. It carries the same
 * GepsGetByCategory mnemonic as the message-by-category request.
 */
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
	public class GepsMarkAsReadRequest : PostRequestBase<BaseResponse>
	{
		public override string Url => RequestUrls.Geps.MarkAsRead;
		protected override CacheMnemonic Mnemonic => CacheMnemonic.GepsGetByCategory;
	}
}
