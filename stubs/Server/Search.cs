// Stand-in for the apps' backend (working replacement): the portal search (suggestions, result tabs, detailed results, feedback), answered from data/search.json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class Search
    {
        public static void Map(WebApplication app, Store store)
        {
            // SearchQueryRequest (q, s): the first s items whose title holds the text, as service suggestions.
            app.MapGet("/api/search/v1/query", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var size = int.TryParse(ctx.Request.Query["s"], out var s) ? s : 10;
                    var found = Found(store, ctx.Request.Query["q"], null, null).Take(size).Select(x => (JsonNode)new JsonObject
                    {
                        ["category"] = Http.Str(x["epguType"]) == "stateStructure" ? "ParentOrg" : Http.Str(x["epguType"]) == "information" ? "Info" : "Service",
                        ["title"] = Http.Str(x["title"]),
                        ["url"] = Http.Str(x["url"]),
                        ["navigationStr"] = Http.Str(x["navigationStr"])
                    });
                    return Http.Json(new JsonArray(found.ToArray()));
                }
            });

            // SuggestRequest (query): the phrases the items' titles complete the text to.
            app.MapGet("/api/search/v1/suggest", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var phrases = Found(store, ctx.Request.Query["query"], null, null)
                        .Select(x => Http.Str(x["title"]).ToLowerInvariant()).Distinct()
                        .Select(t => (JsonNode)new JsonObject { ["category"] = "Phrase", ["title"] = t });
                    return Http.Json(new JsonObject { ["suggests"] = new JsonArray(phrases.ToArray()) });
                }
            });

            // SearchResultTabsRequest (query, isOnline, serviceType): the number of results of each kind and of all.
            app.MapGet("/api/search/v1/tabs", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var found = Found(store, ctx.Request.Query["query"], ctx.Request.Query["isOnline"], ctx.Request.Query["serviceType"]).ToList();
                    var tabs = new List<JsonNode> { new JsonObject { ["epguType"] = "all", ["count"] = found.Count } };
                    tabs.AddRange(found.GroupBy(x => Http.Str(x["epguType"])).Select(g => (JsonNode)new JsonObject { ["epguType"] = g.Key, ["count"] = g.Count() }));
                    return Http.Json(new JsonArray(tabs.ToArray()));
                }
            });

            // DetailedSearchRequest (query, epguType, isOnline, serviceType, from, size): one page of results
            // from the 1-based offset "from"; "next" is the offset after it (equal to "from" on the last page).
            app.MapGet("/api/search/v1/detailed", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var query = ctx.Request.Query;
                    var type = query["epguType"].FirstOrDefault();
                    var from = int.TryParse(query["from"], out var f) ? Math.Max(1, f) : 1;
                    var size = int.TryParse(query["size"], out var s) ? s : 20;
                    var page = Found(store, query["query"], query["isOnline"], query["serviceType"])
                        .Where(x => type == null || Http.Str(x["epguType"]) == type)
                        .Skip(from - 1).Take(size).ToList();
                    var results = page.Select(x => (JsonNode)new JsonObject
                    {
                        ["gid"] = Http.Str(x["gid"]),
                        ["url"] = Http.Str(x["url"]),
                        ["navigationStr"] = Http.Str(x["navigationStr"]),
                        ["titleSpan"] = Http.Str(x["title"]),
                        ["snippet"] = Http.Str(x["snippet"]),
                        ["fwa"] = new JsonArray(new JsonObject { ["epguType"] = Http.Str(x["epguType"]) })
                    });
                    var next = page.Count < size ? from : from + page.Count;
                    return Http.Json(new JsonObject
                    {
                        ["kmdata"] = new JsonObject
                        {
                            ["correct"] = new JsonObject { ["correction"] = null },
                            ["epgu"] = new JsonObject
                            {
                                ["kms"] = new JsonObject
                                {
                                    ["rs"] = new JsonArray(new JsonObject { ["from"] = from.ToString(), ["rs"] = new JsonArray(results.ToArray()) })
                                }
                            }
                        },
                        ["next"] = next
                    });
                }
            });

            // SearchFeedbackRequest: the user's answer is kept; a message is required.
            app.MapPost("/api/search/v1/feedback", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                lock (store.Lock)
                {
                    if (body == null || string.IsNullOrWhiteSpace(Http.Str(body["text"])))
                    {
                        return Http.Error(400, "400", "Пустой отзыв");
                    }
                    store.Table("search")["feedback"].AsArray().Add(body.DeepClone());
                    return Http.Ok();
                }
            });

            // SearchFeedbackPingRequest: the delay in seconds before the feedback button shows.
            app.MapPost("/api/search/v1/feedback/ping", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    return Http.Json(new JsonObject { ["ping"] = store.Table("search")["ping"]?.DeepClone() });
                }
            });
        }

        /// <summary>The items whose title or snippet holds the text (none for an empty text), online only and of the level when asked.</summary>
        static IEnumerable<JsonObject> Found(Store store, string text, string online, string level)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return Enumerable.Empty<JsonObject>();
            }
            return store.Table("search")["items"].AsArray().OfType<JsonObject>()
                .Where(x => (Http.Str(x["title"]) + " " + Http.Str(x["snippet"])).Contains(text.Trim(), StringComparison.OrdinalIgnoreCase))
                .Where(x => online != "true" || Http.Str(x["online"]) == "true")
                .Where(x => string.IsNullOrEmpty(level) || level == "ALL" || Http.Str(x["level"]) == level);
        }
    }
}
