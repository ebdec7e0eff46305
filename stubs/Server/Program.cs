// Stand-in for the apps' backend (working replacement): the host on 127.0.0.1, JSON answers and the callers' identity (bearer token, sp_session).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace SolnoLor.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// "--urls http://127.0.0.1:PORT" sets the address (default port 5000 on 127.0.0.1),
        /// "--data DIR" the seed files (default: data/ beside the program).
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            // The SMS gateway stand-in writes the codes it sends to the log.
            builder.Logging.AddFilter("SolnoLor.Server.Sms", LogLevel.Information);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls("http://127.0.0.1:5000");
            }
            var store = new Store(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data"));
            builder.Services.AddSingleton(store);
            var app = builder.Build();
            SignIn.Map(app, store);
            Portal.Map(app, store);
            Catalog.Map(app, store);
            Informers.Map(app, store);
            Profile.Map(app, store);
            Documents.Map(app, store);
            Channels.Map(app, store);
            BusinessNotifications.Map(app, store);
            Recaptcha.Map(app, store);
            Files.Map(app, store);
            Onboarding.Map(app, store);
            Dashboard.Map(app, store);
            ServiceForms.Map(app, store);
            Payments.Map(app, store);
            Search.Map(app, store);
            MyEvents.Map(app, store);
            Support.Map(app, store);
            BusinessKnd.Map(app, store);
            BusinessKno.Map(app, store);
            BusinessOrgs.Map(app, store);
            ServiceCentreMap.Map(app, store);
            Geocoder.Map(app, store);
            Verification.Map(app, store);
            return app;
        }
    }

    public static class Http
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static IResult Json(JsonNode node, int status = 200)
        {
            return Results.Text(node?.ToJsonString(Options) ?? "null", "application/json; charset=utf-8", null, status);
        }

        public static IResult Ok()
        {
            return Json(new JsonObject());
        }

        public static IResult Error(int status, string code, string message)
        {
            return Json(new JsonObject { ["error"] = new JsonObject { ["code"] = code, ["message"] = message } }, status);
        }

        /// <summary>
        /// The JSON body, or null when there is none or it is not JSON.
        /// </summary>
        public static async Task<JsonNode> Body(HttpContext ctx)
        {
            var text = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
            try
            {
                return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// A string or number value as text; null for anything else.
        /// </summary>
        public static string Str(JsonNode node)
        {
            return node is JsonValue value ? (value.TryGetValue(out string s) ? s : value.ToJsonString()) : null;
        }

        /// <summary>
        /// The token of the "Authorization: Bearer" header (the VALNOZO calls), or null.
        /// </summary>
        public static Token Bearer(Store store, HttpContext ctx)
        {
            string header = ctx.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            store.Tokens.TryGetValue(header.Substring(7).Trim(), out var token);
            return token;
        }

        /// <summary>
        /// The session named by the sp_session query parameter (the portal calls), or null.
        /// </summary>
        public static Session Session(Store store, HttpContext ctx)
        {
            string id = ctx.Request.Query["sp_session"];
            return id != null && store.Sessions.TryGetValue(id, out var session) ? session : null;
        }

        /// <summary>
        /// Runs the answer for the session and user of the sp_session parameter: 401 without a known session.
        /// </summary>
        public static IResult Signed(Store store, HttpContext ctx, Func<Session, JsonObject, IResult> answer)
        {
            lock (store.Lock)
            {
                var session = Session(store, ctx);
                var user = session == null ? null : store.User(session.Oid);
                return user == null ? Results.StatusCode(401) : answer(session, user);
            }
        }

        /// <summary>
        /// The organisations the session acts for: the chosen one, else all of the user's.
        /// </summary>
        public static List<string> SessionOrgs(Session session, JsonObject user)
        {
            return session.OrgOid != null ? new List<string> { session.OrgOid } : Store.List(user, "orgs").Select(m => Str(m["oid"])).ToList();
        }

        public static JsonObject SessionUser(Store store, HttpContext ctx)
        {
            var session = Session(store, ctx);
            return session == null ? null : store.User(session.Oid);
        }

        /// <summary>
        /// Runs the answer for the person oid when the bearer token belongs to that person: 401
        /// without a valid token, 403 for another person's data.
        /// </summary>
        public static IResult Own(Store store, HttpContext ctx, string oid, Func<JsonObject, IResult> answer)
        {
            lock (store.Lock)
            {
                var token = Bearer(store, ctx);
                if (token == null)
                {
                    return Results.StatusCode(401);
                }
                var user = store.User(oid);
                if (token.Oid != oid || user == null)
                {
                    return Results.StatusCode(403);
                }
                return answer(user);
            }
        }

        public static IResult Member(Store store, HttpContext ctx, string org, string oid, Func<JsonObject, JsonObject, IResult> answer)
        {
            return Own(store, ctx, oid, user =>
            {
                var member = Store.List(user, "orgs").OfType<JsonObject>().FirstOrDefault(m => Str(m["oid"]) == org);
                return member == null ? Results.NotFound() : answer(user, member);
            });
        }
    }
}
