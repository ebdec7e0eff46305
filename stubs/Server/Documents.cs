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
            Profile.SeedPersonLists(store, "documents");
        }
    }
}
