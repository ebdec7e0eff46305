// Stand-in for the apps' backend (working replacement): the online services catalog, its categories and departments, answered from data/catalog.json.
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

            // GetFederalDepartmentsListRequest / GetRegionalDepartmentsListRequest (embed=FED or REG):
            // the departments under the asked keys.
            app.MapGet("/api/catalog/v2/departments", (HttpContext ctx) =>
            {
                var departments = store.Catalog["departments"].AsObject();
                var answer = new JsonObject();
                foreach (var key in ctx.Request.Query["embed"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    if (departments[key] != null)
                    {
                        answer[key] = departments[key].DeepClone();
                    }
                }
                return Http.Json(answer);
            });
        }

        static bool InRegion(JsonObject passport, string region)
        {
            var own = Http.Str(passport["region"]) ?? Federal;
            return own == Federal || own == region;
        }
    }
}
