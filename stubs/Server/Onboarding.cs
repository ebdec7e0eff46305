// Stand-in for the apps' backend (working replacement): the sign-in service's recovery page, registration with an SMS code (an SMS gateway stand-in that writes the code to the log) and the phone check.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;

namespace SolnoLor.Server
{
    public static class Onboarding
    {
        /// <summary>A registration waiting for its SMS code.</summary>
        sealed class Pending
        {
            public string Oid;
            public string Phone;
            public string Code;
            public string Token;
        }

        public static void Map(WebApplication app, Store store)
        {
            var sms = app.Services.GetService(typeof(ILoggerFactory)) is ILoggerFactory factory ? factory.CreateLogger("SolnoLor.Server.Sms") : null;
            // requestId -> registration waiting for its code.
            var registrations = new Dictionary<string, Pending>();

            // People of data/onboarding.json beside those of users.json.
            lock (store.Lock)
            {
                foreach (var user in store.Table("onboarding")["users"].AsArray().OfType<JsonObject>())
                {
                    if (store.User(Http.Str(user["oid"])) == null)
                    {
                        store.Users.Add(user.DeepClone());
                    }
                }
            }

            // The recovery page that the web sign-in screen opens for "recover password"
            // ({BaseValnozo}recovery/). With ?login= (a login, phone or e-mail) the person's access is
            // restored: the sign-in service remembers that person in its cookie and shows the cabinet.
            app.MapGet("/recovery/", (HttpContext ctx) =>
            {
                string login = ctx.Request.Query["login"];
                string answer = null;
                if (!string.IsNullOrWhiteSpace(login))
                {
                    lock (store.Lock)
                    {
                        var user = FindUser(store, login);
                        if (user != null)
                        {
                            ctx.Response.Cookies.Append(SignIn.PersonCookie, Http.Str(user["oid"]), new CookieOptions { Path = "/", HttpOnly = true });
                            return Results.Redirect("/profile/user");
                        }
                        answer = "Учётная запись " + login + " не найдена.";
                    }
                }
                var html = "<html><head><title>Восстановление пароля</title></head><body>"
                    + "<h1>Восстановление пароля</h1>"
                    + "<p>Введите телефон, электронную почту или логин учётной записи.</p>"
                    + "<form method=\"get\" action=\"/recovery/\"><input name=\"login\"/><button type=\"submit\">Продолжить</button></form>"
                    + (answer == null ? string.Empty : "<p>" + WebUtility.HtmlEncode(answer) + "</p>")
                    + "</body></html>";
                return Results.Content(html, "text/html; charset=utf-8");
            });

            // The cabinet page of the person the sign-in service's cookie names.
            app.MapGet("/profile/user", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var user = store.User(ctx.Request.Cookies[SignIn.PersonCookie] ?? string.Empty);
                    var name = user == null ? "—" : Http.Str(user["person"]?["lastName"]) + " " + Http.Str(user["person"]?["firstName"]);
                    return Results.Content("<html><head><title>Личный кабинет</title></head><body><p>" + WebUtility.HtmlEncode(name) + "</p></body></html>", "text/html; charset=utf-8");
                }
            });

            MapSoleTrader(app, store);

            // CheckConfirmMobileRequest (phone in the address): result = a person has that phone confirmed.
            app.MapGet("/valnozo-rs/api/public/v1/ctt/check-cfm-mobile/{mobile}", (string mobile) =>
            {
                lock (store.Lock)
                {
                    return Http.Json(new JsonObject { ["result"] = ConfirmedPhoneOwner(store, mobile) != null });
                }
            });

