/*
 * Describes a GET of the detailed search address, deserialized into a DetailedSearchResult.
 */
using SolnoLor.Entities.Search;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Search
{
    public class DetailedSearchRequest : GetRequestBase<DetailedSearchResult>
    {
        public override string Url { get { return RequestUrls.Search.DetailedSearch; } }
    }
}
