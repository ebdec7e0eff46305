/*
 * GET request for the feed list, cached for five minutes under the FeedList mnemonic, which the
 * counters request also uses.
 */
using System;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Feed;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Feed
{
	public class GetFeedListRequest : GetRequestBase<GetFeedResponse>
	{
		public override string Url => RequestUrls.Feed.BaseFeeds;

		protected override CacheMnemonic Mnemonic => CacheMnemonic.FeedList;

		protected override TimeSpan? TimeToLive => TimeSpan.FromMinutes(5);

		protected override bool IsCacheEnabled => true;
	}
}
