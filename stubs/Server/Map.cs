// Stand-in for the apps' backend (working replacement): the service-centre map (layers, layer filters, points near the user, centres by location span), answered from data/map.json and data/servicecentres.json; the directions service that the Business route screen asks.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class ServiceCentreMap
    {
        public static void Map(WebApplication app, Store store)
        {
            // MapLayersRequest: the layers the map can show.
            app.MapGet("/api/map/v1/layers", () =>
            {
                lock (store.Lock)
                {
                    return Http.Json(store.Table("map")["layers"].DeepClone());
                }
            });

            // LayerFiltersRequest (layer_id): the layer's filter groups, their constants and the address of its points.
            app.MapGet("/api/map/v1/layers/{layer}/filters", (HttpContext ctx, string layer) =>
            {
                lock (store.Lock)
                {
                    var filters = store.Table("map")["filters"]?[layer] as JsonObject;
                    if (filters == null)
                    {
                        return Http.Error(404, "layer.not.found", "No layer " + layer);
                    }
                    var answer = (JsonObject)filters.DeepClone();
                    answer["serviceUrl"] = $"{ctx.Request.Scheme}://{ctx.Request.Host}/api/map/v1/points?layer={Uri.EscapeDataString(layer)}";
                    return Http.Json(answer);
                }
            });

            // PointsByUrlRequest (FramePoints body): up to "count" points of the layer nearest "usercoords" (lon, lat),
            // leaving out "oids"; with "insideBounds" only those inside "bounds" ([[lon, lat] south-west, north-east]).
            app.MapPost("/api/map/v1/points", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx) as JsonObject ?? new JsonObject();
                string layer = ctx.Request.Query["layer"];
                lock (store.Lock)
                {
                    var user = Pair(body["usercoords"]);
                    var count = (int?)Num(body["count"]) ?? 10;
                    var oids = (body["oids"] as JsonArray)?.Select(Http.Str).ToList();
                    var inside = body["insideBounds"]?.GetValue<bool>() == true;
                    var bounds = body["bounds"] as JsonArray;
                    var points = store.Table("map")["points"].AsArray().OfType<JsonObject>()
                        .Where(p => layer == null || Http.Str(p["layer"]) == layer)
                        .Where(p => oids == null || !oids.Contains(Http.Str(p["oid"])))
                        .Select(p => new { Point = p, At = Pair(p["location"]?["coordinates"]) })
                        .Where(p => !inside || bounds == null || bounds.Count != 2 || Inside(p.At, Pair(bounds[0]), Pair(bounds[1])))
                        .Select(p => new { p.Point, Km = user == null ? 0 : Km(user, p.At) })
                        .OrderBy(p => p.Km)
                        .Take(count)
                        .Select(p =>
                        {
                            var point = (JsonObject)p.Point.DeepClone();
                            point.Remove("layer");
                            point["distance"] = Math.Round(p.Km, 3);
                            return (JsonNode)point;
                        }).ToArray();
                    return Http.Json(new JsonObject { ["servicecount"] = points.Length, ["services"] = new JsonArray(points) });
                }
            });
            // ServiceCentersGetRequest (lng, lat; bllng, bllat, trlng, trlat; fts; cnt): up to "cnt" centres inside the
            // box from its bottom-left to its top-right corner, nearest the point first; "fts" keeps those with that feature.
            app.MapGet("/rs/rcs", (HttpContext ctx) =>
            {
                double? Q(string name) => Num(JsonValue.Create((string)ctx.Request.Query[name]));
                lock (store.Lock)
                {
                    var at = new[] { Q("lng") ?? 0, Q("lat") ?? 0 };
                    var southWest = new[] { Q("bllng") ?? -180, Q("bllat") ?? -90 };
                    var northEast = new[] { Q("trlng") ?? 180, Q("trlat") ?? 90 };
                    var count = (int?)Q("cnt") ?? 20;
                    string feature = ctx.Request.Query["fts"];
                    var centres = store.Table("servicecentres")["elements"].AsArray().OfType<JsonObject>()
                        .Where(c => string.IsNullOrEmpty(feature) || (c["features"] as JsonArray)?.Any(f => Http.Str(f) == feature) == true)
                        .Select(c => new { Centre = c, At = new[] { Num(c["address"]?["lng"]) ?? 0, Num(c["address"]?["lat"]) ?? 0 } })
                        .Where(c => Inside(c.At, southWest, northEast))
                        .OrderBy(c => Km(at, c.At))
                        .Take(count)
                        .Select(c => c.Centre.DeepClone())
                        .ToArray();
                    return Http.Json(new JsonObject { ["size"] = centres.Length, ["elements"] = new JsonArray(centres) });
                }
            });
            // The directions service that the Business route screen asks (origin, destination "lat,lng"; mode), reached with the
            // host's --internet: the straight way between the two points, by car at 40 km/h, on foot ("walking") at 5 km/h.
            app.MapGet("/maps/api/directions/json", (HttpContext ctx) =>
            {
                var from = LatLng(ctx.Request.Query["origin"]);
                var to = LatLng(ctx.Request.Query["destination"]);
                if (from == null || to == null)
                {
                    return Http.Json(new JsonObject { ["status"] = "INVALID_REQUEST", ["routes"] = new JsonArray() });
                }
                var metres = Km(new[] { from[1], from[0] }, new[] { to[1], to[0] }) * 1000;
                var speed = ctx.Request.Query["mode"] == "walking" ? 5.0 : 40.0;
                JsonObject Point(double lat, double lng) => new JsonObject { ["lat"] = lat, ["lng"] = lng };
                return Http.Json(new JsonObject
                {
                    ["status"] = "OK",
                    ["routes"] = new JsonArray(new JsonObject
                    {
                        ["overview_polyline"] = new JsonObject { ["points"] = Encode(from) + Encode(new[] { to[0] - from[0], to[1] - from[1] }) },
                        ["bounds"] = new JsonObject
                        {
                            ["northeast"] = Point(Math.Max(from[0], to[0]), Math.Max(from[1], to[1])),
                            ["southwest"] = Point(Math.Min(from[0], to[0]), Math.Min(from[1], to[1]))
                        },
                        ["legs"] = new JsonArray(new JsonObject
                        {
                            ["distance"] = new JsonObject { ["value"] = (int)Math.Round(metres) },
                            ["duration"] = new JsonObject { ["value"] = (int)Math.Round(metres / 1000 / speed * 3600) }
                        })
                    })
                });
            });

            // DaDataNormilizeRequest (q): the address's position, for the map's address search, and its parts.
            app.MapGet("/api/nsi/v1/dadata/normalize", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    string q = ctx.Request.Query["q"];
                    var address = store.Table("map")["addresses"].AsArray().OfType<JsonObject>().FirstOrDefault(a => Http.Str(a["value"]) == q?.Trim());
                    // The profile's address editor asks for the address's parts (AddressNormalize).
                    var details = AddressNormalize.Details(store, q);
                    if (address == null)
                    {
                        return details != null ? Http.Json(details) : Http.Error(404, "address.not.found", "No address " + q);
                    }
                    details = details ?? new JsonObject();
                    details["geoLat"] = Http.Str(address["lat"]);
                    details["geoLon"] = Http.Str(address["lon"]);
                    return Http.Json(details);
                }
            });
        }

        /// <summary>"lat,lng" as [lat, lng], or null.</summary>
        static double[] LatLng(string text)
        {
            var parts = (text ?? string.Empty).Split(',');
            return parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng) ? new[] { lat, lng } : null;
        }

        /// <summary>A step [dlat, dlng] in the encoded polyline format (each value in 1e-5 degrees, 5-bit chunks from 63).</summary>
        static string Encode(double[] step)
        {
            var text = new System.Text.StringBuilder();
            foreach (var degrees in step)
            {
                var value = (int)Math.Round(degrees * 1e5);
                value = value < 0 ? ~(value << 1) : value << 1;
                while (value >= 0x20)
                {
                    text.Append((char)((0x20 | (value & 0x1f)) + 63));
                    value >>= 5;
                }
                text.Append((char)(value + 63));
            }
            return text.ToString();
        }

        static double[] Pair(JsonNode node)
        {
            var array = node as JsonArray;
            return array == null || array.Count != 2 ? null : new[] { Num(array[0]) ?? 0, Num(array[1]) ?? 0 };
        }

        static double? Num(JsonNode node)
        {
            var text = Http.Str(node);
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : (double?)null;
        }

        static bool Inside(double[] at, double[] southWest, double[] northEast)
        {
            return at != null && southWest != null && northEast != null
                && at[0] >= southWest[0] && at[0] <= northEast[0] && at[1] >= southWest[1] && at[1] <= northEast[1];
        }

        /// <summary>Great-circle distance in km between two (lon, lat) points.</summary>
        static double Km(double[] a, double[] b)
        {
            if (a == null || b == null)
            {
                return 0;
            }
            double Rad(double deg) => deg * Math.PI / 180;
            var dLat = Rad(b[1] - a[1]);
            var dLon = Rad(b[0] - a[0]);
            var h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Rad(a[1])) * Math.Cos(Rad(b[1])) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 6371 * 2 * Math.Asin(Math.Sqrt(h));
        }
    }
}
