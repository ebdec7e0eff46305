// Stand-in for the apps' backend (working replacement): banners and notices, FAQ, personal data, organisations, region, push devices and the feed, answered from the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace SolnoLor.Server
{
    public static class Portal
    {
        /// <summary>Person sub-collections by their address part (rs/prns/{oid}/ctts …) and their field in users.json.</summary>
        static readonly Dictionary<string, string> Collections = new Dictionary<string, string>
        {
            ["ctts"] = "contacts", ["docs"] = "documents", ["vhls"] = "vehicles", ["addrs"] = "addresses", ["kids"] = "kids"
        };

        public static void Map(WebApplication app, Store store)
        {
            MapBanners(app, store);
            MapFaq(app, store);
            MapPerson(app, store);
            MapOrganisations(app, store);
            MapRegion(app, store);
            MapPushAndFeed(app, store);
        }

        static void MapBanners(WebApplication app, Store store)
        {
            // DisclaimersGetRequest(V2) {mnemonics:[{mnemonic, entities}], userAgent, appVersion}: the
            // notices of those mnemonics (SMU_NA login, SMU_COMMON(.V2) blocking, SMU_FOS main,
            // SMU_SERVICE/SMU_DEPARTMENT with the entity id).
            app.MapPost("/api/cms/v1/disclaimers/mobile", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                lock (store.Lock)
                {
                    var result = new JsonArray();
                    foreach (var mnemonic in body?["mnemonics"] as JsonArray ?? new JsonArray())
                    {
                        var name = Http.Str(mnemonic?["mnemonic"]);
                        var entity = Http.Str((mnemonic?["entities"] as JsonArray)?.FirstOrDefault());
                        foreach (var banner in store.Disclaimers.OfType<JsonObject>())
                        {
                            if (Http.Str(banner["mnemonic"]) == name && (entity == null || Http.Str(banner["entity"]) == entity))
                            {
                                result.Add(banner.DeepClone());
                            }
                        }
                    }
                    return Http.Json(result);
                }
            });

            // SubscribeDisclaimerRequest {id, view}: 409 when already subscribed.
            app.MapPost("/api/notification/v1/subscribe/mobile/disclaimer", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                lock (store.Lock)
                {
                    var user = Http.SessionUser(store, ctx);
                    var id = Http.Str(body?["id"]);
                    if (user == null)
                    {
                        return Results.StatusCode(401);
                    }
                    if (id == null || store.Disclaimers.All(b => Http.Str(b["id"]) != id))
                    {
                        return Results.NotFound();
                    }
                    var subscriptions = Store.List(user, "subscriptions");
                    if (subscriptions.Any(s => Http.Str(s) == id))
                    {
                        return Results.StatusCode(409);
                    }
                    subscriptions.Add(id);
                    return Http.Ok();
                }
            });

            // CheckDisclaimerSubscriptionRequest (banner_id in the query): 409 = subscribed.
            app.MapGet("/api/notification/v1/subscribe/mobile/disclaimer/{id}", (HttpContext ctx, string id) =>
            {
                lock (store.Lock)
                {
                    var user = Http.SessionUser(store, ctx);
                    id = ctx.Request.Query["banner_id"].FirstOrDefault() ?? id;
                    var subscribed = user != null && Store.List(user, "subscriptions").Any(s => Http.Str(s) == id);
                    return subscribed ? Results.StatusCode(409) : Http.Ok();
                }
            });

            // TargetingBannersGetRequest: "groups" (body or query, comma list), header userSelectedRegion;
            // answers [{group, banners:[banner JSON as a string]}] without the banners the user closed.
            app.MapGet("/api/quadrupel/v1/mobile/banners", async (HttpContext ctx) =>
            {
                string groups = ctx.Request.Query["groups"];
                if (groups == null)
                {
                    var body = await Http.Body(ctx);
                    groups = (body is JsonObject fields ? Http.Str(fields["groups"]) : Http.Str(body)) ?? string.Empty;
                }
                string region = ctx.Request.Headers["userSelectedRegion"];
                lock (store.Lock)
                {
                    var user = Http.SessionUser(store, ctx);
                    var closed = user == null ? new JsonArray() : Store.List(user, "closedBanners");
                    var result = new JsonArray();
                    foreach (var group in groups.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                    {
                        var banners = new JsonArray();
                        foreach (var banner in store.Targeting.OfType<JsonObject>().Where(b => Http.Str(b["group"]) == group))
                        {
                            var inRegion = !(banner["regions"] is JsonArray regions) || regions.Any(r => Http.Str(r) == region);
                            if (inRegion && closed.All(c => Http.Str(c) != Http.Str(banner["mnemonic"])))
                            {
                                banners.Add(banner.ToJsonString());
                            }
                        }
                        if (banners.Count > 0)
                        {
                            result.Add(new JsonObject { ["group"] = group, ["banners"] = banners });
                        }
                    }
                    return Http.Json(result);
                }
            });

            // CloseTargetingBannerRequest: the user does not get that banner again.
            app.MapDelete("/api/quadrupel/v1/mobile/banners/{mnemonic}", (HttpContext ctx, string mnemonic) =>
            {
                lock (store.Lock)
                {
                    var user = Http.SessionUser(store, ctx);
                    if (user == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var closed = Store.List(user, "closedBanners");
                    if (closed.All(c => Http.Str(c) != mnemonic))
                    {
                        closed.Add(mnemonic);
                    }
                    return Http.Ok();
                }
            });
        }

        static void MapFaq(WebApplication app, Store store)
        {
            // GetFaqsCategoryRequest (category in the query; the address keeps "{category}"): FaqCategoryResponse.
            app.MapGet("/api/cms/v1/faq/categories/{category}", (HttpContext ctx, string category) =>
            {
                var id = ctx.Request.Query["category"].FirstOrDefault() ?? category;
                var found = store.Faq.OfType<JsonObject>().FirstOrDefault(c => Http.Str(c["id"]) == id);
                return found == null ? Results.NotFound() : Http.Json(new JsonObject { ["content"] = found.DeepClone() });
            });

            // GetFaqsMainRequest: FaqChildsResponse, every category.
            app.MapGet("/api/cms/v1/faq/main", () => Http.Json(new JsonObject { ["content"] = store.Faq.DeepClone() }));
        }

        static void MapPerson(WebApplication app, Store store)
        {
            // PersonalDataRequest / PersonalDataSetRequest.
            app.MapGet("/rs/prns/{oid}", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user => Http.Json(user["person"].DeepClone())));
            app.MapPost("/rs/prns/{oid}", async (HttpContext ctx, string oid) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Own(store, ctx, oid, user =>
                {
                    var person = user["person"].AsObject();
                    Merge(person, body);
                    return Http.Json(person.DeepClone());
                });
            });

            // GetAvatarRequests (RequestUrls.Profile.AvatarCircle, pso/{oid}/avt/circle): 404 without an avatar.
            app.MapGet("/valnozo-rs/api/public/v1/pso/{oid}/avt/{kind}", (HttpContext ctx, string oid, string kind) =>
                Http.Own(store, ctx, oid, user => user["avatarUrl"] == null ? Results.NotFound() : Http.Json(new JsonObject { ["url"] = user["avatarUrl"].DeepClone() })));

            // ContactsDataRequest, DocumentsRequest, GetVehiclesRequest (and addresses): the list,
            // create (POST on the list), update (POST on an item), delete.
            app.MapGet("/rs/prns/{oid}/{part}", (HttpContext ctx, string oid, string part) => Http.Own(store, ctx, oid, user =>
            {
                if (!Collections.TryGetValue(part, out var name))
                {
                    return Results.NotFound();
                }
                var list = Store.List(user, name);
                // The list's eTag (the parent eTag of its items) follows its content.
                var eTag = "l" + (list.ToJsonString().GetHashCode() & 0x7fffffff);
                return Http.Json(new JsonObject { ["size"] = list.Count, ["totalSize"] = list.Count, ["eTag"] = eTag, ["elements"] = list.DeepClone() });
            }));
            app.MapPost("/rs/prns/{oid}/{part}", async (HttpContext ctx, string oid, string part) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Own(store, ctx, oid, user =>
                {
                    if (!Collections.TryGetValue(part, out var name) || body == null)
                    {
                        return Results.NotFound();
                    }
                    var list = Store.List(user, name);
                    // A body naming an item of the list updates it (CreateOrUpdateAddressRequest posts both to the list).
                    var id = Http.Str(body["id"]);
                    var existing = id == null || id == "0" ? null : list.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["id"]) == id);
                    if (existing != null)
                    {
                        Merge(existing, body);
                        return Http.Json(existing.DeepClone());
                    }
                    var item = new JsonObject();
                    Merge(item, body);
                    item["id"] = list.Select(x => long.TryParse(Http.Str(x["id"]), out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
                    list.Add(item);
                    return Http.Json(item.DeepClone());
                });
            });
            app.MapPost("/rs/prns/{oid}/{part}/{id}", async (HttpContext ctx, string oid, string part, string id) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Item(store, ctx, oid, part, id, (list, item) =>
                {
                    var key = item["id"].DeepClone();
                    Merge(item, body);
                    item["id"] = key;
                    return Http.Json(item.DeepClone());
                });
            });
            app.MapDelete("/rs/prns/{oid}/{part}/{id}", (HttpContext ctx, string oid, string part, string id) =>
                Item(store, ctx, oid, part, id, (list, item) =>
                {
                    list.Remove(item);
                    return Http.Ok();
                }));
        }

        static void MapOrganisations(WebApplication app, Store store)
        {
            // GetUserOrgranizationsList: the person's organisations (UserOrgsListResponse).
            app.MapGet("/rs/prns/{oid}/roles", (HttpContext ctx, string oid) => Http.Own(store, ctx, oid, user =>
            {
                var elements = new JsonArray();
                foreach (var member in Store.List(user, "orgs"))
                {
                    var organisation = store.Org(Http.Str(member["oid"]));
                    if (organisation != null)
                    {
                        elements.Add(organisation.DeepClone());
                    }
                }
                return Http.Json(new JsonObject { ["size"] = elements.Count, ["totalSize"] = elements.Count, ["elements"] = elements });
            }));

            // GetEmployeeGroupsList: the employee's groups (EmployeeGroups).
            app.MapGet("/rs/orgs/{org}/emps/{oid}/grps", (HttpContext ctx, string org, string oid) => Http.Member(store, ctx, org, oid, (user, member) =>
            {
                var groups = Store.List(member, "groups");
                return Http.Json(new JsonObject { ["size"] = groups.Count, ["elements"] = groups.DeepClone() });
            }));

            // GetOrgUserInfo (?embed=(person)) / GetEmployeeAttributes: FullEmployeeAttributes, with the corporate
            // contact of the organisation's employee record (data/business.json).
            app.MapGet("/rs/orgs/{org}/emps/{oid}", (HttpContext ctx, string org, string oid) => Http.Member(store, ctx, org, oid, (user, member) =>
            {
                var person = user["person"];
                var employee = (store.Table("business")["orgs"]?[org]?["employees"] as JsonArray)?.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["prnOid"]) == oid);
                var answer = new JsonObject
                {
                    ["prnOid"] = long.Parse(oid),
                    ["orgOid"] = long.Parse(org),
                    ["chief"] = member["chief"]?.DeepClone() ?? false,
                    ["position"] = member["position"]?.DeepClone(),
                    ["corporateContact"] = employee?["corporateContact"]?.DeepClone(),
                    ["blocked"] = false
                };
                if (ctx.Request.Query["embed"].ToString().Contains("person"))
                {
                    answer["person"] = new JsonObject
                    {
                        ["firstName"] = person["firstName"]?.DeepClone(),
                        ["lastName"] = person["lastName"]?.DeepClone(),
                        ["middleName"] = person["middleName"]?.DeepClone()
                    };
                }
                return Http.Json(answer);
            }));
        }

        static void MapRegion(WebApplication app, Store store)
        {
            // GetUserRegionRequest / SaveUserRegionRequest (form userSelectedRegion).
            app.MapGet("/api/lk/v1/users/region", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var user = Http.SessionUser(store, ctx);
                    return user == null ? Results.StatusCode(401) : Http.Json(new JsonObject { ["region"] = user["region"]?.DeepClone() });
                }
            });
            app.MapPost("/api/lk/v1/users/region", async (HttpContext ctx) =>
            {
                string code = ctx.Request.HasFormContentType ? (await ctx.Request.ReadFormAsync())["userSelectedRegion"].FirstOrDefault() : null;
                lock (store.Lock)
                {
                    var user = Http.SessionUser(store, ctx);
                    if (user == null)
                    {
                        return Results.StatusCode(401);
                    }
                    if (Region(store, code) == null)
                    {
                        return Results.BadRequest();
                    }
                    user["region"] = code;
                    return Http.Ok();
                }
            });

            // DetectRegionRequest: by userSelectedRegion (form), else nearest to latitude/longitude,
            // else the user's saved region, else the first region (DetectRegionResult).
            app.MapGet("/api/nsi/v1/epgu/detectRegion", async (HttpContext ctx) =>
            {
                string code = ctx.Request.HasFormContentType ? (await ctx.Request.ReadFormAsync())["userSelectedRegion"].FirstOrDefault() : null;
                code = code ?? ctx.Request.Query["userSelectedRegion"].FirstOrDefault();
                lock (store.Lock)
                {
                    JsonObject region;
                    string by;
                    if (code != null)
                    {
                        region = Region(store, code);
                        by = "USER";
                    }
                    else if (double.TryParse(ctx.Request.Query["latitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                        && double.TryParse(ctx.Request.Query["longitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                    {
                        region = store.Regions.OfType<JsonObject>()
                            .OrderBy(r => Math.Pow((double)r["lat"] - lat, 2) + Math.Pow((double)r["lng"] - lng, 2)).FirstOrDefault();
                        by = "GEO";
                    }
                    else
                    {
                        region = Region(store, Http.Str(Http.SessionUser(store, ctx)?["region"])) ?? store.Regions.OfType<JsonObject>().FirstOrDefault();
                        by = "IP";
                    }
                    if (region == null)
                    {
                        return Results.NotFound();
                    }
                    var answer = region.DeepClone().AsObject();
                    answer["detectedBy"] = by;
                    return Http.Json(answer);
                }
            });
        }

        static void MapPushAndFeed(WebApplication app, Store store)
        {
            // RegisterDeviceRequest (PushRegistrationDeviceData): keeps the device, answers its mobileId.
            app.MapPost("/api/lk/v1/mobile/reg", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                lock (store.Lock)
                {
                    var session = Http.Session(store, ctx);
                    if (session == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var device = new JsonObject();
                    Merge(device, body);
                    device["mobileId"] = ++store.NextId;
                    device["orgOid"] = session.OrgOid;
                    device["active"] = false;
                    device["activePush"] = false;
                    Store.List(store.User(session.Oid), "devices").Add(device);
                    Console.WriteLine("push device " + device["mobileId"] + " of user " + session.Oid + ": token " + Http.Str(device["token"]));
                    return Http.Json(new JsonObject { ["mobileId"] = device["mobileId"].DeepClone() });
                }
            });

            // ConfigureDeviceRequest {mobileDeviceConfig:[{id, active, activePush}]}: 404 for a device the user has not registered.
            app.MapPost("/api/lk/v1/mobile/conf", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                lock (store.Lock)
                {
                    var user = Http.SessionUser(store, ctx);
                    if (user == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var found = false;
                    foreach (var config in body?["mobileDeviceConfig"] as JsonArray ?? new JsonArray())
                    {
                        var device = Store.List(user, "devices").FirstOrDefault(d => Http.Str(d["mobileId"]) == Http.Str(config?["id"]));
                        if (device != null)
                        {
                            device["active"] = config["active"]?.DeepClone();
                            device["activePush"] = config["activePush"]?.DeepClone();
                            found = true;
                        }
                    }
                    return found ? Http.Ok() : Results.NotFound();
                }
            });

            // GetFeedListRequest: the user's feed, newest first; filters types (an item's feedType, the
            // category it is listed under, e.g. PGU for orders, appointments and letters, or its kind), startDate, lastFeedDate,
            // q, unread; pages by lastFeedId + pageSize (GetFeedResponse).
            app.MapGet("/api/lk/v1/feeds", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var session = Http.Session(store, ctx);
                    if (session == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var query = ctx.Request.Query;
                    var types = query["types"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Normal).ToList();
                    var to = Date(query["lastFeedDate"]);
                    var text = query["q"].FirstOrDefault();
                    var items = UserFeed(store, session.Oid, Date(query["startDate"]))
                        .Where(x => types.Count == 0 || types.Contains(Normal(Http.Str(x["feedType"]))) || types.Contains(Normal(Http.Str(x["category"]))) || types.Contains(Kind(x)) || Support.IsTicket(types, x))
                        .Where(x => to == null || Date(Http.Str(x["date"])) <= to)
                        .Where(x => text == null || (Http.Str(x["title"]) + " " + Http.Str(x["subTitle"])).Contains(text, StringComparison.OrdinalIgnoreCase))
                        .Where(x => query["unread"] != "true" || Http.Str(x["unread"]) == "true")
                        .ToList();
                    var last = items.FindIndex(x => Http.Str(x["id"]) == query["lastFeedId"].FirstOrDefault());
                    var page = items.Skip(last + 1);
                    if (int.TryParse(query["pageSize"], out var size))
                    {
                        page = page.Take(size);
                    }
                    return Http.Json(new JsonObject { ["items"] = new JsonArray(page.Select(x => x.DeepClone()).ToArray()) });
                }
            });

            // GetFeedCountersRequest (startDate): totals and unread by the category an item is listed under
            // (its feedType without one) and by its kind; an organisation's session (the Business app, which
            // sums every counter) by kind alone (GetFeedCountersResponse).
            app.MapGet("/api/lk/v1/feeds/counters", (HttpContext ctx) =>
            {
                lock (store.Lock)
                {
                    var session = Http.Session(store, ctx);
                    if (session == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var items = UserFeed(store, session.Oid, Date(ctx.Request.Query["startDate"])).ToList();
                    var filed = items.SelectMany(x => new[] { session.OrgOid == null ? Http.Str(x["category"]) ?? Http.Str(x["feedType"]) : null, Kind(x) }, (x, type) => (x, type));
                    var counter = new JsonArray(filed.Where(p => p.type != null).GroupBy(p => p.type, p => p.x).Select(g => (JsonNode)new JsonObject
                    {
                        ["type"] = g.Key,
                        ["total"] = g.Count(),
                        ["unread"] = g.Count(x => Http.Str(x["unread"]) == "true")
                    }).ToArray());
                    return Http.Json(new JsonObject
                    {
                        ["total"] = items.Count,
                        ["unread"] = items.Count(x => Http.Str(x["unread"]) == "true"),
                        ["counter"] = counter
                    });
                }
            });
        }

        static IEnumerable<JsonObject> UserFeed(Store store, string oid, DateTimeOffset? from)
        {
            return store.Feeds.OfType<JsonObject>()
                .Where(x => Http.Str(x["userId"]) == oid && (from == null || Date(Http.Str(x["date"])) >= from))
                .OrderByDescending(x => Date(Http.Str(x["date"])))
                .ThenByDescending(x => (long)x["id"]);
        }

        static IResult Item(Store store, HttpContext ctx, string oid, string part, string id, Func<JsonArray, JsonObject, IResult> answer)
        {
            return Http.Own(store, ctx, oid, user =>
            {
                if (!Collections.TryGetValue(part, out var name))
                {
                    return Results.NotFound();
                }
                var list = Store.List(user, name);
                var item = list.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["id"]) == id);
                return item == null ? Results.NotFound() : answer(list, item);
            });
        }

        /// <summary>
        /// Copies the body's fields onto the stored object and gives it a new eTag.
        /// </summary>
        static void Merge(JsonObject target, JsonObject body)
        {
            foreach (var field in body?.ToList() ?? new List<KeyValuePair<string, JsonNode>>())
            {
                target[field.Key] = field.Value?.DeepClone();
            }
            target["eTag"] = Store.NewETag();
        }

        static JsonObject Region(Store store, string code)
        {
            return code == null ? null : store.Regions.OfType<JsonObject>().FirstOrDefault(r => Http.Str(r["code"]) == code);
        }

        /// <summary>
        /// The kind of the feed's filter (FeedType) that an item is of: drafts, support tickets, bills,
        /// appointments, letters, orders; null for none.
        /// </summary>
        static string Kind(JsonObject item)
        {
            var type = Normal(Http.Str(item["feedType"]));
            return Http.Str(item["status"]) == "Draft" ? "DRAFTS"
                : Normal(Http.Str(item["extType"])) == "SUPPORT" ? "SUPPORTS"
                : type == "PAYMENT" || type == "INVOICE" ? "BILLS"
                : type == "APPOINTMENT" ? "BILLETS"
                : type == "GEPS" || type == "MESSAGE" ? "LETTERS"
                : type.StartsWith("ORDER") ? "ORDERSPAID" : null;
        }

        /// <summary>
        /// Feed type names compared without case and underscores ("ORDER", "Order").
        /// </summary>
        static string Normal(string type)
        {
            return (type ?? string.Empty).Replace("_", string.Empty).ToUpperInvariant();
        }

        /// <summary>
        /// The apps' dates ("2024-05-01T10:00:00.000+0300"); null when absent or unreadable.
        /// </summary>
        static DateTimeOffset? Date(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            text = Regex.Replace(text.Trim().Replace(' ', '+'), @"([+-]\d{2})(\d{2})$", "$1:$2");
            return DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTimeOffset?)null;
        }
    }
}
