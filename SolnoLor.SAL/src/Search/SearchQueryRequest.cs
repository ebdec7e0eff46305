/*
 * Describes a GET of the search query address whose reply is a list of SearchSuggest items.
 */
using System.Collections.Generic;
using SolnoLor.Entities.Search;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Search
{
    public class SearchQueryRequest : GetRequestBase<List<SearchSuggest>>
    {
        public override string Url { get { return RequestUrls.Search.SearchQuery; } }
    }
}
