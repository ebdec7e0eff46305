/*
 * POST that fetches messages by category, with caching turned on under the GepsGetByCategory
 * mnemonic. The delete, restore and mark-as-read requests carry that same mnemonic.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
	public class GepsGetMessageByCategoryRequest : PostRequestBase<GepsGetByCategoryResponse>
	{
		protected override bool IsCacheEnabled => true;
		protected override CacheMnemonic Mnemonic => CacheMnemonic.GepsGetByCategory;

		public override string Url => RequestUrls.Geps.GetByCategory;
	}
}
