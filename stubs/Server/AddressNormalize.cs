// Stand-in for the apps' backend (working replacement): the address normalization of the profile's address editor, from the address dictionary.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace SolnoLor.Server
{
    /// <summary>
    /// DaDataNormilizeRequest for a dictionary address (data/address-dictionary.json), maybe followed
    /// by a flat ("кв 7"): the address split into its levels, with the flat on level 14.
    /// </summary>
    public static class AddressNormalize
    {
        /// <summary>The normalized address for the text q, or null when no dictionary address starts it.</summary>
        public static JsonObject Details(Store store, string q)
        {
            var text = (q ?? string.Empty).Trim().TrimEnd(',', ' ');
            var entry = store.Table("address-dictionary").AsArray().OfType<JsonObject>()
                .Where(a => text.StartsWith(Http.Str(a["address"]) ?? "\u0001", StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(a => Http.Str(a["address"]).Length)
                .FirstOrDefault();
            if (entry == null)
            {
                return null;
            }
            var elements = (JsonArray)(entry["elements"] ?? new JsonArray()).DeepClone();
            var full = Http.Str(entry["address"]);
            var rest = text.Substring(full.Length).Trim(',', ' ');
            var flat = new string(rest.SkipWhile(c => !char.IsDigit(c)).TakeWhile(char.IsLetterOrDigit).ToArray());
            if (flat.Length > 0)
            {
                elements.Add(new JsonObject { ["level"] = 14, ["data"] = flat, ["shortType"] = "кв" });
                full += ", кв " + flat;
            }
            return new JsonObject
            {
                ["dadataQc"] = 0,
                ["dadataQcComplete"] = flat.Length > 0 ? 0 : 5,
                ["dadataQcHouse"] = 2,
                ["weltelinLevel"] = 8,
                ["postalCode"] = entry["postIndex"]?.DeepClone(),
                ["address"] = new JsonObject
                {
                    ["weltelinCode"] = entry["code"]?.DeepClone(),
                    ["fullAddress"] = full,
                    ["postIndex"] = entry["postIndex"]?.DeepClone(),
                    ["elements"] = elements
                }
            };
        }
    }
}
