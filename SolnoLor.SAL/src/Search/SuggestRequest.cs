/*
 * Describes a GET of the suggest address, read into a single SearchSuggestsResp object.
 */
using SolnoLor.Entities.Search;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Search
{
    public class SuggestRequest : GetRequestBase<SearchSuggestsResp>
    {
        public override string Url { get { return RequestUrls.Search.Suggest; } }
    }
}
