// Stand-in for the apps' backend (working replacement): adding a messenger channel with a code that the person sends to the messenger's bot, and the bot's check of that code.
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    /// <summary>
    /// SocialAddRequest asks for a code for a channel; the person sends it to the channel's bot (the
    /// bind address of the profile config, social/{channel}); a matching code makes the channel
    /// active, which the app sees in the channel list. Seed: data/channels.json, keyed by oid.
    /// </summary>
    public static class Channels
    {
        /// <summary>How long a code waits for the bot, in seconds.</summary>
        const int Lifetime = 300;

        public static void Map(WebApplication app, Store store)
        {
            Profile.SeedPersonLists(store, "channels");

            // SocialAddRequest {channel}: a new code for a channel that is not active.
            app.MapPost("/rs/prns/{oid}/socs", async (HttpContext ctx, string oid) =>
            {
                var channel = Http.Str((await Http.Body(ctx))?["channel"]);
                return Http.Own(store, ctx, oid, user =>
                {
                    if (channel == null || !new[] { "vk", "vb", "ok" }.Contains(channel))
                    {
                        return Http.Error(400, "BAD_REQUEST", "Неизвестный канал");
                    }
                    var socials = Store.List(user, "socials");
                    var social = socials.OfType<JsonObject>().FirstOrDefault(s => Http.Str(s["channel"]) == channel);
                    if (social == null)
                    {
                        social = new JsonObject { ["channel"] = channel, ["id"] = socials.OfType<JsonObject>().Select(s => (int?)s["id"] ?? 0).DefaultIfEmpty(0).Max() + 1 };
                        socials.Add(social);
                    }
                    else if (Http.Str(social["status"]) == "active")
                    {
                        return Http.Error(409, "CONFLICT", "Канал уже подключён");
                    }
                    social["status"] = "unverified";
                    social["code"] = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
                    social["lifetime"] = Lifetime;
                    return Http.Json(new JsonObject { ["code"] = social["code"].DeepClone(), ["lifetime"] = Lifetime });
                });
            });

            // SocialDeleteCodeRequest (channel in the query): the waiting code is dropped.
            app.MapDelete("/rs/prns/{oid}/socs/code", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user =>
            {
                var channel = ctx.Request.Query["channel"].ToString();
                var social = Store.List(user, "socials").OfType<JsonObject>().FirstOrDefault(s => Http.Str(s["channel"]) == channel && s["code"] != null);
                if (social == null)
                {
                    return Http.Error(404, "NOT_FOUND", "Код не найден");
                }
                social.Remove("code");
                social.Remove("lifetime");
                social["status"] = "deleted";
                return Http.Ok();
            }));

            // The messenger's bot (outside the apps): the code the person sent in the messenger.
            app.MapPost("/social/{channel}", (HttpContext ctx, string channel) =>
            {
                var code = ctx.Request.Query["code"].ToString();
                lock (store.Lock)
                {
                    var social = store.Users.OfType<JsonObject>().SelectMany(u => Store.List(u, "socials").OfType<JsonObject>())
                        .FirstOrDefault(s => Http.Str(s["channel"]) == channel && code.Length > 0 && Http.Str(s["code"]) == code);
                    if (social == null)
                    {
                        return Http.Error(400, "WRONG_CODE", "Неверный код");
                    }
                    social.Remove("code");
                    social.Remove("lifetime");
                    social["status"] = "active";
                    return Http.Ok();
                }
            });
        }
    }
}
