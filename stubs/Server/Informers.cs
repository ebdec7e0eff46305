// Stand-in for the apps' backend (working replacement): the pay informers, order payments, inspection (KND) counters and the election banner, answered from the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace SolnoLor.Server
{
    public static class Informers
    {
        /// <summary>The debt kinds of InformersCommonResponse, by their JSON keys.</summary>
        static readonly string[] Kinds = { "fine", "zendatra", "fssp", "stateDuty", "account" };

        public static void Map(WebApplication app, Store store)
        {
            // InformersCommonFetchRequest / InformersShortFetchRequest (userId): the user's debts from
            // data/informers.json by kind, with the totals of each group, kind and all kinds.
            app.MapGet("/api/lk/v1/informers/pay", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
            {
                string userId = ctx.Request.Query["userId"];
                if (userId != null && userId != session.Oid)
                {
                    return Results.StatusCode(403);
                }
                var entry = store.Informers.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["userId"]) == session.Oid);
                var answer = new JsonObject { ["settings"] = entry?["settings"]?.DeepClone() ?? new JsonObject() };
                var total = Result(new JsonNode[0]);
                total["totalDocs"] = 0;
                foreach (var kind in Kinds)
                {
                    var groups = (entry?[kind] as JsonArray)?.DeepClone().AsArray() ?? new JsonArray();
                    foreach (var group in groups.OfType<JsonObject>())
                    {
                        group["result"] = Result(Store.List(group, "bills"));
                        group["result"]["totalDocs"] = 1;
                    }
                    var result = Sum(groups.Select(g => g["result"]));
                    answer[kind] = new JsonObject { ["groups"] = groups, ["result"] = result };
                    total[kind] = new JsonObject { ["amount"] = result["amount"].DeepClone(), ["total"] = result["total"].DeepClone(), ["originalAmount"] = result["originalAmount"].DeepClone() };
                    total = Add(total, result);
                }
                answer["result"] = total;
                return Http.Json(answer);
            }));

            // GetOrderPaymentsRequest: the user's unpaid order charges (OrderPaymentsShortInfoResponse).
            app.MapGet("/api/lk/v1/paygate/orderPayments", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
            {
                var payments = store.OrderPayments.OfType<JsonObject>().Where(x => Http.Str(x["userId"]) == session.Oid).ToList();
                var list = new JsonArray(payments.Select(x => (JsonNode)new JsonObject
                {
                    ["orderId"] = x["orderId"]?.DeepClone(),
                    ["uin"] = x["uin"]?.DeepClone(),
                    ["sum"] = x["sum"]?.DeepClone()
                }).ToArray());
                return Http.Json(new JsonObject
                {
                    ["list"] = list,
                    ["total"] = payments.Sum(x => Number(x["sum"])),
                    ["originalTotal"] = payments.Sum(x => Number(x["originalSum"] ?? x["sum"]))
                });
            }));

            // GetKndInformerRequest (counters) / GetKndInformerTypeRequest (type=short): KndInformerData
            // for the inspections of the session's organisation (or of all the user's organisations).
            app.MapGet("/api/lk/v2/procuracy/informers/knd", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) => Http.Json(Knd(store, session, user))));
            app.MapGet("/api/lk/v2/procuracy/informers/knd/counters", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) => Http.Json(Knd(store, session, user))));

            // ElectionBannerGetRequest (acc_t): ElectionResponse, the user's "elections" (candidate,
            // voter) from users.json; none there gives an empty answer (no banner).
            app.MapGet("/api/cms/v1/elections/mobile", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
                Http.Json(user["elections"]?.DeepClone() ?? new JsonObject())));
        }


        static JsonObject Knd(Store store, Session session, JsonObject user)
        {
            var orgs = Http.SessionOrgs(session, user);
            var items = store.Knd.OfType<JsonObject>().Where(x => orgs.Contains(Http.Str(x["orgOid"]))).ToList();
            Func<string[], int> total = tabs => items.Count(x => tabs.Contains(Http.Str(x["tab"])));
            Func<string[], int> unread = tabs => items.Count(x => tabs.Contains(Http.Str(x["tab"])) && Http.Str(x["unread"]) == "true");
            var answer = new JsonObject
            {
                ["totalLast"] = total(new[] { "Last", "Past" }),
                ["totalCurrent"] = total(new[] { "Current" }),
                ["totalUpcoming"] = total(new[] { "Upcoming" }),
                ["amountLast"] = unread(new[] { "Last", "Past" }),
                ["amountCurrent"] = unread(new[] { "Current" }),
                ["amountUpcoming"] = unread(new[] { "Upcoming" })
            };
            // The tab to open: the current inspections first, then the upcoming, then the past ones.
            var tab = new[] { "Current", "Upcoming", "Past", "Last" }.FirstOrDefault(t => items.Any(x => Http.Str(x["tab"]) == t));
            if (tab != null)
            {
                answer["tab"] = tab;
            }
            return answer;
        }

        /// <summary>
        /// The totals of bills: amount due, count and the amount before a discount.
        /// </summary>
        static JsonObject Result(IEnumerable<JsonNode> bills)
        {
            var list = bills.ToList();
            return new JsonObject
            {
                ["amount"] = list.Sum(b => Number(b["amount"])),
                ["total"] = list.Count,
                ["originalAmount"] = list.Sum(b => Number(b["originalAmount"] ?? b["amount"]))
            };
        }

        static JsonObject Sum(IEnumerable<JsonNode> results)
        {
            var sum = Result(new JsonNode[0]);
            sum["totalDocs"] = 0;
            foreach (var result in results)
            {
                sum = Add(sum, result);
            }
            return sum;
        }

        static JsonObject Add(JsonObject sum, JsonNode result)
        {
            sum["amount"] = Number(sum["amount"]) + Number(result["amount"]);
            sum["total"] = (int)Number(sum["total"]) + (int)Number(result["total"]);
            sum["originalAmount"] = Number(sum["originalAmount"]) + Number(result["originalAmount"]);
            sum["totalDocs"] = (int)Number(sum["totalDocs"]) + (int)Number(result["totalDocs"]);
            return sum;
        }

        /// <summary>
        /// A number given as a JSON number or as text ("500"); 0 otherwise.
        /// </summary>
        static double Number(JsonNode node)
        {
            return double.TryParse(Http.Str(node), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }
    }
}
