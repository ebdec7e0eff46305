/*
 * Describes a POST to the search feedback ping address, reading the reply as SearchFeedbackPing.
 */
using SolnoLor.Entities.Search;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Search
{
    public class SearchFeedbackPingRequest: PostRequestBase<SearchFeedbackPing>
    {
        public override string Url { get { return RequestUrls.Search.FeedbackPing; } }
    }
}