            // RegistrationRequest {instanceId, firstName, middleName, lastName, contactType, contactValue}:
            // creates the person (lite profile, phone not yet confirmed) and sends a code to the phone.
            app.MapPost("/auth-provider/mobile/register", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                string first = Http.Str(body?["firstName"])?.Trim();
                string last = Http.Str(body?["lastName"])?.Trim();
                string middle = Http.Str(body?["middleName"])?.Trim();
                string type = Http.Str(body?["contactType"]);
                string phone = Http.Str(body?["contactValue"]);
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(last))
                {
                    return Http.Error(400, "VALNOZO-039801", "Укажите фамилию и имя.");
                }
                if (type != "mobile" || Digits(phone).Length != 11)
                {
                    return Http.Error(400, "VALNOZO-039802", "Неверный номер телефона.");
                }
                lock (store.Lock)
                {
                    if (ConfirmedPhoneOwner(store, phone) != null)
                    {
                        return Http.Error(400, "VALNOZO-039812", "Телефон уже используется.");
                    }
                    var oid = (store.NextId++ + 1000000000L).ToString();
                    var person = new JsonObject
                    {
                        ["firstName"] = first,
                        ["lastName"] = last,
                        ["trusted"] = false,
                        ["status"] = "REGISTERED",
                        ["levelProfile"] = "PS",
                        ["eTag"] = Store.NewETag()
                    };
                    if (!string.IsNullOrEmpty(middle))
                    {
                        person["middleName"] = middle;
                    }
                    store.Users.Add(new JsonObject
                    {
                        ["login"] = phone,
                        ["oid"] = oid,
                        ["person"] = person,
                        ["contacts"] = new JsonArray(new JsonObject { ["id"] = 1, ["type"] = "MBT", ["value"] = phone, ["vrfStu"] = "NOT_VERIFIED", ["eTag"] = Store.NewETag() }),
                        ["documents"] = new JsonArray(),
                        ["vehicles"] = new JsonArray(),
                        ["addresses"] = new JsonArray(),
                        ["orgs"] = new JsonArray()
                    });
                    var pending = new Pending { Oid = oid, Phone = phone, Token = Guid.NewGuid().ToString("N") };
                    var requestId = Guid.NewGuid().ToString("N");
                    registrations[requestId] = pending;
                    SendCode(sms, pending);
                    return Http.Json(new JsonObject { ["requestId"] = requestId, ["registrationToken"] = pending.Token });
                }
            });

            // RepeatCodeRequest {instanceId, requestId, registrationToken}: a new code for the registration.
            app.MapPost("/auth-provider/mobile/repeatCode", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                var pending = Find(store, registrations, body);
                if (pending == null)
                {
                    return Http.Error(400, "VALNOZO-039820", "Регистрация не найдена.");
                }
                SendCode(sms, pending);
                return Http.Ok();
            });

            // GetFatCodeRequest {instanceId, requestId, registrationToken, actCode}: the right code confirms
            // the phone and gives a fat code for the token call.
            app.MapPost("/auth-provider/mobile/getFatCode", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                var pending = Find(store, registrations, body);
                if (pending == null)
                {
                    return Http.Error(400, "VALNOZO-039820", "Регистрация не найдена.");
                }
                if (Http.Str(body?["actCode"]) != pending.Code)
                {
                    return Http.Error(400, "VALNOZO-039821", "Неверный код подтверждения.");
                }
                lock (store.Lock)
                {
                    var user = store.User(pending.Oid);
                    foreach (var contact in Store.List(user, "contacts").OfType<JsonObject>().Where(c => Http.Str(c["type"]) == "MBT"))
                    {
                        contact["vrfStu"] = "VERIFIED";
                    }
                    registrations.Remove(Http.Str(body?["requestId"]));
                    var code = Guid.NewGuid().ToString("N");
                    // No state yet: the app signs after this call and brings that state to the token call.
                    store.Codes[code] = new[] { pending.Oid, null };
                    return Http.Json(new JsonObject { ["fatCode"] = code });
                }
            });
        }

        /// <summary>
        /// The sole-trader addresses of the start-a-business tutorial: the person's organisations, their
        /// own sole trader, whether an OGRNIP is registered, and registering one from the register of
        /// sole traders in data/onboarding.json.
        /// </summary>
        static void MapSoleTrader(WebApplication app, Store store)
        {
            // CheckHasOrgsRequest: hasOrg = the person belongs to an organisation.
            app.MapGet("/valnozo-rs/api/public/v1/prns/{oid}/reqsfull/orgs", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user =>
                Http.Json(new JsonObject { ["hasOrg"] = Store.List(user, "orgs").Count > 0, ["reqs"] = new JsonArray(), ["mapReqs"] = new JsonObject() })));

            // CheckIpInOgripRequest: the sole trader the person heads, if any.
            app.MapGet("/valnozo-rs/api/public/v1/prns/{oid}", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user =>
            {
                var own = Store.List(user, "orgs").OfType<JsonObject>().Select(m => store.Org(Http.Str(m["oid"])))
                    .FirstOrDefault(o => o != null && Http.Str(o["type"]) == "BUSINESS");
                return Http.Json(own == null ? new JsonObject() : new JsonObject { ["ogrnip"] = own["ogrn"]?.DeepClone(), ["inn"] = own["inn"]?.DeepClone() });
            }));

            // CheckOgrnExistRequest (ogrn in the query): the organisation with that OGRN, 404 when none.
            app.MapGet("/valnozo-rs/api/public/v1/prns/{oid}/org/exists", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user =>
            {
                string ogrn = ctx.Request.Query["ogrn"];
                var org = store.Orgs.OfType<JsonObject>().FirstOrDefault(o => !string.IsNullOrEmpty(ogrn) && Http.Str(o["ogrn"]) == ogrn);
                return org == null
                    ? Http.Json(new JsonObject { ["code"] = "VALNOZO-039971" }, 404)
                    : Http.Json(new JsonObject { ["ogrn"] = org["ogrn"]?.DeepClone(), ["inn"] = org["inn"]?.DeepClone(), ["oid"] = org["oid"]?.DeepClone() });
            }));

            // RegistrationIpRequest {ogrn, inn}: the sole trader of the register with that OGRNIP and
            // INN becomes the person's organisation.
            app.MapPost("/valnozo-rs/api/public/v1/prns/{oid}/ie", async (HttpContext ctx, string oid) =>
            {
                var body = await Http.Body(ctx);
                string ogrn = Http.Str(body?["ogrn"])?.Trim();
                string inn = Http.Str(body?["inn"])?.Trim();
                return Http.Own(store, ctx, oid, user =>
                {
                    var trader = store.Table("onboarding")["soleTraders"].AsArray().OfType<JsonObject>().FirstOrDefault(t => Http.Str(t["ogrnip"]) == ogrn);
                    if (trader == null)
                    {
                        return Http.Json(new JsonObject { ["code"] = "VALNOZO-037101" }, 400);
                    }
                    if (Http.Str(trader["inn"]) != inn)
                    {
                        return Http.Json(new JsonObject { ["code"] = "VALNOZO-036201" }, 400);
                    }
                    if (store.Orgs.OfType<JsonObject>().Any(o => Http.Str(o["ogrn"]) == ogrn))
                    {
                        return Http.Json(new JsonObject { ["code"] = "VALNOZO-039972" }, 400);
                    }
                    var id = store.NextId++;
                    var org = new JsonObject
                    {
                        ["oid"] = (2000000000L + id).ToString(),
                        ["fullName"] = trader["fullName"]?.DeepClone(),
                        ["shortName"] = trader["shortName"]?.DeepClone(),
                        ["type"] = "BUSINESS",
                        ["ogrn"] = ogrn,
                        ["inn"] = inn,
                        ["chief"] = trader["chief"]?.DeepClone(),
                        ["active"] = true
                    };
                    store.Orgs.Add(org);
                    Store.List(user, "orgs").Add(new JsonObject { ["oid"] = org["oid"].DeepClone(), ["chief"] = true, ["position"] = "Individual entrepreneur", ["groups"] = new JsonArray("ORG_ADMIN") });
                    return Http.Json(new JsonObject { ["id"] = id, ["stateFacts"] = new JsonArray("Identifiable") });
                });
            });
        }

        static Pending Find(Store store, Dictionary<string, Pending> registrations, JsonNode body)
        {
            lock (store.Lock)
            {
                var id = Http.Str(body?["requestId"]);
                return id != null && registrations.TryGetValue(id, out var pending) && pending.Token == Http.Str(body?["registrationToken"]) ? pending : null;
            }
        }

        /// <summary>The SMS gateway stand-in: a new six-digit code, written to the server's log.</summary>
        static void SendCode(ILogger sms, Pending pending)
        {
            pending.Code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            var text = "SMS to " + pending.Phone + ": code " + pending.Code;
            if (sms != null)
            {
                sms.LogInformation("{Text}", text);
            }
            else
            {
                Console.WriteLine(text);
            }
        }

        static string Digits(string text)
        {
            return new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
        }

        /// <summary>The person whose confirmed mobile phone has the same ten national digits, or null.</summary>
        static JsonObject ConfirmedPhoneOwner(Store store, string phone)
        {
            var digits = Digits(phone);
            if (digits.Length < 10)
            {
                return null;
            }
            var national = digits.Substring(digits.Length - 10);
            return store.Users.OfType<JsonObject>().FirstOrDefault(u => Store.List(u, "contacts").OfType<JsonObject>().Any(c =>
                Http.Str(c["type"]) == "MBT" && Http.Str(c["vrfStu"]) == "VERIFIED" && Digits(Http.Str(c["value"])).EndsWith(national)));
        }

        static JsonObject FindUser(Store store, string login)
        {
            login = login.Trim();
            return store.Users.OfType<JsonObject>().FirstOrDefault(u => string.Equals(Http.Str(u["login"]), login, StringComparison.OrdinalIgnoreCase)
                || Store.List(u, "contacts").OfType<JsonObject>().Any(c => string.Equals(Http.Str(c["value"]), login, StringComparison.OrdinalIgnoreCase)))
                ?? ConfirmedPhoneOwner(store, login);
        }
    }
}
