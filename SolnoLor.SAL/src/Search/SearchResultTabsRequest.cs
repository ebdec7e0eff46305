/*
 * Describes a GET of the search result tabs, deserialized into a list of SearchResultTab items.
 */
using System.Collections.Generic;
using SolnoLor.Entities.Search;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Search
{
	public class SearchResultTabsRequest: GetRequestBase<List<SearchResultTab>>
	{
		public override string Url { get { return RequestUrls.Search.GetResultTabs; } }
	}
}
