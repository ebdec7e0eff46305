/*
 * GET request for one feed item's details from the feeds base URL and details resource, with the
 * base class's defaults.
 */
using SolnoLor.Entities.Feed;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Feed
{
    public class GetFeedItemDetailsRequest : GetRequestBase<FeedItemDetails>
    {
        public override string Url => RequestUrls.Feed.BaseFeeds;
        public override string Resource => RequestUrls.Feed.FeedItemDetailsResource;
    }
}
