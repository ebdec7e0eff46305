// Stand-in for the apps' backend (working replacement): the online services catalog, its categories, departments and service cards, answered from data/catalog.json.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace SolnoLor.Server
{
    public static class Catalog
    {
        /// <summary>The region code of the federal (whole country) passports.</summary>
        const string Federal = "00000000000";

        public static void Map(WebApplication app, Store store)
        {
            // GetOnlineServicesRequest (userSelectedRegion, catalogCodes "main,catalog", updated):
            // OnlineCatalogServicesResponse, one category per asked code with the passports of the
            // region and the federal ones.
            app.MapGet("/api/catalog/v2/mobile/catalog", (HttpContext ctx) =>
            {
                var region = ctx.Request.Query["userSelectedRegion"].FirstOrDefault() ?? Federal;
                var passports = store.Catalog["passports"].AsArray().OfType<JsonObject>().Where(p => InRegion(p, region)).ToList();
                var codes = ctx.Request.Query["catalogCodes"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
                if (codes.Count == 0)
                {
                    codes = passports.SelectMany(p => p["catalogs"].AsArray().Select(Http.Str)).Distinct().ToList();
                }
                var categories = new JsonArray();
                foreach (var code in codes)
                {
                    var list = new JsonArray();
                    foreach (var passport in passports.Where(p => p["catalogs"].AsArray().Any(c => Http.Str(c) == code)))
                    {
                        var copy = passport.DeepClone().AsObject();
                        copy.Remove("catalogs");
                        list.Add(copy);
                    }
                    categories.Add(new JsonObject { ["name"] = code, ["passports"] = list });
                }
                return Http.Json(new JsonObject { ["category"] = categories, ["updated"] = store.Catalog["updated"].DeepClone() });
            });

            // GetCatalogCategoriesRequest (region): List<CatalogCategory>; with a region, only the
            // passports the catalog offers there.
            app.MapGet("/api/catalog/v2/categories", (HttpContext ctx) =>
            {
                string region = ctx.Request.Query["region"];
                var offered = store.Catalog["passports"].AsArray().OfType<JsonObject>().Where(p => region == null || InRegion(p, region)).Select(p => Http.Str(p["epguId"])).ToList();
                var categories = store.Catalog["categories"].DeepClone().AsArray();
                foreach (var category in categories.OfType<JsonObject>())
                {
                    var passports = Store.List(category, "passports");
                    foreach (var passport in passports.Where(p => !offered.Contains(Http.Str(p["epguId"]))).ToList())
                    {
                        passports.Remove(passport);
                    }
                }
                return Http.Json(categories);
            });

            // GetFederalDepartmentsListRequest / GetRegionalDepartmentsListRequest (embed=FED or REG,
            // region): the departments under the asked keys.
            app.MapGet("/api/catalog/v2/departments", (HttpContext ctx) =>
            {
                var departments = store.Catalog["departments"].AsObject();
                var answer = new JsonObject();
                string region = ctx.Request.Query["region"];
                foreach (var key in ctx.Request.Query["embed"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    // REG with a region: that region's departments by administrative level.
                    if (key == "REG" && region != null)
                    {
                        answer[key] = store.Catalog["regional"]?[region]?.DeepClone() ?? new JsonObject();
                    }
                    else if (departments[key] != null)
                    {
                        answer[key] = departments[key].DeepClone();
                    }
                }
                return Http.Json(answer);
            });

            // GetCatalogCategoryDetailsRequest (region): one category with its passports, those
            // the catalog offers in the region.
            app.MapGet("/api/catalog/v2/categories/{code}", (HttpContext ctx, string code) =>
            {
                string region = ctx.Request.Query["region"];
                var category = store.Catalog["categories"].AsArray().OfType<JsonObject>().FirstOrDefault(c => Http.Str(c["code"]) == code);
                if (category == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such category");
                }
                var offered = store.Catalog["passports"].AsArray().OfType<JsonObject>().Where(p => region == null || InRegion(p, region)).Select(p => Http.Str(p["epguId"])).ToList();
                var answer = category.DeepClone().AsObject();
                var passports = Store.List(answer, "passports");
                foreach (var passport in passports.Where(p => !offered.Contains(Http.Str(p["epguId"]))).ToList())
                {
                    passports.Remove(passport);
                }
                return Http.Json(answer);
            });

            // GetRegionalCategoryServices (region): the category's passports that belong to the
            // region itself (not the federal ones).
            app.MapGet("/api/catalog/v2/passports/region/categories/{code}", (HttpContext ctx, string code) =>
            {
                string region = ctx.Request.Query["region"];
                var category = store.Catalog["categories"].AsArray().OfType<JsonObject>().FirstOrDefault(c => Http.Str(c["code"]) == code);
                var own = store.Catalog["passports"].AsArray().OfType<JsonObject>()
                    .Where(p => region != null && Http.Str(p["region"]) == region).Select(p => Http.Str(p["epguId"])).ToList();
                var list = new JsonArray();
                foreach (var passport in category == null ? Enumerable.Empty<JsonObject>() : Store.List(category, "passports").OfType<JsonObject>().Where(p => own.Contains(Http.Str(p["epguId"]))))
                {
                    list.Add(passport.DeepClone());
                }
                return Http.Json(list);
            });

            // GetDepartamentsDetailsRequest (region): a department's details and contacts with the
            // passports it provides (in the region and federal ones).
            app.MapGet("/api/catalog/v2/departments/{id}", (HttpContext ctx, string id) =>
            {
                string region = ctx.Request.Query["region"];
                var department = store.Catalog["departments"].AsObject().Select(d => d.Value).OfType<JsonArray>().SelectMany(l => Tree(l))
                    .FirstOrDefault(d => Http.Str(d["id"]) == id) ?? Regional(store, id);
                if (department == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such department");
                }
                var answer = department.DeepClone().AsObject();
                answer["shortTitle"] = department["title"].DeepClone();
                answer["type"] = "FED";
                var passports = new JsonArray();
                foreach (var passport in store.Catalog["passports"].AsArray().OfType<JsonObject>()
                    .Where(p => Http.Str(p["departmentId"]) == id && (region == null || InRegion(p, region))))
                {
                    passports.Add(new JsonObject
                    {
                        ["id"] = passport["frguId"].DeepClone(),
                        ["epguId"] = passport["epguId"].DeepClone(),
                        ["title"] = passport["title"].DeepClone(),
                        ["shortTitle"] = passport["title"].DeepClone(),
                        ["descr"] = passport["description"].DeepClone()
                    });
                }
                answer["passports"] = passports;
                answer["contacts"] = new JsonArray();
                answer["offices"] ??= new JsonArray();
                return Http.Json(answer);
            });

            // GetCatalogPassportRequest: the passport's services (CatalogPassportResponse).
            app.MapGet("/api/catalog/v2/passports/{epguId}", (string epguId) =>
            {
                var passport = Passport(store, epguId);
                if (passport == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such passport");
                }
                var services = new JsonArray();
                foreach (var service in passport["service"].AsArray().OfType<JsonObject>())
                {
                    services.Add(new JsonObject
                    {
                        ["id"] = Http.Str(passport["frguId"]) + Http.Str(service["epguId"]),
                        ["epguId"] = service["epguId"].DeepClone(),
                        ["title"] = service["title"].DeepClone(),
                        ["online"] = true
                    });
                }
                return Http.Json(new JsonObject { ["passport"] = new JsonObject { ["epguId"] = epguId, ["passportType"] = "STANDARD", ["services"] = services } });
            });

            // CatalogServiceOnlineNewGetRequest (epgu_id "PASSPORT_SERVICE"): the service's card
            // (CatalogServiceDetails) made from its passport: title, description, term, recipients
            // and the department that provides it, with its contacts, and the documents it takes and
            // gives; the service's own attributes (e.g. SMS_CANCEL_CONFIRM) follow the recipients.
            app.MapGet("/api/catalog/v3/services/{id}", (string id) =>
            {
                var (passport, service) = Service(store, id.Split('_'));
                if (service == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such service");
                }
                var term = passport["meta"]?.AsArray().OfType<JsonObject>().SelectMany(m => Store.List(m, "attribute").OfType<JsonObject>()).FirstOrDefault(a => Http.Str(a["key"]) == "term");
                var recipients = service["serviceRecipients"]?.AsArray().Select(Http.Str).ToList() ?? new System.Collections.Generic.List<string>();
                return Http.Json(new JsonObject
                {
                    ["passport"] = new JsonObject { ["shortTitle"] = service["title"].DeepClone(), ["currentServiceTargetExtId"] = service["formMnemonic"]?.DeepClone() },
                    ["description"] = new JsonObject
                    {
                        ["procedureTitle"] = passport["title"].DeepClone(),
                        ["online"] = true,
                        ["recipients"] = new JsonArray(recipients.Select(r => (JsonNode)r).ToArray()),
                        ["results"] = passport["description"].DeepClone(),
                        ["timeTerm"] = term == null ? null : new JsonObject { ["terms"] = term["value"].DeepClone() }
                    },
                    ["ordering"] = new JsonObject { ["description"] = "Подайте заявление на портале или в приложении." },
                    ["stateOrgs"] = new JsonArray(new JsonObject { ["id"] = passport["departmentId"].DeepClone(), ["title"] = passport["departmentTitle"].DeepClone() }),
                    ["places"] = new JsonArray(Places(store, Http.Str(passport["departmentId"]))),
                    ["docs"] = passport["docs"]?.DeepClone(),
                    ["additionalAttributes"] = new JsonArray(new JsonNode[] { new JsonObject { ["name"] = "SERVICE_RECIPIENT", ["value"] = string.Join(",", recipients) } }
                        .Concat((service["additionalAttributes"] as JsonArray ?? new JsonArray()).Select(a => a.DeepClone())).ToArray())
                });
            });

            // GetLifeSituationsServicesRequest (region): the life situations by category
            // (List<SituationsCategory>).
            app.MapGet("/api/catalog/v2/situations/category", () => Http.Json(store.Catalog["situations"].DeepClone()));

            // A life situation's page (the situation screens load mobile/PATH of the situation's url).
            app.MapGet("/mobile/situation/{name}", (string name) =>
            {
                var situation = Situation(store, "situation/" + name);
                var html = situation == null
                    ? "<html><head><title>Not found</title></head><body><p>No such life situation.</p></body></html>"
                    : "<html><head><title>" + System.Net.WebUtility.HtmlEncode(Http.Str(situation["title"])) + "</title></head><body><h1>"
                        + System.Net.WebUtility.HtmlEncode(Http.Str(situation["title"])) + "</h1><p>" + System.Net.WebUtility.HtmlEncode(Http.Str(situation["description"])) + "</p></body></html>";
                return Results.Content(html, "text/html; charset=utf-8", null, situation == null ? 404 : 200);
            });

            // GetOfficesRequest (PASSPORT_SERVICE, region): the offices where the service is given
            // (GetOfficesResponse), the places of the department that provides it.
            app.MapGet("/api/catalog/v2/services/{id}/offices", (string id) =>
            {
                var (passport, service) = Service(store, id.Split('_'));
                if (service == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such service");
                }
                return Http.Json(new JsonObject { ["places"] = new JsonArray(Places(store, Http.Str(passport["departmentId"]))) });
            });

            // CheckServiceOnlinePostRequest (passport_id "PASSPORT/SERVICE"): CheckServiceDetails,
            // with an error when the catalog has no such service to apply for.
            app.MapPost("/api/catalog/v3/services/{**id}", (string id) =>
            {
                var ids = Uri.UnescapeDataString(id ?? "").Split('/');
                if (ids.Length != 3 || ids[2] != "online")
                {
                    return Results.NotFound();
                }
                return Http.Json(Service(store, ids.Take(2).ToArray()).service == null
                    ? new JsonObject { ["error"] = "Услуга не найдена в каталоге" }
                    : new JsonObject());
            });
        }

        /// <summary>The offices of the department that provides a service (its contacts as one place).</summary>
        static JsonNode[] Places(Store store, string departmentId)
        {
            var department = Tree(store.Catalog["departments"]["FED"].AsArray()).FirstOrDefault(d => Http.Str(d["id"]) == departmentId);
            if (department == null)
            {
                return new JsonNode[0];
            }
            return new JsonNode[]
            {
                new JsonObject
                {
                    ["title"] = department["title"].DeepClone(),
                    ["schedule"] = "Mon-Fri 9:00-18:00",
                    ["contacts"] = new JsonObject { ["phone"] = department["callCenterPhone"]?.DeepClone(), ["email"] = department["email"]?.DeepClone(), ["web"] = department["webSiteUrl"]?.DeepClone() }
                }
            };
        }

        /// <summary>A region's department by its code (as the regional departments page opens it),
        /// made from its structure info.</summary>
        static JsonObject Regional(Store store, string code)
        {
            var info = store.Catalog["regional"]?.AsObject().Select(r => r.Value).OfType<JsonObject>()
                .SelectMany(r => r.Select(l => l.Value).OfType<JsonObject>()).SelectMany(l => Store.List(l, "children").OfType<JsonObject>())
                .Select(d => d["ssInfo"]).OfType<JsonObject>().FirstOrDefault(i => Http.Str(i["ssCode"]) == code);
            return info == null ? null : new JsonObject { ["id"] = code, ["title"] = info["title"].DeepClone(), ["children"] = new JsonArray() };
        }

        /// <summary>The departments of the list and all their children.</summary>
        static System.Collections.Generic.IEnumerable<JsonObject> Tree(JsonArray list)
        {
            foreach (var department in list.OfType<JsonObject>())
            {
                yield return department;
                foreach (var child in Tree(Store.List(department, "children")))
                {
                    yield return child;
                }
            }
        }

        static JsonObject Situation(Store store, string path)
        {
            return store.Catalog["situations"].AsArray().OfType<JsonObject>().SelectMany(c => Store.List(c, "pages").OfType<JsonObject>())
                .FirstOrDefault(p => Http.Str(p["url"]) == path);
        }

        static JsonObject Passport(Store store, string epguId)
        {
            return store.Catalog["passports"].AsArray().OfType<JsonObject>().FirstOrDefault(p => Http.Str(p["epguId"]) == epguId);
        }

        static (JsonObject passport, JsonObject service) Service(Store store, string[] ids)
        {
            var passport = ids.Length == 2 ? Passport(store, ids[0]) : null;
            var service = passport?["service"].AsArray().OfType<JsonObject>().FirstOrDefault(s => Http.Str(s["epguId"]) == ids[1]);
            return (passport, service);
        }

        static bool InRegion(JsonObject passport, string region)
        {
            var own = Http.Str(passport["region"]) ?? Federal;
            return own == Federal || own == region;
        }
    }
}
