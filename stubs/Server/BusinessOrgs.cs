// Stand-in for the backend's organisation records (working replacement): an organisation's details with its contacts and addresses, its e-mail.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class BusinessOrgs
    {
        public static void Map(WebApplication app, Store store)
        {
            // GetOrgInfo (?embed=(contacts.elements,addresses.elements)): OrgDetails of an organisation the caller works for.
            app.MapGet("/rs/orgs/{org}", (HttpContext ctx, string org) => Member(store, ctx, org, (organisation, details) =>
            {
                var answer = (JsonObject)organisation.DeepClone();
                foreach (var field in new[] { "inn", "leg", "branchesCount", "staffCount", "created" })
                {
                    answer[field] = details[field]?.DeepClone();
                }
                if (ctx.Request.Query["embed"].ToString().Contains("contacts"))
                {
                    answer["contacts"] = Collection(Store.List(details, "contacts"));
                    answer["addresses"] = Collection(Store.List(details, "addresses"));
                }
                answer["eTag"] = details["eTag"]?.DeepClone() ?? "o" + org;
                return Http.Json(answer);
            }));

            // ChangeEmailRequest: the organisation's e-mail contact (type OEM) is replaced by the posted one;
            // an empty or malformed address is refused.
            app.MapPost("/rs/orgs/{org}/ctts", async (HttpContext ctx, string org) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Member(store, ctx, org, (organisation, details) =>
                {
                    var value = Http.Str(body?["value"]);
                    if (string.IsNullOrEmpty(value) || !System.Text.RegularExpressions.Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                    {
                        return Http.Error(400, "400", "Malformed e-mail address.");
                    }
                    var contacts = Store.List(details, "contacts");
                    var email = contacts.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["type"]) == "OEM");
                    if (email == null)
                    {
                        email = new JsonObject { ["id"] = contacts.Count + 1, ["type"] = "OEM" };
                        contacts.Add(email);
                    }
                    email["value"] = value;
                    email["vrfStu"] = "NOT_VERIFIED";
                    email["eTag"] = Store.NewETag();
                    organisation["email"] = value;
                    return Http.Json(email.DeepClone());
                });
            });
        }

        static JsonObject Collection(JsonArray list)
        {
            return new JsonObject { ["size"] = list.Count, ["totalSize"] = list.Count, ["elements"] = list.DeepClone() };
        }

        /// <summary>
        /// Runs the answer for an organisation of the bearer token's person: 401 without a token, 404 when
        /// the person does not work there.
        /// </summary>
        public static IResult Member(Store store, HttpContext ctx, string org, Func<JsonObject, JsonObject, IResult> answer)
        {
            lock (store.Lock)
            {
                var token = Http.Bearer(store, ctx);
                var user = token == null ? null : store.User(token.Oid);
                if (user == null)
                {
                    return Results.StatusCode(401);
                }
                var organisation = store.Org(org);
                var details = store.Table("business")["orgs"]?[org] as JsonObject;
                if (organisation == null || !Store.List(user, "orgs").Any(m => Http.Str(m["oid"]) == org))
                {
                    return Http.Error(404, "NOT_FOUND", "No such organisation");
                }
                if (details == null)
                {
                    details = new JsonObject();
                    store.Table("business")["orgs"][org] = details;
                }
                return answer(organisation, details);
            }
        }
    }
}
