// Stand-in for the backend's inspections register of an organisation (working replacement): lists, details, filter values, documents and their signature checks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class BusinessKnd
    {
        public static void Map(WebApplication app, Store store)
        {
            // GetKndListRequest: the organisation's inspections of one tab (type=last|current|upcoming), filtered by
            // q (erpid or authority), date (YEAR, MONTH or YEAR.MONTH) and status (KndInspStatus number); paged.
            app.MapGet("/api/lk/v2/procuracy/informers/knd/search", (HttpContext ctx) => Org(store, ctx, items =>
            {
                var q = ctx.Request.Query;
                string type = q["type"];
                IEnumerable<JsonObject> found = items;
                if (!string.IsNullOrEmpty(type))
                {
                    var tabs = type == "last" || type == "past" ? new[] { "last", "past" } : new[] { type };
                    found = found.Where(x => tabs.Contains((Http.Str(x["tab"]) ?? "").ToLowerInvariant()));
                }
                string text = q["q"];
                if (!string.IsNullOrEmpty(text))
                {
                    found = found.Where(x => Http.Str(x["erpid"]).Contains(text)
                        || (x["authority"] as JsonArray ?? new JsonArray()).Any(a => (Http.Str(a["ctrlOrgName"]) ?? "").Contains(text, StringComparison.OrdinalIgnoreCase)));
                }
                string date = q["date"];
                if (!string.IsNullOrEmpty(date))
                {
                    var parts = date.Split('.');
                    found = parts.Length == 2
                        ? found.Where(x => Http.Str(x["year"]) == parts[0] && Http.Str(x["month"]) == parts[1])
                        : found.Where(x => Http.Str(x["year"]) == date || (date.Length <= 2 && Http.Str(x["month"]) == date));
                }
                if (int.TryParse(q["status"], out var status))
                {
                    found = found.Where(x => Http.Str(x["inspStatusCode"]) == StatusName(status));
                }
                var list = found.ToList();
                int.TryParse(q["pageSize"], out var size);
                int.TryParse(q["pageNum"], out var page);
                size = size > 0 ? size : 25;
                page = page > 0 ? page : 1;
                var answer = new JsonArray();
                foreach (var item in list.Skip((page - 1) * size).Take(size))
                {
                    answer.Add(item.DeepClone());
                }
                return Http.Json(new JsonObject { ["total"] = list.Count, ["list"] = answer });
            }));

            // GetKndStatusesRequest: the statuses of the organisation's inspections (KNDStatusItemResponse).
            app.MapGet("/api/lk/v2/procuracy/informers/knd/statuses", (HttpContext ctx) => Org(store, ctx, items =>
            {
                var answer = new JsonArray();
                foreach (var code in items.Select(x => Http.Str(x["inspStatusCode"])).Where(x => x != null).Distinct())
                {
                    var item = items.First(x => Http.Str(x["inspStatusCode"]) == code);
                    answer.Add(new JsonObject { ["statusCode"] = code, ["statusName"] = item["inspStatus"]?.DeepClone(), ["count"] = items.Count(x => Http.Str(x["inspStatusCode"]) == code) });
                }
                return Http.Json(answer);
            }));

            // GetKndDatesRequest: the years and months of the organisation's inspections (KndDateItemResponse).
            app.MapGet("/api/lk/v2/procuracy/informers/knd/dates", (HttpContext ctx) => Org(store, ctx, items =>
            {
                var answer = new JsonArray();
                foreach (var date in items.Select(x => ((int)x["year"], (int)x["month"])).Distinct().OrderByDescending(x => x))
                {
                    answer.Add(new JsonObject { ["year"] = date.Item1, ["month"] = date.Item2 });
                }
                return Http.Json(answer);
            }));

            // GetKndDocumentsRequest (an inspection's answer message, ids "knd-…"): the message with its attachments (KndDocumentsResponse).
            app.MapGet("/api/lk/v1/feeds/GEPS/{messageId:regex(^knd-)}", (HttpContext ctx, string messageId) => Org(store, ctx, items =>
            {
                var message = Messages(items).FirstOrDefault(x => Http.Str(x["messageId"]) == messageId);
                if (message == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such message.");
                }
                var attachments = new JsonArray();
                foreach (var file in Store.List(message, "attachments").OfType<JsonObject>())
                {
                    var item = new JsonObject();
                    foreach (var field in new[] { "attachmentId", "fileName", "fileSize", "signed", "mimeType" })
                    {
                        item[field] = file[field]?.DeepClone();
                    }
                    attachments.Add(item);
                }
                return Http.Json(new JsonObject { ["detail"] = new JsonObject { ["messages"] = new JsonArray(new JsonObject { ["messageId"] = messageId, ["attachments"] = attachments }) } });
            }));

            // GetKndDocumentsLoadAttachment (ids "772…"): the bytes of an attachment of the organisation's inspections.
            app.MapGet("/api/lk/geps/file/download/{attachmentId:regex(^772)}", (HttpContext ctx, string attachmentId) => Org(store, ctx, items =>
            {
                var file = Attachment(items, attachmentId);
                return file == null
                    ? Http.Error(404, "NOT_FOUND", "No such file.")
                    : Results.Bytes(System.Text.Encoding.UTF8.GetBytes(Http.Str(file["content"]) ?? string.Empty), Http.Str(file["mimeType"]) ?? "application/octet-stream");
            }));

            // GetSignVerifyRequest: the verdict on the attachment's signature, checked on the first request (an unsigned
            // file has none to check); PostSignVerifyRequest: the signature is checked again.
            app.MapGet("/api/lk/geps/file/{attachmentId}/eds", (HttpContext ctx, string attachmentId) => Org(store, ctx, items =>
            {
                var file = Attachment(items, attachmentId);
                return file == null ? Http.Error(404, "NOT_FOUND", "No such file.") : Http.Json((file["verified"] ?? Verify(file)).DeepClone());
            }));
            app.MapPost("/api/lk/geps/file/{attachmentId}/eds", (HttpContext ctx, string attachmentId) => Org(store, ctx, items =>
            {
                var file = Attachment(items, attachmentId);
                if (file == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such file.");
                }
                Verify(file);
                return Http.Ok();
            }));

            // GetKndVerificationDetailsRequest: the inspection with that erpid, as a one-item list; 404 for an unknown one.
            app.MapGet("/api/lk/v2/procuracy/informers/knd/{erpid}", (HttpContext ctx, string erpid) => Http.Signed(store, ctx, (session, user) =>
            {
                var item = store.Knd.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["erpid"]) == erpid);
                return item == null ? Http.Error(404, "NOT_FOUND", "Inspection " + erpid + " not found.") : Http.Json(new JsonArray(item.DeepClone()));
            }));
        }

        /// <summary>
        /// Runs the answer over the inspections of the session's organisation (401 without a session).
        /// </summary>
        static IResult Org(Store store, HttpContext ctx, Func<List<JsonObject>, IResult> answer)
        {
            return Http.Signed(store, ctx, (session, user) =>
            {
                var orgs = Http.SessionOrgs(session, user);
                return answer(store.Knd.OfType<JsonObject>().Where(x => orgs.Contains(Http.Str(x["orgOid"]))).ToList());
            });
        }

        static IEnumerable<JsonObject> Messages(List<JsonObject> items)
        {
            return items.SelectMany(x => (x["documents"] as JsonArray ?? new JsonArray()).OfType<JsonObject>());
        }

        /// <summary>Checks the file's signature now and keeps the verdict (SignVerifyResponse) with the file.</summary>
        static JsonNode Verify(JsonObject file)
        {
            var verdict = file["signature"] is JsonObject signature
                ? (JsonObject)signature.DeepClone()
                : new JsonObject { ["status"] = "ErrorDataNotSigned", ["resultText"] = "The file is not signed" };
            verdict["reportDate"] = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            file["verified"] = verdict;
            return verdict;
        }

        static JsonObject Attachment(List<JsonObject> items, string attachmentId)
        {
            return Messages(items).SelectMany(x => Store.List(x, "attachments").OfType<JsonObject>()).FirstOrDefault(x => Http.Str(x["attachmentId"]) == attachmentId);
        }

        // The names of the app's KndInspStatus values in their order (the status filter sends the number).
        static readonly string[] Statuses =
        {
            "Default", "AgreedPlan", "Appealed", "AssignDecision", "AwaitAgreement", "AwaitFinished", "AwaitStart", "Closed",
            "DecisionProjectAssigned", "DecisionProjectIsPrepare", "Deleted", "Extended", "Finished", "Lawsuit", "LowRisk", "New",
            "Notistion", "NotStarted", "OnInterview", "Prevent", "ShouldFinish", "Signed", "Stopped", "Suspended", "UnderControlWatch",
            "Unexecuted", "WaitingApprovalPlan"
        };

        static string StatusName(int number)
        {
            return number >= 0 && number < Statuses.Length ? Statuses[number] : null;
        }

    }
}
