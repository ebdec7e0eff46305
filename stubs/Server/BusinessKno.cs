// Stand-in for the backend's supervision profile of an organisation (working replacement): agencies, requirement lists, requirements with self-checks and declarations, risks, supervisors.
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
                // A list with groups nests its requirements in groups and their subgroups; otherwise the root holds them all.
                Func<JsonNode, JsonArray> reqs = ids => new JsonArray(list["items"].AsArray().Where(x => ids == null || ids.AsArray().Any(i => Http.Str(i) == Http.Str(x[0])))
                    .Select(x => (JsonNode)new JsonObject { ["ReqId"] = x[0].DeepClone(), ["ReqName"] = x[1].DeepClone(), ["ReqInListId"] = x[0].DeepClone() }).ToArray());
                Func<JsonNode, JsonObject> group = null;
                group = g => g["subGroups"] is JsonArray subGroups
                    ? new JsonObject { ["groupName"] = g["name"]?.DeepClone(), ["subGroups"] = new JsonArray(subGroups.Select(x => (JsonNode)group(x)).ToArray()) }
                    : new JsonObject { ["groupName"] = g["name"]?.DeepClone(), ["reqList"] = reqs(g["items"]) };
                var root = list["groups"] is JsonArray groups
                    ? new JsonObject { ["groupName"] = agency["agencyName"]?.DeepClone(), ["subGroups"] = new JsonArray(groups.Select(x => (JsonNode)group(x)).ToArray()) }
                    : new JsonObject { ["groupName"] = agency["agencyName"]?.DeepClone(), ["reqList"] = reqs(null) };
                var content = new JsonObject { ["profilingResult"] = new JsonObject { ["rootGroup"] = root } };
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

            // GetRequirementRequest (reqListId, reqInListId, withAnswers, withViolations): a requirement of the agency's list
            // with its questions and the organisation's self-check and declaration statuses; 404 for an unknown one.
            app.MapGet("/api/lk/v1/kno/{id}/requirement", (HttpContext ctx, string id) => Agency(store, ctx, id, agency =>
            {
                var q = ctx.Request.Query;
                string reqInListId = q["reqInListId"];
                var list = Lists(agency).FirstOrDefault(x => Http.Str(x["reqListId"]) == q["reqListId"].ToString());
                var item = list?["items"].AsArray().FirstOrDefault(x => Http.Str(x[0]) == reqInListId);
                if (item == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such requirement.");
                }
                var questions = (agency["questions"]?[reqInListId] as JsonArray ?? new JsonArray()).DeepClone().AsArray();
                if (q["withAnswers"] != "true")
                {
                    foreach (var question in questions.OfType<JsonObject>())
                    {
                        question["answer"] = null;
                    }
                }
                var assessment = Status(agency, "assessment", reqInListId);
                var declaring = Status(agency, "declaring", reqInListId);
                var answer = new JsonObject
                {
                    ["agencyId"] = agency["agencyId"]?.DeepClone(),
                    ["agencyName"] = agency["agencyName"]?.DeepClone(),
                    ["reqInListId"] = long.Parse(reqInListId),
                    ["reqName"] = item[1].DeepClone(),
                    ["asStatusCode"] = assessment?[2].DeepClone() ?? "unfilled",
                    ["asStatusName"] = assessment?[1].DeepClone() ?? "Not filled",
                    ["asStatusNew"] = assessment?[3].DeepClone() ?? false,
                    ["declStatusCode"] = declaring?[2].DeepClone() ?? "unfilled",
                    ["declStatusName"] = declaring?[1].DeepClone() ?? "Not filled",
                    ["declStatusNew"] = declaring?[3].DeepClone() ?? false,
                    ["questionList"] = questions
                };
                if (q["withViolations"] == "true")
                {
                    answer["violations"] = new JsonArray(questions.Where(x => Http.Str(x["answer"]) == "NO")
                        .Select(x => (JsonNode)new JsonObject { ["violId"] = x["extId"]?.DeepClone(), ["violValue"] = x["name"]?.DeepClone() }).ToArray());
                }
                return Http.Json(answer);
            }));

            // PostSelftestRequirementRequest / PostDeclareRequirementRequest (reqInListId, questionList): the answers are kept;
            // a self-check passes without a "NO" answer (else it has violations), a declaration is sent.
            foreach (var kind in new[] { "assess", "declare" })
            {
                app.MapPost("/api/lk/v1/kno/{id}/requirement/" + kind, async (HttpContext ctx, string id) =>
                {
                    var body = await Http.Body(ctx) as JsonObject;
                    return Agency(store, ctx, id, agency =>
                    {
                        var reqInListId = Http.Str(body?["reqInListId"]);
                        if (!(agency["questions"]?[reqInListId ?? ""] is JsonArray questions))
                        {
                            return Http.Error(404, "NOT_FOUND", "No such requirement.");
                        }
                        foreach (var posted in (body["questionList"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                        {
                            var question = questions.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["id"]) == Http.Str(posted["id"]));
                            if (question != null)
                            {
                                question["answer"] = posted["answer"]?.DeepClone();
                            }
                        }
                        var violations = questions.Any(x => Http.Str(x["answer"]) == "NO");
                        var status = kind == "declare" ? new[] { "Sent", "sent" } : violations ? new[] { "Violations found", "hasViolations" } : new[] { "Passed", "passed" };
                        var statuses = agency["lists"][kind == "declare" ? "declaring" : "assessment"]["statuses"].AsArray();
                        statuses.Remove(Status(agency, kind == "declare" ? "declaring" : "assessment", reqInListId));
                        statuses.Add(new JsonArray(reqInListId, status[0], status[1], true));
                        return Http.Ok();
                    });
                });
            }

            // GetRisksRequest (type=common|object, supId, pageNum, pageSize): the agency's risks of the organisation (common)
            // or of its objects, for one kind of supervision (KnoRisksListResponse).
            app.MapGet("/api/lk/v1/kno/{id}/risks", (HttpContext ctx, string id) => Agency(store, ctx, id, agency =>
            {
                var q = ctx.Request.Query;
                var type = q["type"] == "common" ? "ORG" : "OBJECT";
                string supId = q["supId"];
                var found = (agency["risks"] as JsonArray ?? new JsonArray()).OfType<JsonObject>()
                    .Where(x => Http.Str(x["riskType"]) == type && (string.IsNullOrEmpty(supId) || Http.Str(x["supId"]) == supId)).ToList();
                int.TryParse(q["pageSize"], out var size);
                int.TryParse(q["pageNum"], out var page);
                size = size > 0 ? size : found.Count + 1;
                page = page > 0 ? page : 1;
                return Http.Json(new JsonObject
                {
                    ["total"] = found.Count,
                    ["risks"] = new JsonArray(found.Skip((page - 1) * size).Take(size).Select(x => x.DeepClone()).ToArray())
                });
            }));

            // GetSupervisorsRequest: the agency's kinds of supervision (KnoSupervisorItemResponse list).
            app.MapGet("/api/lk/v1/kno/{id}/supervisors", (HttpContext ctx, string id) => Agency(store, ctx, id, agency =>
                Http.Json(agency["supervisors"]?.DeepClone() ?? new JsonArray())));
        }

        static JsonObject[] Lists(JsonObject agency)
        {
            return agency["lists"].AsObject().Select(x => x.Value).OfType<JsonObject>().ToArray();
        }

        /// <summary>The organisation's status of a requirement in one list of the agency ([id, name, code, new]), or null.</summary>
        static JsonNode Status(JsonObject agency, string list, string reqInListId)
        {
            return (agency["lists"]?[list]?["statuses"] as JsonArray ?? new JsonArray()).FirstOrDefault(x => Http.Str(x[0]) == reqInListId);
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
