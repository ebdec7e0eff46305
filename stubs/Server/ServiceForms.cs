// Stand-in for the apps' backend (working replacement): the service pages of the web form screen (card and application form, the application kept as an order in the feed), its third-party request acceptance and organisation check, and the custom service forms (the INN search form, answered from data/innregister.json).
using System;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class ServiceForms
    {
        /// <summary>The form field paths of the INN search form.</summary>
        const string InnPanel = "findInn.FormStep1.Panel1.";

        public static void Map(WebApplication app, Store store)
        {
            // The web form screen's service card (WebFormServiceViewModel card URL mobile/card/P/S):
            // the service's title and description; its "get service" button calls the app's
            // JavaScript interface with submitForm, which opens the form.
            app.MapGet("/mobile/card/{passport}/{service}", (string passport, string service) =>
            {
                var (p, s) = Find(store, passport, service);
                if (s == null)
                {
                    return Page(404, "Услуга не найдена", "В каталоге нет услуги " + passport + "/" + service + ".");
                }
                var notify = "{\"eventType\":\"submitForm\",\"eventParams\":[{\"key\":\"formMnemonic\",\"value\":\"" + Http.Str(s["formMnemonic"]) + "\"},{\"key\":\"targetId\",\"value\":\"" + Http.Str(p["frguId"]) + "\"}]}";
                return Page(200, Http.Str(s["title"]), Http.Str(p["description"]) + " Срок: " + Term(p) + ".",
                    "<button onclick='Android.notify(" + WebUtility.HtmlEncode(Quote(notify)) + ")'>Получить услугу</button>");
            });

            // ThirdPartyOrderAcceptRequest (the web form's im_confirm): the person accepts the third
            // party's request; its order gets the accepted status (rejecting is the order screens').
            app.MapGet("/api/im/v1/requests/{requestId}/confirm", (HttpContext ctx, string requestId) =>
            {
                lock (store.Lock)
                {
                    var session = Http.Session(store, ctx);
                    if (session == null)
                    {
                        return Results.StatusCode(401);
                    }
                    var item = store.Feeds.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["userId"]) == session.Oid
                        && Http.Str(x["detail"]?["order"]?["tpRequestInfo"]?["id"]) == requestId);
                    if (item == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "No such request");
                    }
                    var order = item["detail"]["order"].AsObject();
                    if (order["tpRequestInfo"]["accepted"] != null || Http.Str(order["orderStatusName"]) == "Cancelled")
                    {
                        return Http.Error(400, "ALREADY_ANSWERED", "The request is already answered");
                    }
                    var now = DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");
                    order["tpRequestInfo"]["accepted"] = true;
                    // 51: the third party's request confirmed.
                    order["orderStatusId"] = 51;
                    order["orderStatusName"] = "Accepted";
                    Store.List(order, "statuses").Add(new JsonObject
                    {
                        ["id"] = ++store.NextId,
                        ["statusId"] = 51,
                        ["title"] = "Accepted",
                        ["comment"] = "Accepted by the applicant",
                        ["sender"] = "user",
                        ["date"] = now
                    });
                    item["status"] = "Accepted";
                    item["title"] = "Request from " + Http.Str(order["tpRequestInfo"]["orgName"]) + ": accepted";
                    return Http.Ok();
                }
            });

            // GetOrgInfo (also the Business web form screen's rights check): BusinessOrgs.cs.

            // The application form (mobile/form/P/S): the applicant's data from the profile of the
            // person of the device's session (the last one opened: the web form screen sets its
            // session cookies for the portal's own domain, so none reach this host). Opening the form registers the application as an
            // order of that person (an ORDER item of the feed, as the feed and order details read
            // them), with its state fee when the service has one (a charge to pay); its link to the
            // profile opens the app's personal data screen, its fee button calls payment with the
            // charge's number (the bill), its send button calls submitForm with the order number,
            // which shows the order.
            app.MapGet("/mobile/form/{passport}/{service}", (HttpContext ctx, string passport, string service) =>
            {
                lock (store.Lock)
                {
                    var session = store.Sessions.Values.LastOrDefault();
                    var user = session == null ? null : store.User(session.Oid);
                    if (user == null)
                    {
                        return Page(401, "Требуется вход", "Войдите, чтобы подать заявление.");
                    }
                    var (p, s) = Find(store, passport, service);
                    if (s == null)
                    {
                        return Page(404, "Услуга не найдена", "В каталоге нет услуги " + passport + "/" + service + ".");
                    }
                    var order = NewOrder(store, user, p, s);
                    var fee = StateFee(store, user, p, s, order);
                    var person = user["person"];
                    var passportDoc = Store.List(user, "documents").OfType<JsonObject>().FirstOrDefault(d => Http.Str(d["type"]) == "RF_PASSPORT");
                    var notify = "{\"eventType\":\"submitForm\",\"eventParams\":[{\"key\":\"orderId\",\"value\":\"" + order + "\"}]}";
                    return Page(200, Http.Str(s["title"]),
                        "Заявление № " + order + ". Заявитель: " + Http.Str(person["lastName"]) + " " + Http.Str(person["firstName"]) + " " + Http.Str(person["middleName"])
                        + ", паспорт " + Http.Str(passportDoc?["series"]) + " " + Http.Str(passportDoc?["number"]) + "."
                        + (fee == null ? string.Empty : " Госпошлина " + Http.Str(fee["amount"]) + " ₽, начисление " + Http.Str(fee["billId"]) + "."),
                        "<a href=\"/profile/user\">Изменить личные данные</a> "
                        + (fee == null ? string.Empty : "<button onclick='Android.notify(" + WebUtility.HtmlEncode(Quote("{\"eventType\":\"payment\",\"eventParams\":[{\"key\":\"uin\",\"value\":\"" + Http.Str(fee["billId"]) + "\"}]}")) + ")'>Оплатить госпошлину</button> ")
                        + "<button onclick='Android.notify(" + WebUtility.HtmlEncode(Quote(notify)) + ")'>Отправить заявление</button>");
                }
            });

            // CustomServiceInnRequest (a GET with a JSON body: type, serviceName, methodName and
            // "parameter", the submitted form as a JSON string): InnSubmitFormResponse, the form
            // with the result content, "inn" when the register holds a number for that name,
            // birth date and passport, empty when it holds none.
            app.MapMethods("/gateway/beta/a/wsapi/", new[] { "GET", "POST" }, async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                JsonObject parameter;
                try
                {
                    parameter = JsonNode.Parse(Http.Str(body?["parameter"]) ?? "") as JsonObject;
                }
                catch (JsonException)
                {
                    parameter = null;
                }
                var form = parameter?["form"] as JsonObject;
                var content = form?["content"] as JsonObject;
                if (content == null || content[InnPanel + "docNumber"] == null)
                {
                    return Http.Error(400, "BAD_REQUEST", "No form content");
                }
                var fio = Field(content, "userName");
                var birthDate = Field(content, "birthDate");
                var docNumber = Field(content, "docNumber");
                JsonObject found;
                lock (store.Lock)
                {
                    found = store.Table("innregister").AsArray().OfType<JsonObject>().FirstOrDefault(p =>
                        string.Equals(Normal(Http.Str(p["fio"])), Normal(fio), StringComparison.OrdinalIgnoreCase)
                        && Http.Str(p["birthDate"]) == birthDate
                        && Http.Str(p["docNumber"]) == docNumber);
                }
                var answer = new JsonObject();
                if (found != null)
                {
                    answer["inn"] = new JsonObject { ["inn"] = Http.Str(found["inn"]) };
                }
                return Http.Json(new JsonObject
                {
                    ["messageId"] = Guid.NewGuid().ToString("N"),
                    ["form"] = new JsonObject { ["mnemonic"] = form["mnemonic"]?.DeepClone(), ["version"] = 1, ["content"] = answer }
                });
            });
        }

        static (JsonObject passport, JsonObject service) Find(Store store, string passport, string service)
        {
            var p = store.Catalog["passports"].AsArray().OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["epguId"]) == passport);
            return (p, p?["service"].AsArray().OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["epguId"]) == service));
        }

        static string Term(JsonObject passport)
        {
            return passport["meta"]?.AsArray().OfType<JsonObject>().SelectMany(m => Store.List(m, "attribute").OfType<JsonObject>())
                .Where(a => Http.Str(a["key"]) == "term").Select(a => Http.Str(a["value"])).FirstOrDefault() ?? "не указан";
        }

        /// <summary>The person's new order for the service, first in their feed; its number.</summary>
        static long NewOrder(Store store, JsonObject user, JsonObject passport, JsonObject service)
        {
            var id = ++store.NextId;
            var now = DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");
            store.Feeds.Add(new JsonObject
            {
                ["id"] = ++store.NextId,
                ["userId"] = user["oid"].DeepClone(),
                ["feedType"] = "ORDER",
                ["category"] = "PGU",
                ["extId"] = id.ToString(),
                ["status"] = "New",
                ["title"] = "Application No. " + id + ": sent",
                ["subTitle"] = Http.Str(service["title"]),
                ["unread"] = true,
                ["data"] = new JsonObject(),
                ["date"] = now,
                ["detail"] = new JsonObject
                {
                    ["order"] = new JsonObject
                    {
                        ["id"] = id,
                        ["serviceName"] = Http.Str(service["title"]),
                        ["stateStructureName"] = passport["departmentTitle"].DeepClone(),
                        ["orderStatusId"] = 1,
                        ["orderStatusName"] = "Sent to the office",
                        ["orderDate"] = now,
                        ["requestDate"] = now,
                        ["eserviceId"] = passport["epguId"].DeepClone(),
                        ["servicePassportId"] = passport["epguId"].DeepClone(),
                        ["serviceEpguId"] = service["epguId"].DeepClone(),
                        ["sendMessageAllowed"] = true,
                        ["allowToDelete"] = false,
                        ["statuses"] = new JsonArray(new JsonObject
                        {
                            ["id"] = ++store.NextId,
                            ["statusId"] = 1,
                            ["title"] = "Sent to the office",
                            ["comment"] = "The application was sent to the office.",
                            ["sender"] = "Portal",
                            ["date"] = now,
                            ["cancelAllowed"] = true,
                            ["sendMessageAllowed"] = true
                        }),
                        ["orderResponseFiles"] = new JsonArray(),
                        ["textMessages"] = new JsonArray()
                    }
                }
            });
            return id;
        }

        /// <summary>
        /// The state fee of a service whose passport names one: a charge of the person's state fees
        /// (the debts the bill screens read) for the new order; null for a service without a fee.
        /// </summary>
        static JsonObject StateFee(Store store, JsonObject user, JsonObject passport, JsonObject service, long order)
        {
            var entry = store.Informers.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["userId"]) == Http.Str(user["oid"]));
            if (passport["stateFee"] == null || entry == null)
            {
                return null;
            }
            var groups = Store.List(entry, "stateDuty");
            if (groups.Count == 0)
            {
                groups.Add(new JsonObject { ["name"] = "State fees", ["bills"] = new JsonArray() });
            }
            var bill = new JsonObject
            {
                ["billId"] = "1881" + order.ToString().PadLeft(16, '0'),
                ["fkNumber"] = "5" + order.ToString().PadLeft(9, '0'),
                ["billName"] = "State fee: " + Http.Str(service["title"]),
                ["billDate"] = DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz"),
                ["amount"] = passport["stateFee"].DeepClone(),
                ["originalAmount"] = Http.Str(passport["stateFee"]),
                ["supplierFullName"] = passport["departmentTitle"].DeepClone(),
                ["orderId"] = order.ToString()
            };
            Store.List(groups[0].AsObject(), "bills").Add(bill);
            return bill;
        }

        static string Quote(string text)
        {
            return "'" + text.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
        }

        static IResult Page(int status, string title, string text, string buttons = "")
        {
            var html = "<html><head><title>" + WebUtility.HtmlEncode(title) + "</title></head><body><h1>" + WebUtility.HtmlEncode(title) + "</h1><p>"
                + WebUtility.HtmlEncode(text) + "</p>" + buttons + "</body></html>";
            return Results.Content(html, "text/html; charset=utf-8", null, status);
        }

        static string Field(JsonObject content, string name)
        {
            return Http.Str(content[InnPanel + name]?["value"])?.Trim();
        }

        /// <summary>The name with single spaces, as the form joins an empty patronymic with a trailing space.</summary>
        static string Normal(string fio)
        {
            return string.Join(" ", (fio ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
