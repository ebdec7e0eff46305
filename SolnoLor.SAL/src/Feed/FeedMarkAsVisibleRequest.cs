/*
 * POST to the mark-as-visible resource under the base URL, deserialized into FeedItemDetails.
 */
using SolnoLor.Entities.Feed;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Feed
{
	public class FeedMarkAsVisibleRequest : PostRequestBase<FeedItemDetails>
	{
		public override string Resource => RequestUrls.Feed.MarkAsVisibleResource;
		public override string Url => RequestUrls.BaseGuUrl;
	}
}
