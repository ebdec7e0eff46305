// Stand-in for the apps' backend (working replacement): the person's further documents (medical policy, driving licence) seeded from the store.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace SolnoLor.Server
{
    /// <summary>
    /// Documents of the profile beyond those of users.json and profile.json (data/documents.json,
    /// keyed by oid): they join the person's documents list, which Portal and Profile answer.
    /// </summary>
    public static class Documents
    {
        public static void Map(WebApplication app, Store store)
        {
            foreach (var entry in store.Table("documents").AsObject())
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
        }
    }
}
