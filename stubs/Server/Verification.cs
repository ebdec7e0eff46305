// Stand-in for the apps' backend (working replacement): the SNILS check, the verification of a person's data (sent data kept as a request with its checks) and the request's state, answered from the store.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    /// <summary>
    /// Verification of a person's data: a lite person (data/verification.json) sends name, passport
    /// and SNILS; the request waits on its passport and SNILS checks.
    /// </summary>
    public static class Verification
    {
        public static void Map(WebApplication app, Store store)
        {
            // People of data/verification.json beside those of users.json.
            lock (store.Lock)
            {
                foreach (var user in store.Table("verification")["users"].AsArray().OfType<JsonObject>())
                {
                    if (store.User(Http.Str(user["oid"])) == null)
                    {
                        store.Users.Add(user.DeepClone());
                    }
                }
            }

            // CheckSnilsRequest (?snils=): code 3 when the number is another person's, 0 otherwise.
            app.MapGet("/valnozo-rs/api/public/v1/srch/snils/state/", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var token = Http.Bearer(store, ctx);
                    if (token == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var snils = Digits(ctx.Request.Query["snils"].ToString());
                    if (snils.Length != 11)
                    {
                        return Http.Error(400, "VALNOZO-039400", "Неверный формат СНИЛС.");
                    }
                    var owner = store.Users.OfType<JsonObject>().FirstOrDefault(u => Http.Str(u["oid"]) != token.Oid && Digits(Http.Str(u["person"]?["snils"])) == snils);
                    return Http.Json(new JsonObject { ["code"] = owner != null ? "3" : "0" });
                }
            });

            // PersonalDataVerificationRequest (the person's data with the passport among its
            // documents): kept as the person's verification request, its passport and SNILS checks
            // waiting; answers the request id.
            app.MapPost("/rs/prns/{oid}/up", async (HttpContext ctx, string oid) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Own(store, ctx, oid, user =>
                {
                    var passport = (body?["documents"]?["elements"] as JsonArray)?.OfType<JsonObject>().FirstOrDefault(d => Http.Str(d["type"]) == "RF_PASSPORT");
                    if (passport == null || Digits(Http.Str(body["snils"])).Length != 11)
                    {
                        return Http.Json(new JsonObject { ["code"] = "VALNOZO-039401", ["message"] = "Нужны паспорт и СНИЛС." }, 400);
                    }
                    var requests = Store.List(user, "verifications");
                    var id = oid + "-" + (requests.Count + 1);
                    requests.Add(new JsonObject
                    {
                        ["requestId"] = id,
                        ["data"] = body.DeepClone(),
                        ["status"] = "InProgress",
                        ["flowDetails"] = new JsonArray
                        {
                            new JsonObject { ["name"] = "Passport", ["status"] = "InProgress" },
                            new JsonObject { ["name"] = "Snils", ["status"] = "InProgress" }
                        }
                    });
                    return Http.Json(new JsonObject { ["requestId"] = id });
                });
            });

            // PersonalDataVerificationCheckRequest: the state of the caller's verification request.
            app.MapGet("/rs/reqs/{id}", (HttpContext ctx, string id) =>
            {
                lock (store.Lock)
                {
                    var token = Http.Bearer(store, ctx);
                    var user = token == null ? null : store.User(token.Oid);
                    if (user == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var request = Store.List(user, "verifications").OfType<JsonObject>().FirstOrDefault(r => Http.Str(r["requestId"]) == id);
                    return request == null
                        ? Http.Error(404, "NOT_FOUND", "Заявка не найдена")
                        : Http.Json(new JsonObject { ["status"] = request["status"].DeepClone(), ["flowDetails"] = request["flowDetails"].DeepClone() });
                }
            });
        }

        static string Digits(string text)
        {
            return new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
        }
    }
}
