/*
 * Declares the asynchronous search operations, each wrapped in a BaseServiceResponse: two kinds of
 * suggestions, result tabs, a paged detailed search, user feedback and the feedback ping
 * configuration.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Search;

namespace SolnoLor.ContentProviders.Face
{
    public interface ISearchContentProvider
    {
        /// <summary>
        /// s is passed through as text and defaults to "10".
        /// </summary>
        Task<BaseServiceResponse<List<SearchSuggest>>> Suggest(string query, string serviceType, string s = "10");

        Task<BaseServiceResponse<SearchSuggestsResp>> SuggestV3(string query);

        Task<BaseServiceResponse<List<SearchResultTab>>> GetTabs(string query, bool isOnline, string admLevel, string region);

        /// <summary>
        /// from defaults to 1 and size to 20.
        /// </summary>
        Task<BaseServiceResponse<DetailedSearchResult>> Search(string query, EpguType type, bool isOnline, string admLevel, string region, int from = 1, int size = 20);

        Task<BaseServiceResponse> Feedback(string query, string message, string reason, string userId);

        Task<BaseServiceResponse<SearchFeedbackPing>> GetPingConfig();

    }
}
