using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    /// <summary>
    /// The person's profile beyond the basic sub-collections of Portal: country dictionary, SNILS
    /// check, kids, cards, notification settings, messenger channels, consents, address suggestions.
    /// </summary>
    public static class Profile
    {
        public static void Map(WebApplication app, Store store)
        {
            // Per-person seed lists (data/profile.json, keyed by oid) join the person's own lists.
            foreach (var entry in store.Table("profile").AsObject())
            {
                var user = store.User(entry.Key);
                if (user == null)
                {
                    continue;
                }
                foreach (var list in entry.Value.AsObject())
                {
                    var own = Store.List(user, list.Key);
                    foreach (var item in list.Value.AsArray())
                    {
                        own.Add(item.DeepClone());
                    }
                }
            }

            // DictCountriesRequest: the citizenship dictionary.
            app.MapGet("/valnozo-rs/api/public/v1/dict/countries", () => Http.Json(new JsonObject { ["countries"] = store.Table("countries").DeepClone() }));
        }
    }
}
