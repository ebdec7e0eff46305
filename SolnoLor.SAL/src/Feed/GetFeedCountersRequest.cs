/*
 * GET request for feed counters, cached under the FeedList mnemonic for 10 minutes. That is twice
 * the feed list's own lifetime.
 */
using System;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Feed;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Feed
{
    public class GetFeedCountersRequest : GetRequestBase<GetFeedCountersResponse>
    {
        public override string Url => RequestUrls.Feed.FeedCounters;
        protected override bool IsCacheEnabled => true;
        protected override CacheMnemonic Mnemonic => CacheMnemonic.FeedList;

		protected override TimeSpan? TimeToLive => TimeSpan.FromMinutes(10);
	}
}
