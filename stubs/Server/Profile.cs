// Stand-in for the apps' backend (working replacement): profile lists kept per person (payment instruments, consents, children, documents, notification plan and quiet period, messenger channels, avatar), countries and address suggestions, answered from the store.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace SolnoLor.Server
{
    /// <summary>
    /// The person's profile beyond the basic sub-collections of Portal: country dictionary, SNILS
    /// check, kids, cards, notification settings, messenger channels, consents, address suggestions.
    /// </summary>
    public static class Profile
    {
        /// <summary>Uploaded avatar images by their url.</summary>
        static readonly System.Collections.Generic.Dictionary<string, byte[]> Avatars = new System.Collections.Generic.Dictionary<string, byte[]>();

        /// <summary>Per-person seed lists (data/TABLE.json, keyed by oid) join the person's own lists.</summary>
        public static void SeedPersonLists(Store store, string table)
        {
            foreach (var entry in store.Table(table).AsObject())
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

        public static void Map(WebApplication app, Store store)
        {
            SeedPersonLists(store, "profile");

            MapContacts(app, store);

            // DictCountriesRequest: the citizenship dictionary.
            app.MapGet("/valnozo-rs/api/public/v1/dict/countries", () => Http.Json(new JsonObject { ["countries"] = store.Table("countries").DeepClone() }));
            // KidsRequest / CreateChildrenRequest / DeleteChildrenRequest go through Portal's
            // person lists ("kids"); the update is a PUT, and each child's documents are its own.
            app.MapPut("/rs/prns/{oid}/kids/{id}", async (HttpContext ctx, string oid, string id) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Own(store, ctx, oid, user =>
                {
                    var kid = Store.List(user, "kids").OfType<JsonObject>().FirstOrDefault(k => Http.Str(k["id"]) == id);
                    if (kid == null || body == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "Ребёнок не найден");
                    }
                    foreach (var field in body)
                    {
                        if (field.Key != "id")
                        {
                            kid[field.Key] = field.Value?.DeepClone();
                        }
                    }
                    kid["eTag"] = Store.NewETag();
                    return Http.Json(kid.DeepClone());
                });
            });
            app.MapGet("/rs/prns/{oid}/kids/{id}/docs", (HttpContext ctx, string oid, string id) => Http.Own(store, ctx, oid, user =>
            {
                var kid = Store.List(user, "kids").OfType<JsonObject>().FirstOrDefault(k => Http.Str(k["id"]) == id);
                return kid == null
                    ? Http.Error(404, "NOT_FOUND", "Ребёнок не найден")
                    : Http.Json(new JsonObject { ["elements"] = (kid["documents"]?["elements"] ?? new JsonArray()).DeepClone() });
            }));

            // CreateOrUpdateDocumentRequest with PUT: the document named by the body's id, on the
            // person's documents list (the POST that creates one is Portal's).
            app.MapPut("/rs/prns/{oid}/docs", async (HttpContext ctx, string oid) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Own(store, ctx, oid, user =>
                {
                    var id = Http.Str(body?["id"]);
                    var doc = Store.List(user, "documents").OfType<JsonObject>().FirstOrDefault(d => Http.Str(d["id"]) == id);
                    if (doc == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "Документ не найден");
                    }
                    foreach (var field in body)
                    {
                        doc[field.Key] = field.Value?.DeepClone();
                    }
                    doc["eTag"] = Store.NewETag();
                    return Http.Json(doc.DeepClone());
                });
            });

            // GetNotificationSettingsRequest / SetNotificationSettingsRequest ({delta:[{
            // notificationEventTypeCode, transportCode, value}]}): the person's notification plan.
            app.MapGet("/gateway/api/userNotificationSettings/notification", (HttpContext ctx) => Portal(store, ctx, user =>
                Http.Json(new JsonObject { ["notificationPlan"] = Store.List(user, "notificationPlan").DeepClone() })));
            app.MapPost("/gateway/api/userNotificationSettings/notification", async (HttpContext ctx) =>
            {
                var delta = (await Http.Body(ctx))?["delta"] as JsonArray;
                return Portal(store, ctx, user =>
                {
                    foreach (var change in delta ?? new JsonArray())
                    {
                        var plan = Store.List(user, "notificationPlan").FirstOrDefault(p => Http.Str(p["notificationEventType"]?["code"]) == Http.Str(change["notificationEventTypeCode"]));
                        var transport = Http.Str(change["transportCode"]);
                        if (plan == null || transport == null)
                        {
                            return Http.Error(400, "BAD_REQUEST", "Неизвестная настройка");
                        }
                        var selected = Store.List(plan.AsObject(), "selectedTransport");
                        var present = selected.FirstOrDefault(t => Http.Str(t) == transport);
                        if (change["value"]?.GetValue<bool>() == true && present == null)
                        {
                            selected.Add(transport);
                        }
                        else if (change["value"]?.GetValue<bool>() != true && present != null)
                        {
                            selected.Remove(present);
                        }
                    }
                    return Http.Ok();
                });
            });

            // GetNotificationPeriodRequest / SetNotificationPeriodRequest (query from, to, offset):
            // the quiet period.
            app.MapGet("/api/lk/v1/settings/notifications/notificationperiod", (HttpContext ctx) => Portal(store, ctx, user =>
                Http.Json(Store.List(user, "notificationPeriod").FirstOrDefault()?.DeepClone() ?? new JsonObject { ["from"] = 0, ["to"] = 0, ["offset"] = 3 })));
            app.MapPost("/api/lk/v1/settings/notifications/notificationperiod", (HttpContext ctx) => Portal(store, ctx, user =>
            {
                var period = Store.List(user, "notificationPeriod");
                period.Clear();
                var query = ctx.Request.Query;
                period.Add(new JsonObject { ["from"] = int.Parse(query["from"].ToString() is var f && f.Length > 0 ? f : "0"), ["to"] = int.Parse(query["to"].ToString() is var t && t.Length > 0 ? t : "0"), ["offset"] = int.Parse(query["offset"].ToString() is var o && o.Length > 0 ? o : "0") });
                return Http.Ok();
            }));

            // ProfileConfigRequest: the messenger channels the profile offers.
            app.MapGet("/valnozo-rs/api/public/v1/cfg/profile", (HttpContext ctx) => Http.Json(new JsonObject
            {
                ["social"] = "vk,vb,ok",
                ["socialUrls"] = new JsonObject { ["binds"] = new JsonObject { ["vk"] = Base(ctx) + "social/vk", ["vb"] = Base(ctx) + "social/vb", ["ok"] = Base(ctx) + "social/ok" } }
            }));

            // SocialListRequest: the person's messenger channels.
            app.MapGet("/rs/prns/{oid}/socs", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user =>
            {
                var list = Store.List(user, "socials");
                return Http.Json(new JsonObject { ["size"] = list.Count, ["elements"] = list.DeepClone() });
            }));

            // PostAvatarBodyRequest (multipart part "square") / DeleteAvatarBodyRequest: the
            // person's avatar; its bytes are served under useravatar + the url that Portal's
            // avt/{kind} answers.
            app.MapPost("/valnozo-rs/api/public/v1/pso/{oid}/avt", async (HttpContext ctx, string oid) =>
            {
                byte[] bytes = null;
                if (ctx.Request.HasFormContentType)
                {
                    var file = (await ctx.Request.ReadFormAsync()).Files.FirstOrDefault();
                    if (file != null)
                    {
                        using (var stream = new System.IO.MemoryStream())
                        {
                            await file.CopyToAsync(stream);
                            bytes = stream.ToArray();
                        }
                    }
                }
                return Http.Own(store, ctx, oid, user =>
                {
                    if (bytes == null || bytes.Length == 0)
                    {
                        return Http.Error(400, "BAD_REQUEST", "Нет изображения");
                    }
                    var uuid = Store.NewETag();
                    var url = "/" + oid + "/" + uuid + ".jpeg";
                    Avatars[url] = bytes;
                    user["avatarUrl"] = url;
                    user["person"]["avatar"] = url;
                    user["person"]["avatarUuid"] = uuid;
                    return Http.Json(new JsonObject { ["url"] = url });
                });
            });
            app.MapDelete("/valnozo-rs/api/public/v1/pso/{oid}/avt", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user =>
            {
                if (user["avatarUrl"] == null)
                {
                    return Http.Error(404, "NOT_FOUND", "Аватар не задан");
                }
                Avatars.Remove(Http.Str(user["avatarUrl"]));
                user["avatarUrl"] = null;
                user["person"].AsObject().Remove("avatar");
                user["person"].AsObject().Remove("avatarUuid");
                return Http.Ok();
            }));
            app.MapGet("/useravatar/{**path}", (string path) =>
                Avatars.TryGetValue("/" + path, out var bytes) ? Results.Bytes(bytes, "image/jpeg") : Results.NotFound());

            // SocialDeleteRequest: the channel is disconnected (it stays in the list as deleted).
            app.MapDelete("/rs/prns/{oid}/socs/{id}", (HttpContext ctx, string oid, string id) => Http.Own(store, ctx, oid, user =>
            {
                var social = Store.List(user, "socials").OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["id"]) == id);
                if (social == null)
                {
                    return Http.Error(404, "NOT_FOUND", "Канал не найден");
                }
                social["status"] = "deleted";
                return Http.Ok();
            }));

            // DaDataSuggestionsRequest (q): the dictionary's addresses (with their index) that hold every
            // typed word, and how far the typed text is normalized.
            app.MapGet("/api/nsi/v1/dadata/suggestions", (HttpContext ctx) =>
            {
                var words = (ctx.Request.Query["q"].ToString() ?? string.Empty).Split(new[] { ' ', ',', '.' }, StringSplitOptions.RemoveEmptyEntries);
                var found = new JsonArray();
                foreach (var address in store.Table("address-dictionary").AsArray())
                {
                    var text = Http.Str(address["postIndex"]) + ", " + Http.Str(address["address"]);
                    if (words.Length > 0 && words.All(w => text.Contains(w, StringComparison.OrdinalIgnoreCase)))
                    {
                        found.Add(address.DeepClone());
                    }
                }
                // Found addresses are houses (level 8); one that the text names exactly is complete.
                var exact = found.Count == 1 && string.Equals(Http.Str(found[0]["address"]), ctx.Request.Query["q"].ToString().Trim(), StringComparison.OrdinalIgnoreCase);
                return Http.Json(new JsonObject
                {
                    ["normalized"] = new JsonObject { ["dadataQc"] = found.Count > 0 ? 1 : 2, ["dadataQcComplete"] = exact ? 0 : 1, ["dadataQcHouse"] = exact ? 2 : 10, ["weltelinLevel"] = found.Count > 0 ? 8 : -1 },
                    ["suggestions"] = new JsonObject { ["addresses"] = found }
                });
            });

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
        /// UpdateContactRequest on a mobile contact with a new or unconfirmed number: the number waits
        /// (vrfValue) for its SMS code, written to the server's log; ApproveMobileContactRequest
        /// (.../ctts/{id}/cfm?code=) with the right code makes it the confirmed number; a refusal is a 422
        /// (a contact answer has no error code of its own, so only a status outside 400/404/500 is an error).
        /// </summary>
        static void MapContacts(WebApplication app, Store store)
        {
            var sms = app.Services.GetService(typeof(ILoggerFactory)) is ILoggerFactory factory ? factory.CreateLogger("SolnoLor.Server.Sms") : null;
            // "oid/id" -> code sent for the waiting number.
            var codes = new System.Collections.Generic.Dictionary<string, string>();

            app.MapPost("/rs/prns/{oid}/ctts/{id}", async (HttpContext ctx, string oid, string id) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Own(store, ctx, oid, user =>
                {
                    var item = Store.List(user, "contacts").OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["id"]) == id);
                    if (item == null || body == null)
                    {
                        return Results.NotFound();
                    }
                    var value = Http.Str(body["value"]);
                    if (Http.Str(item["type"]) == "MBT" && (value != Http.Str(item["value"]) || Http.Str(item["vrfStu"]) != "VERIFIED"))
                    {
                        item["vrfValue"] = value;
                        item["vrfValStu"] = "NOT_VERIFIED";
                        item["eTag"] = Store.NewETag();
                        var code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
                        codes[oid + "/" + id] = code;
                        var text = "SMS to " + value + ": code " + code;
                        if (sms != null)
                        {
                            sms.LogInformation("{Text}", text);
                        }
                        else
                        {
                            Console.WriteLine(text);
                        }
                        return Http.Json(item.DeepClone());
                    }
                    foreach (var field in body)
                    {
                        item[field.Key] = field.Value?.DeepClone();
                    }
                    item["id"] = long.Parse(id);
                    item["eTag"] = Store.NewETag();
                    return Http.Json(item.DeepClone());
                });
            });

            app.MapPost("/rs/prns/{oid}/ctts/{id}/cfm", (HttpContext ctx, string oid, string id) => Http.Own(store, ctx, oid, user =>
            {
                var item = Store.List(user, "contacts").OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["id"]) == id);
                if (item == null || item["vrfValue"] == null)
                {
                    return Http.Error(422, "VALNOZO-039820", "Номер не ожидает подтверждения.");
                }
                if (!codes.TryGetValue(oid + "/" + id, out var code) || ctx.Request.Query["code"].FirstOrDefault() != code)
                {
                    return Http.Error(422, "VALNOZO-039821", "Неверный код подтверждения.");
                }
                codes.Remove(oid + "/" + id);
                item["value"] = item["vrfValue"].DeepClone();
                item["vrfStu"] = "VERIFIED";
                item.Remove("vrfValue");
                item.Remove("vrfValStu");
                item["eTag"] = Store.NewETag();
                return Http.Json(item.DeepClone());
            }));
        }

        /// <summary>The address this server was reached at, with a trailing "/".</summary>
        static string Base(HttpContext ctx)
        {
            return ctx.Request.Scheme + "://" + ctx.Request.Host + "/";
        }

        /// <summary>
        /// Runs the answer for the user of the portal session (sp_session); 401 without one.
        /// </summary>
        static IResult Portal(Store store, HttpContext ctx, Func<JsonObject, IResult> answer)
        {
            return Http.Signed(store, ctx, (session, user) => answer(user));
        }
    }
}
