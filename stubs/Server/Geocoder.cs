// Stand-in for the internet's address geocoder (working replacement), reached with the host's --internet: the places of data/geocoder.json that an address text names.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    /// <summary>
    /// Only the geocode parameter is read, so the real service's API key and its other parameters
    /// have no effect here. Matching is by whole words only: a place is found only when every word
    /// of its stored address appears in the text, so a spelling or word form that differs finds
    /// nothing.
    /// </summary>
    public static class Geocoder
    {
        public static void Map(WebApplication app, Store store)
        {
            // YandexAddressStringGeocodeRequest (geocode, format=json): the places whose every word the address text has,
            // the fullest first, each with its position as "longitude latitude".
            app.MapGet("/1.x/", (HttpContext ctx) =>
            {
                string text = ctx.Request.Query["geocode"];
                var words = Words(text);
                lock (store.Lock)
                {
                    var found = store.Table("geocoder")["places"].AsArray().OfType<JsonObject>()
                        .Select(p => new { Place = p, Words = Words(Http.Str(p["address"])) })
                        .Where(p => p.Words.Length != 0 && p.Words.All(words.Contains))
                        .OrderByDescending(p => p.Words.Length)
                        .Select(p => (JsonNode)new JsonObject
                        {
                            ["GeoObject"] = new JsonObject
                            {
                                ["metaDataProperty"] = new JsonObject
                                {
                                    ["GeocoderMetaData"] = new JsonObject
                                    {
                                        ["kind"] = p.Place["kind"]?.DeepClone(),
                                        ["text"] = p.Place["address"]?.DeepClone(),
                                        ["precision"] = p.Words.Length == words.Length ? "exact" : "other"
                                    }
                                },
                                ["name"] = p.Place["name"]?.DeepClone(),
                                ["description"] = p.Place["description"]?.DeepClone(),
                                ["Point"] = new JsonObject
                                {
                                    ["pos"] = string.Format(CultureInfo.InvariantCulture, "{0} {1}", Num(p.Place["lon"]), Num(p.Place["lat"]))
                                }
                            }
                        }).ToArray();
                    // The results field is always "10" and the list is always cut to ten, whatever
                    // results count the request asks for, whereas the real geocoder takes that
                    // count from the request.
                    return Http.Json(new JsonObject
                    {
                        ["response"] = new JsonObject
                        {
                            ["GeoObjectCollection"] = new JsonObject
                            {
                                ["metaDataProperty"] = new JsonObject
                                {
                                    ["GeocoderResponseMetaData"] = new JsonObject
                                    {
                                        ["request"] = text ?? string.Empty,
                                        ["found"] = found.Length.ToString(CultureInfo.InvariantCulture),
                                        ["results"] = "10"
                                    }
                                },
                                ["featureMember"] = new JsonArray(found.Take(10).ToArray())
                            }
                        }
                    });
                }
            });
        }

        /// <summary>The text's words in lower case, without punctuation ("Moscow, Arbat st., 5": moscow, arbat, st, 5).</summary>
        static string[] Words(string text)
        {
            return new string((text ?? string.Empty).ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) ? c : ' ').ToArray())
                .Split(' ', StringSplitOptions.RemoveEmptyEntries);
        }

        static double Num(JsonNode node)
        {
            return node == null ? 0 : node.GetValue<double>();
        }
    }
}
