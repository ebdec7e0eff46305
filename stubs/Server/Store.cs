// Stand-in for the apps' backend (working replacement): the in-memory store seeded from data/*.json, with the sign-in state kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace SolnoLor.Server
{
    /// <summary>
    /// Tokens issued for one sign-in; EntToken is the app's terminal (device) id attached to them.
    /// </summary>
    public sealed class Token
    {
        public string Oid;
        public string Access;
        public string Refresh;
        public string EntToken;
        public string PushToken;
    }

    public sealed class Session
    {
        public string Id;
        public string Oid;
        public string OrgOid;
        public string BranchOid;
        public Token Token;
    }

    public sealed class Store
    {
        public readonly object Lock = new object();
        public readonly JsonArray Users, Orgs, Feeds, Regions, Faq, Disclaimers, Targeting, Informers, Knd, OrderPayments;
        public readonly JsonObject Catalog;

        /// <summary>state marker -> (secret, time) handed out by the sign call.</summary>
        public readonly Dictionary<string, string[]> States = new Dictionary<string, string[]>();

        /// <summary>fat code -> (person oid, state marker) handed out by the authorize page.</summary>
        public readonly Dictionary<string, string[]> Codes = new Dictionary<string, string[]>();

        /// <summary>access token -> token.</summary>
        public readonly Dictionary<string, Token> Tokens = new Dictionary<string, Token>();

        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();

        public long NextId = 1000;

        readonly string dataDir;
        readonly Dictionary<string, JsonNode> tables = new Dictionary<string, JsonNode>();

        public Store(string dataDir)
        {
            this.dataDir = dataDir;
            Users = Load(dataDir, "users.json").AsArray();
            Orgs = Load(dataDir, "orgs.json").AsArray();
            Feeds = Load(dataDir, "feeds.json").AsArray();
            Regions = Load(dataDir, "regions.json").AsArray();
            Faq = Load(dataDir, "faq.json").AsArray();
            var banners = Load(dataDir, "banners.json");
            Disclaimers = banners["disclaimers"].AsArray();
            Targeting = banners["targeting"].AsArray();
            Catalog = Load(dataDir, "catalog.json").AsObject();
            Informers = Load(dataDir, "informers.json").AsArray();
            Knd = Load(dataDir, "knd.json").AsArray();
            OrderPayments = Load(dataDir, "orderpayments.json").AsArray();
            // Feed dates are kept relative ("daysAgo") so the seed stays inside the apps' date windows.
            foreach (var item in Feeds.OfType<JsonObject>().Where(x => x["daysAgo"] != null))
            {
                item["date"] = DateTimeOffset.Now.AddDays(-(double)item["daysAgo"]).ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");
                item.Remove("daysAgo");
            }
        }

        /// <summary>
        /// The seed file data/NAME.json, loaded once and then kept (and changed) in memory.
        /// </summary>
        public JsonNode Table(string name)
        {
            if (!tables.TryGetValue(name, out var table))
            {
                table = Load(dataDir, name + ".json");
                tables[name] = table;
            }
            return table;
        }

        static JsonNode Load(string dir, string name)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(dir, name)));
        }

        public JsonObject User(string oid)
        {
            return Users.OfType<JsonObject>().FirstOrDefault(u => Http.Str(u["oid"]) == oid);
        }

        public JsonObject Org(string oid)
        {
            return Orgs.OfType<JsonObject>().FirstOrDefault(o => Http.Str(o["oid"]) == oid);
        }

        public static string NewETag()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// The named array of the object, created empty when missing.
        /// </summary>
        public static JsonArray List(JsonObject owner, string name)
        {
            if (owner[name] is JsonArray list)
            {
                return list;
            }
            list = new JsonArray();
            owner[name] = list;
            return list;
        }
    }
}
