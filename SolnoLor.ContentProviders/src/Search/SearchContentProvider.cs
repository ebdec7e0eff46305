/*
 * Turns search calls into RestSharp query-string parameters for the matching request objects and
 * awaits each Execute. Optional filters are added only for values other than the default. t is
 * sent only for "faq", serviceType unless admLevel is "ALL", and epguType unless type is All.
 * Booleans and numbers are formatted as lowercase or decimal text first. Feedback and the ping
 * lookup instead pass a single JsonParameter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Search;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Requests.Search;
using RestSharp.Portable;

namespace SolnoLor.ContentProviders.Search
{
    public class SearchContentProvider : ISearchContentProvider
    {
        public async Task<BaseServiceResponse<List<SearchSuggest>>> Suggest(string query, string serviceType, string s = "10")
        {
            var request = new SearchQueryRequest();

            // q carries the user's text, and s is passed unchanged, which is "10" unless the
            // caller overrides it.
            var parameters = new List<Parameter>
                {
                    new Parameter { Name = "q", Value = query, Type = ParameterType.QueryString },
                    new Parameter {Name = "s", Value = s, Type = ParameterType.QueryString}
                };

            // This is an exact, case-sensitive match: "faq" adds t=faq, while any other value,
            // including null or "FAQ", sends no t parameter.
            if (serviceType == "faq")
            {
                parameters.Add(new Parameter { Name = "t", Value = serviceType, Type = ParameterType.QueryString });
            }


            return await request.Execute(parameters.ToArray());
        }

        public async Task<BaseServiceResponse<SearchSuggestsResp>> SuggestV3(string query)
        {
            var request = new SuggestRequest();

            // SuggestV3 names its only parameter query rather than q and sends no size.
            var parameters = new Parameter { Name = "query", Value = query, Type = ParameterType.QueryString };

            return await request.Execute(new[] { parameters });
        }

        public async Task<BaseServiceResponse<List<SearchResultTab>>> GetTabs(string query, bool isOnline, string admLevel, string region)
        {
            var request = new SearchResultTabsRequest();

            // string.Format turns isOnline into "True" or "False", and ToLower makes that "true"
            // or "false" in the query string.
            var parameters = new List<Parameter>()
                {
                    new Parameter {Name = "query", Value = query, Type = ParameterType.QueryString},
                    new Parameter
                    {
                        Name = "userRegionOkato",
                        Value = region,
                        Type = ParameterType.QueryString
                    },
                    new Parameter
                    {
                        Name = "isOnline",
                        Value = string.Format("{0}", isOnline).ToLower(),
                        Type = ParameterType.QueryString
                    }
                   
                };

            // "ALL" means no service-type filter; the comparison is case-sensitive, so "all" or
            // null is still added as serviceType.
            if (admLevel != "ALL")
            {
                parameters.Add(new Parameter { Name = "serviceType", Value = admLevel, Type = ParameterType.QueryString });
            }

            return await request.Execute(parameters.ToArray());
        }

        public async Task<BaseServiceResponse<DetailedSearchResult>> Search(string query, EpguType type, bool isOnline, string admLevel, string region, int @from = 1, int size = 20)
        {
            var request = new DetailedSearchRequest();

            // Uses the same query, region and isOnline parameters as GetTabs plus paging. from and
            // size become decimal strings, so the defaults send from=1 and size=20, with no range
            // check.
            var parameters = new List<Parameter>()
                {
                    new Parameter {Name = "query", Value = query, Type = ParameterType.QueryString},
                    new Parameter
                    {
                        Name = "userRegionOkato",
                        Value = region,
                        Type = ParameterType.QueryString
                    },
                    new Parameter
                    {
                        Name = "from",
                        Value = string.Format("{0}", from),
                        Type = ParameterType.QueryString
                    },
                    new Parameter
                    {
                        Name = "size",
                        Value = string.Format("{0}", size),
                        Type = ParameterType.QueryString
                    },
                    new Parameter
                    {
                        Name = "isOnline",
                        Value = string.Format("{0}", isOnline).ToLower(),
                        Type = ParameterType.QueryString
                    }

                };

            // Follows the same "ALL" rule as GetTabs.
            if (admLevel != "ALL")
            {
                parameters.Add(new Parameter { Name = "serviceType", Value = admLevel, Type = ParameterType.QueryString });
            }

            // EpguType.All means no type filter, so epguType is added only for other values,
            // using their GetTypeName() text.
            if (type != EpguType.All)
            {
                parameters.Add(new Parameter { Name = "epguType", Value = type.GetTypeName(), Type = ParameterType.QueryString });
            }

            return await request.Execute(parameters.ToArray());
        }

        public async Task<BaseServiceResponse> Feedback(string query, string message, string reason, string userId)
        {
            var request = new SearchFeedbackRequest();
            
            var parameter = new JsonParameter();
            // The id entry is left out entirely when userId is null or empty.
            if (!string.IsNullOrEmpty(userId))
            {
                parameter.AddEntry("id", userId);
            }

            parameter.AddEntry("query", query);
            parameter.AddEntry("text", message);
            parameter.AddEntry("reason", reason);
            // platform is always the fixed text "mobile", whatever the arguments are.
            parameter.AddEntry("platform", "mobile");

            // Unlike the other search calls, all fields travel inside one JsonParameter rather
            // than as query-string entries.
            return await request.Execute(new Parameter[] { parameter });
        }

        public async Task<BaseServiceResponse<SearchFeedbackPing>> GetPingConfig()
        {
            var request = new SearchFeedbackPingRequest();

            // The only argument is a JsonParameter whose Value is a one-element string array
            // holding the key search.feedback.ping.
            return await request.Execute(
                new Parameter[]
                {
                    new JsonParameter { Value = new List<string> { "search.feedback.ping" }.ToArray() }
                });
        }

    }
}
