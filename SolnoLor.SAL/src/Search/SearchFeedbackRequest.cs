/*
 * Describes an untyped POST to the search feedback address, with no body set here.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Search
{
    public class SearchFeedbackRequest : PostRequestBase
    {
        public override string Url { get { return RequestUrls.Search.SearchFeedback; } }
    }
}
