/*
 * GET request to the feeds service URL and its resource, deserialized into the same
 * GetFeedResponse type as the feed list.
 */
using SolnoLor.Entities.Feed;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Feed
{
    public class GetFeedServiceRequest : GetRequestBase<GetFeedResponse>
    {
        public override string Url => RequestUrls.Feed.FeedsService;
        public override string Resource => RequestUrls.Feed.FeedServiceResource;
    }
}
