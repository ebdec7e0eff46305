using System;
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
            // PaymentInstrumentsRequest / DeleteInstrumentRequest (JSON payInstrumentId): the
            // person's saved payment instruments.
            app.MapGet("/api/lk/v1/paygate/beta/instruments", (HttpContext ctx) => Portal(store, ctx, user =>
                Http.Json(new JsonObject { ["payInstruments"] = Store.List(user, "cards").DeepClone() })));
            app.MapDelete("/api/lk/v1/paygate/beta/instruments", async (HttpContext ctx) =>
            {
                var id = Http.Str((await Http.Body(ctx))?["payInstrumentId"]);
                return Portal(store, ctx, user =>
                {
                    var cards = Store.List(user, "cards");
                    var card = cards.FirstOrDefault(c => Http.Str(c["instrumentId"]) == id);
                    if (card == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "Карта не найдена");
                    }
                    cards.Remove(card);
                    return Http.Ok();
                });
            });

            // Consents: the list, accept (POST …/accept), deny (DELETE …/deny), revoke (DELETE on
            // the consent). Status W is a request, D archived, A active.
            app.MapGet("/rs/prns/{oid}/scts", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user =>
                Http.Json(new JsonObject { ["elements"] = Store.List(user, "consents").DeepClone() })));
            app.MapPost("/rs/prns/{oid}/scts/{id}/accept", (HttpContext ctx, string oid, string id) => Consent(store, ctx, oid, id, "A"));
            app.MapDelete("/rs/prns/{oid}/scts/{id}/deny", (HttpContext ctx, string oid, string id) => Consent(store, ctx, oid, id, "D"));
            app.MapDelete("/rs/prns/{oid}/scts/{id}", (HttpContext ctx, string oid, string id) => Consent(store, ctx, oid, id, "D"));
        }

        static IResult Consent(Store store, HttpContext ctx, string oid, string id, string status)
        {
            return Http.Own(store, ctx, oid, user =>
            {
                var consent = Store.List(user, "consents").OfType<JsonObject>().FirstOrDefault(c => Http.Str(c["id"]) == id);
                if (consent == null)
                {
                    return Http.Error(404, "NOT_FOUND", "Согласие не найдено");
                }
                consent["status"] = status;
                consent["updatedOn"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return Http.Json(new JsonObject { ["code"] = "OK" });
            });
        }

        /// <summary>
        /// Runs the answer for the user of the portal session (sp_session); 401 without one.
        /// </summary>
        static IResult Portal(Store store, HttpContext ctx, Func<JsonObject, IResult> answer)
        {
            lock (store.Lock)
            {
                var user = Http.SessionUser(store, ctx);
                return user == null ? Results.StatusCode(401) : answer(user);
            }
        }
    }
}
