// Stand-in for the apps' backend (working replacement): the home screen's regions (by name, by position) and the events feed's writes (mark all as read, order deletion), answered from the store.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class Dashboard
    {
        public static void Map(WebApplication app, Store store)
        {
            // RegionQueryRequest (q): the regions whose name or path holds the text (RegionEntry list).
            app.MapGet("/api/nsi/v1/epgu/region/", (HttpContext ctx) =>
            {
                string text = ctx.Request.Query["q"];
                lock (store.Lock)
                {
                    var found = store.Regions.OfType<JsonObject>()
                        .Where(r => !string.IsNullOrWhiteSpace(text) && (Http.Str(r["name"]) + " " + Http.Str(r["path"])).Contains(text.Trim(), StringComparison.OrdinalIgnoreCase))
                        .Select(r => (JsonNode)r.DeepClone());
                    return Http.Json(new JsonArray(found.ToArray()));
                }
            });

            // GetRegionByGeoRequest (latitude, longitude): the region nearest to the position (RegionEntry).
            app.MapGet("/api/nsi/v1/epgu/region/geo/", (HttpContext ctx) =>
            {
                var query = ctx.Request.Query;
                if (!double.TryParse(query["latitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                    || !double.TryParse(query["longitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                {
                    return Http.Error(400, "400", "Не указаны координаты");
                }
                lock (store.Lock)
                {
                    var region = store.Regions.OfType<JsonObject>()
                        .OrderBy(r => Math.Pow((double)r["lat"] - lat, 2) + Math.Pow((double)r["lng"] - lng, 2)).FirstOrDefault();
                    return region == null ? Results.NotFound() : Http.Json(region.DeepClone());
                }
            });

            // MarkAllAsReadRequest: every event of the user becomes read.
            app.MapPost("/api/lk/v1/feeds/markAsRead/", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var session = Http.Session(store, ctx);
                    if (session == null)
                    {
                        return Results.StatusCode(401);
                    }
                    foreach (var item in store.Feeds.OfType<JsonObject>().Where(x => Http.Str(x["userId"]) == session.Oid))
                    {
                        item["unread"] = false;
                    }
                    return Http.Ok();
                }
            });

            // OrdersDeleteRequest / OrdersDeleteRequestV3: the user's order goes, with its events;
            // an order the user has no event of is not found.
            app.MapDelete("/api/lk/v1/orders/{orderId:long}", (HttpContext ctx, long orderId) =>
            {
                lock (store.Lock)
                {
                    var session = Http.Session(store, ctx);
                    if (session == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var events = store.Feeds.OfType<JsonObject>()
                        .Where(x => Http.Str(x["userId"]) == session.Oid && Http.Str(x["feedType"]).StartsWith("ORDER") && Http.Str(x["extId"]) == orderId.ToString())
                        .ToList();
                    if (events.Count == 0)
                    {
                        return Http.Error(404, "404", "Заявление не найдено");
                    }
                    foreach (var item in events)
                    {
                        store.Feeds.Remove(item);
                    }
                    return Http.Ok();
                }
            });
        }
    }
}
