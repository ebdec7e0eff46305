// Stand-in for the backend's supervision profile of an organisation (working replacement): agencies, requirement lists, supervisors.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class BusinessKno
    {
        public static void Map(WebApplication app, Store store)
        {
            // GetProfilingRequest: the session organisation's agencies (KnoProfilingResponse).
            app.MapGet("/api/lk/v1/kno/profiling", (HttpContext ctx) => Org(store, ctx, org =>
            {
                var results = new JsonArray();
                foreach (var agency in Agencies(store).Where(x => Http.Str(x["orgOid"]) == org))
                {
                    var item = new JsonObject();
                    foreach (var field in new[] { "orderId", "feedId", "agencyId", "agencyName", "orderStatus", "finalStatus", "riskCount", "orgRiskCount", "orgRiskName", "orgRiskClass" })
                    {
                        item[field] = agency[field]?.DeepClone();
                    }
                    results.Add(item);
                }
                return Http.Json(new JsonObject { ["profilingResults"] = results });
            }));

            // GetReqListRequest (?type=mandatory|assessment|declaring): the agency's requirement list with the
            // organisation's statuses (KnoReqListResponse); 404 for an agency or type the organisation lacks.
            app.MapGet("/api/lk/v1/kno/{id}/reqlist", (HttpContext ctx, string id) => Agency(store, ctx, id, agency =>
            {
                var list = agency["lists"]?[ctx.Request.Query["type"].ToString()] as JsonObject;
                if (list == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No requirement list of this type.");
                }
                var content = new JsonObject
                {
                    ["profilingResult"] = new JsonObject
                    {
                        ["rootGroup"] = new JsonObject
                        {
                            ["groupName"] = agency["agencyName"]?.DeepClone(),
                            ["reqList"] = new JsonArray(list["items"].AsArray().Select(x => (JsonNode)new JsonObject
                            {
                                ["ReqId"] = x[0].DeepClone(), ["ReqName"] = x[1].DeepClone(), ["ReqInListId"] = x[0].DeepClone()
                            }).ToArray())
                        }
                    }
                };
                var statuses = new JsonArray(list["statuses"].AsArray().Select(x => (JsonNode)new JsonObject
                {
                    ["reqInListExtId"] = x[0].DeepClone(), ["statusName"] = x[1].DeepClone(), ["statusCode"] = x[2].DeepClone(), ["statusNew"] = x[3].DeepClone()
                }).ToArray());
                return Http.Json(new JsonObject
                {
                    ["reqListId"] = list["reqListId"]?.DeepClone(),
                    ["reqListExtId"] = list["reqListExtId"]?.DeepClone(),
                    ["agencyId"] = agency["agencyId"]?.DeepClone(),
                    ["agencyName"] = agency["agencyName"]?.DeepClone(),
                    ["agencyShortName"] = agency["agencyName"]?.DeepClone(),
                    ["dateCreated"] = "2026-10-01T00:00:00",
                    ["reqListContent"] = content.ToJsonString(),
                    ["reqStatuses"] = statuses
                });
            }));

            // GetSupervisorsRequest: the agency's kinds of supervision (KnoSupervisorItemResponse list).
            app.MapGet("/api/lk/v1/kno/{id}/supervisors", (HttpContext ctx, string id) => Agency(store, ctx, id, agency =>
                Http.Json(agency["supervisors"]?.DeepClone() ?? new JsonArray())));
        }

        static JsonObject[] Agencies(Store store)
        {
            return store.Table("kno")["agencies"].AsArray().OfType<JsonObject>().ToArray();
        }

        /// <summary>
        /// Runs the answer for the organisation of the sp_session (401 without a session).
        /// </summary>
        static IResult Org(Store store, HttpContext ctx, Func<string, IResult> answer)
        {
            // Without a chosen organisation: the person's first one.
            return Http.Signed(store, ctx, (session, user) => answer(session.OrgOid ?? Http.Str(Store.List(user, "orgs").FirstOrDefault()?["oid"])));
        }

        static IResult Agency(Store store, HttpContext ctx, string id, Func<JsonObject, IResult> answer)
        {
            return Org(store, ctx, org =>
            {
                var agency = Agencies(store).FirstOrDefault(x => Http.Str(x["orgOid"]) == org && Http.Str(x["agencyId"]) == id);
                return agency == null ? Http.Error(404, "NOT_FOUND", "Agency " + id + " not found.") : answer(agency);
            });
        }
    }
}
