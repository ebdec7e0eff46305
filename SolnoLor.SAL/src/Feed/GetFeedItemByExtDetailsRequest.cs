/*
 * GET request for a feed item's details through the by-external resource under the feeds base URL.
 */
using SolnoLor.Entities.Feed;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Feed
{
	public class GetFeedItemByExtDetailsRequest : GetRequestBase<FeedItemDetails>
	{
		public FeedType FeedType { get; set; }

		public override string Url => RequestUrls.Feed.BaseFeeds;

		public override string Resource => RequestUrls.Feed.FeedItemDetailsByExtResource;

		/// <summary>
		/// Caching is on only while FeedType is Instruction and is off for every other feed type.
		/// </summary>
		protected override bool IsCacheEnabled => this.FeedType == FeedType.Instruction;
	}
}
