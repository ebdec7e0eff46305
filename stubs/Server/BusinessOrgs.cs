// Stand-in for the backend's organisation records (working replacement): an organisation's details with its contacts and addresses, its e-mail, employees with their powers of attorney, vehicles.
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

            MapEmployees(app, store);
            MapVehicles(app, store);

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

        static void MapEmployees(WebApplication app, Store store)
        {
            // EmployeeListRequest (pageIndex, pageSize, brhOid) / FilteredEmplListRequest (lastname, firstname,
            // middlename): the organisation's employees with their person (FullEmployeeAttributes), "LastPage" on the last page.
            Delegate employees = (HttpContext ctx, string org) => Member(store, ctx, org, (organisation, details) =>
            {
                var q = ctx.Request.Query;
                var found = Store.List(details, "employees").OfType<JsonObject>().ToList();
                foreach (var name in new[] { "lastname", "firstname", "middlename" })
                {
                    string value = q[name];
                    if (!string.IsNullOrEmpty(value))
                    {
                        var field = name == "lastname" ? "lastName" : name == "firstname" ? "firstName" : "middleName";
                        found = found.Where(x => (Http.Str(x["person"]?[field]) ?? "").StartsWith(value, StringComparison.OrdinalIgnoreCase)).ToList();
                    }
                }
                int.TryParse(q["pageSize"], out var size);
                int.TryParse(q["pageIndex"], out var page);
                size = size > 0 ? size : found.Count + 1;
                page = page > 0 ? page : 1;
                var elements = new JsonArray(found.Skip((page - 1) * size).Take(size).Select(x => x.DeepClone()).ToArray());
                var facts = new JsonArray();
                if (page * size >= found.Count)
                {
                    facts.Add("LastPage");
                }
                return Http.Json(new JsonObject { ["stateFacts"] = facts, ["size"] = elements.Count, ["totalSize"] = found.Count, ["elements"] = elements });
            });
            app.MapGet("/rs/orgs/{org}/emps", employees);
            app.MapGet("/valnozo-rs/api/public/v1/orgs/{org}/emps", employees);

            // UpdateEmployeeRequest / ChangeBlockingStatusRequest: the employee's position, corporate contact and
            // phone, and blocked state; DeleteEmployeeRequest: the employee leaves the organisation (404 for an unknown one).
            app.MapPost("/rs/orgs/{org}/emps/{oid}", async (HttpContext ctx, string org, string oid) =>
            {
                var body = await Http.Body(ctx) as JsonObject ?? new JsonObject();
                return Employee(store, ctx, org, oid, (employees, employee) =>
                {
                    foreach (var field in new[] { "position", "corporateContact", "corporatePhone", "blocked" })
                    {
                        if (body.ContainsKey(field))
                        {
                            employee[field] = body[field]?.DeepClone();
                        }
                    }
                    return Http.Json(employee.DeepClone());
                });
            });
            app.MapDelete("/rs/orgs/{org}/emps/{oid}", (HttpContext ctx, string org, string oid) => Employee(store, ctx, org, oid, (employees, employee) =>
            {
                employees.Remove(employee);
                return Http.Ok();
            }));

            // PowerOfAttorneyRequest (object_id = the employee): the powers of attorney the store holds for that person.
            app.MapGet("/valnozo-rs/api/public/v1/powerofattorney/find", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    if (Http.Bearer(store, ctx) == null)
                    {
                        return Results.StatusCode(401);
                    }
                    string id = ctx.Request.Query["object_id"];
                    var powers = store.Table("business")["orgs"].AsObject().Select(x => x.Value).OfType<JsonObject>()
                        .SelectMany(x => Store.List(x, "employees").OfType<JsonObject>()).Where(x => Http.Str(x["prnOid"]) == id)
                        .SelectMany(x => Store.List(x, "powers")).Select(x => x.DeepClone()).ToArray();
                    return Http.Json(new JsonObject { ["size"] = powers.Length, ["totalSize"] = powers.Length, ["elements"] = new JsonArray(powers) });
                }
            });

            // RevokePowerOfAttorneyRequest: the power of attorney with that id is revoked today (404 for an unknown one).
            app.MapDelete("/valnozo-rs/api/public/v1/powerofattorney/{id}", (HttpContext ctx, string id) =>
            {
                lock (store.Lock)
                {
                    if (Http.Bearer(store, ctx) == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var power = store.Table("business")["orgs"].AsObject().Select(x => x.Value).OfType<JsonObject>()
                        .SelectMany(x => Store.List(x, "employees").OfType<JsonObject>()).SelectMany(x => Store.List(x, "powers").OfType<JsonObject>())
                        .FirstOrDefault(x => Http.Str(x["id"]) == id);
                    if (power == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "No such power of attorney.");
                    }
                    power["revoked"] = DateTime.Today.ToString("dd.MM.yyyy");
                    return Http.Ok();
                }
            });

            // CreateEmployeeRequest: an invitation adds the person as an employee of the organisation; the
            // e-mail and both names are required.
            app.MapPost("/rs/orgs/{org}/invts", async (HttpContext ctx, string org) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Member(store, ctx, org, (organisation, details) =>
                {
                    var email = Http.Str(body?["email"]);
                    if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(Http.Str(body["lastName"])) || string.IsNullOrEmpty(Http.Str(body["firstName"])))
                    {
                        return Http.Error(400, "400", "E-mail, last and first name are required.");
                    }
                    var employees = Store.List(details, "employees");
                    var employee = new JsonObject
                    {
                        ["prnOid"] = employees.Select(x => (long?)x["prnOid"] ?? 0).DefaultIfEmpty(1000000100).Max() + 1,
                        ["orgOid"] = long.Parse(org),
                        ["chief"] = false,
                        ["corporateContact"] = email,
                        ["blocked"] = false,
                        ["powerOfAttorneyCount"] = 0,
                        ["person"] = new JsonObject
                        {
                            ["firstName"] = body["firstName"].DeepClone(),
                            ["lastName"] = body["lastName"].DeepClone(),
                            ["middleName"] = body["middleName"]?.DeepClone(),
                            ["snils"] = body["snils"]?.DeepClone()
                        }
                    };
                    employees.Add(employee);
                    return Http.Json(employee.DeepClone());
                });
            });
        }

        static void MapVehicles(WebApplication app, Store store)
        {
            // GetVehiclesRequest_Business (pageIndex, pageSize): the organisation's vehicles.
            app.MapGet("/rs/orgs/{org}/vhls", (HttpContext ctx, string org) => Member(store, ctx, org, (organisation, details) =>
            {
                var list = Store.List(details, "vehicles");
                int.TryParse(ctx.Request.Query["pageSize"], out var size);
                int.TryParse(ctx.Request.Query["pageIndex"], out var page);
                size = size > 0 ? size : list.Count + 1;
                page = page > 0 ? page : 1;
                var elements = new JsonArray(list.Skip((page - 1) * size).Take(size).Select(x => x.DeepClone()).ToArray());
                return Http.Json(new JsonObject { ["size"] = elements.Count, ["totalSize"] = list.Count, ["elements"] = elements });
            }));

            // CreateVehicleOrgRequest: a new vehicle with the next id.
            app.MapPost("/rs/orgs/{org}/vhls", async (HttpContext ctx, string org) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Member(store, ctx, org, (organisation, details) =>
                {
                    if (body == null)
                    {
                        return Http.Error(400, "400", "No vehicle.");
                    }
                    var list = Store.List(details, "vehicles");
                    var item = (JsonObject)body.DeepClone();
                    item["id"] = list.Select(x => (long?)x["id"] ?? 0).DefaultIfEmpty(0).Max() + 1;
                    item["eTag"] = Store.NewETag();
                    list.Add(item);
                    return Http.Json(item.DeepClone());
                });
            });

            // UpdateVehicleOrgRequest / DeleteVehicleOrgRequest: the vehicle with that id (404 for an unknown one).
            Func<HttpContext, string, string, JsonObject, IResult> update = (ctx, org, id, body) => Member(store, ctx, org, (organisation, details) =>
            {
                var list = Store.List(details, "vehicles");
                var item = list.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["id"]) == id);
                if (item == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such vehicle.");
                }
                if (body == null)
                {
                    list.Remove(item);
                    return Http.Ok();
                }
                foreach (var field in new[] { "name", "numberPlate", "regCertificate" })
                {
                    item[field] = body[field]?.DeepClone();
                }
                item["eTag"] = Store.NewETag();
                return Http.Json(item.DeepClone());
            });
            app.MapPost("/rs/orgs/{org}/vhls/{id}", async (HttpContext ctx, string org, string id) => update(ctx, org, id, await Http.Body(ctx) as JsonObject ?? new JsonObject()));
            app.MapPut("/rs/orgs/{org}/vhls/{id}", async (HttpContext ctx, string org, string id) => update(ctx, org, id, await Http.Body(ctx) as JsonObject ?? new JsonObject()));
            app.MapDelete("/rs/orgs/{org}/vhls/{id}", (HttpContext ctx, string org, string id) => update(ctx, org, id, null));
        }

        static IResult Employee(Store store, HttpContext ctx, string org, string oid, Func<JsonArray, JsonObject, IResult> answer)
        {
            return Member(store, ctx, org, (organisation, details) =>
            {
                var employees = Store.List(details, "employees");
                var employee = employees.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["prnOid"]) == oid);
                return employee == null ? Http.Error(404, "NOT_FOUND", "No such employee.") : answer(employees, employee);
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
