// Stand-in for the apps' backend (working replacement): traffic-fine details, bills for charges, commissions, payments with their card page and success link (a payment event in the feed), payment history, receipts and QR parsing, answered from the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class Payments
    {
        /// <summary>The debt kinds of data/informers.json with the service code of their bills.</summary>
        static readonly Dictionary<string, string> Services = new Dictionary<string, string>
        {
            ["fine"] = "GIBDD", ["zendatra"] = "ZENDATRA", ["fssp"] = "FSSP", ["stateDuty"] = "PPO", ["account"] = "KU"
        };

        /// <summary>The ways to pay: method group, method, system and the commission in percent.</summary>
        static readonly string[][] Options =
        {
            new[] { "BANK_CARD", "Банковская карта", "BANK_CARD", "CARD", "1" },
            new[] { "MOBTEL", "Счёт мобильного телефона", "MOBTEL", "MOBTEL", "2" }
        };

        public static void Map(WebApplication app, Store store)
        {
            // Payment events of the feed seed carry their payment (the receipt) as their detail.
            foreach (var item in store.Feeds.OfType<JsonObject>().Where(x => x["paymentId"] != null))
            {
                var payment = Payment(store, Http.Str(item["paymentId"]));
                if (payment != null)
                {
                    item["detail"] = new JsonObject { ["payment"] = PaymentEntity(payment) };
                }
            }

            // GibddDetailsRequest ({uin}/{md5}): the fine's details (place, car, division) from its
            // debt in data/informers.json, found by its FK number or UIN.
            app.MapGet("/api/lk/v1/informers/gibdd/details/{uin}/{md5}", (HttpContext ctx, string uin, string md5) => Http.Signed(store, ctx, (session, user) =>
            {
                var fine = Debts(store, session.Oid).Where(d => d.Kind == "fine").Select(d => d.Bill)
                    .FirstOrDefault(b => Http.Str(b["fkNumber"]) == uin || Http.Str(b["billId"]) == uin);
                if (fine == null)
                {
                    return Http.Error(404, "5", "Штраф не найден");
                }
                var content = new JsonObject
                {
                    ["uin"] = fine["billId"]?.DeepClone(),
                    ["stsNumber"] = fine["stsNumber"]?.DeepClone(),
                    ["carNumber"] = fine["carNumber"]?.DeepClone(),
                    ["carModel"] = fine["carModel"]?.DeepClone(),
                    ["offense"] = fine["reportPlace"]?.DeepClone(),
                    ["violationDate"] = fine["violationDate"]?.DeepClone(),
                    ["violationTime"] = fine["violationTime"]?.DeepClone(),
                    ["docNum"] = fine["docNum"]?.DeepClone(),
                    ["docDate"] = fine["docDate"]?.DeepClone(),
                    ["deptCode"] = fine["deptCode"]?.DeepClone(),
                    ["offenseDivision"] = fine["offenseDivision"]?.DeepClone(),
                    ["offenseDivisionName"] = fine["offenseDivisionName"]?.DeepClone(),
                    ["signature"] = md5,
                    ["hasPhoto"] = Store.List(fine, "photos").Count > 0 ? "1" : "0"
                };
                return Http.Json(new JsonObject { ["content"] = content });
            }));

            // GibddPhotoRequest (md5, uin, reg, div): the fine's photos.
            app.MapGet("/api/lk/v1/informers/gibdd/photo", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
            {
                string uin = ctx.Request.Query["uin"];
                var fine = Debts(store, session.Oid).Where(d => d.Kind == "fine").Select(d => d.Bill)
                    .FirstOrDefault(b => Http.Str(b["billId"]) == uin || Http.Str(b["fkNumber"]) == uin);
                var photos = new JsonArray(Store.List(fine ?? new JsonObject(), "photos").Select(p => (JsonNode)new JsonObject
                {
                    ["type"] = 1,
                    ["base64Value"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(Http.Str(p) ?? string.Empty))
                }).ToArray());
                return Http.Json(new JsonObject { ["code"] = "0", ["photos"] = photos });
            }));

            // BillRequestV3 (billIds, billNumber, other requisites as query parameters): the bill of
            // the named charges, computed from their debts, with the ways to pay and their commissions.
            app.MapPost("/api/lk/v2/paygate/beta/add-bill-v3", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
            {
                var query = ctx.Request.Query;
                var debts = new List<Debt>();
                string ids = query["billIds"];
                string number = query["billNumber"];
                if (!string.IsNullOrEmpty(ids))
                {
                    foreach (var id in ids.Split(',', StringSplitOptions.RemoveEmptyEntries))
                    {
                        var debt = Find(store, session.Oid, id);
                        if (debt == null)
                        {
                            return Http.Error(200, "5", "Начисление " + id + " не найдено");
                        }
                        debts.Add(debt);
                    }
                }
                else if (!string.IsNullOrEmpty(number))
                {
                    if (!Regex.IsMatch(number, "^[0-9]{20}$|^[0-9]{25}$"))
                    {
                        return Http.Error(200, "80234", "Некорректный номер начисления");
                    }
                    var debt = Find(store, session.Oid, number);
                    if (debt == null)
                    {
                        return Http.Error(200, "5", "Начисление не найдено");
                    }
                    debts.Add(debt);
                }
                if (debts.Count == 0)
                {
                    return Http.Error(200, "26", "Не указаны реквизиты начисления");
                }
                // A charge that names the payer's document (20 INN, 21 passport, 22 SNILS) is billed
                // only with that document.
                var document = debts.Select(d => Http.Str(d.Bill["payerDocument"])).FirstOrDefault(x => x != null);
                if (document != null && string.IsNullOrEmpty(query["PayerIdNum"]))
                {
                    return Http.Error(200, document, "Для оплаты нужны данные плательщика");
                }
                var answer = new JsonObject
                {
                    ["error"] = new JsonObject { ["code"] = "0", ["message"] = string.Empty },
                    ["hasUnidentifiedBills"] = false,
                    ["userHasAddress"] = Store.List(user, "addresses").Count > 0,
                    ["payOptions"] = PayOptions(debts.Sum(d => Amount(d.Bill)))
                };
                if (debts.Count == 1)
                {
                    answer["bill"] = Bill(debts[0]);
                }
                else
                {
                    answer["bills"] = new JsonArray(debts.Select(d => (JsonNode)Bill(d)).ToArray());
                }
                return Http.Json(answer);
            }));

            // GetPaymentCommissionsRequest (commissions/{bill_id}, bill_id): the ways to pay the bill.
            app.MapGet("/api/lk/v1/paygate/beta/commissions/{resource}", (HttpContext ctx, string resource) => Http.Signed(store, ctx, (session, user) =>
            {
                var debt = Find(store, session.Oid, ctx.Request.Query["bill_id"]) ?? Find(store, session.Oid, resource);
                return debt == null ? Http.Error(200, "5", "Начисление не найдено") : Http.Json(new JsonObject { ["payOptions"] = PayOptions(Amount(debt.Bill)) });
            }));

            // PaymentCreateRequest: a payment of one bill (paymentOrderItem) or several
            // (paymentOrderItemList) in the store, answered with the card page to open and the
            // return address that ends it.
            app.MapPost("/api/lk/v1/paygate/beta/payment", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Signed(store, ctx, (session, user) =>
                {
                    var items = body?["paymentOrderItemList"]?["paymentOrderItems"] as JsonArray ?? new JsonArray(body?["paymentOrderItem"]?.DeepClone());
                    var debts = new List<Debt>();
                    foreach (var item in items.OfType<JsonObject>())
                    {
                        var debt = Find(store, session.Oid, Http.Str(item["billId"]));
                        if (debt == null)
                        {
                            return Http.Json(new JsonObject { ["error"] = new JsonObject { ["code"] = "10", ["message"] = "Нет данных" } });
                        }
                        debts.Add(debt);
                    }
                    var method = Options.FirstOrDefault(o => o[2] == Http.Str(body?["paymentOrder"]?["payMethodCode"]));
                    if (debts.Count == 0 || method == null)
                    {
                        return Http.Error(400, "26", "Не указаны начисления или способ оплаты");
                    }
                    // A phone-account payment takes the operator's number: ten digits, the first 9.
                    var phone = Http.Str(body?["paymentOrder"]?["payInstrumentCode"]);
                    if (method[0] == "MOBTEL" && (phone == null || !Regex.IsMatch(phone, "^9[0-9]{9}$")))
                    {
                        return Http.Error(200, "3007", "Номер телефона указан неверно: нужно 10 цифр, начиная с 9");
                    }
                    var amount = debts.Sum(d => Amount(d.Bill));
                    var payment = new JsonObject
                    {
                        ["paymentId"] = store.NextId++,
                        ["multipaymentId"] = debts.Count > 1 ? store.NextId++ : 0,
                        ["userId"] = session.Oid,
                        ["status"] = "NEW",
                        ["paymentName"] = string.Join(", ", debts.Select(d => Http.Str(d.Bill["billName"]))),
                        ["amount"] = amount,
                        ["fee"] = Fee(amount, method),
                        ["payMethod"] = method[2],
                        ["phone"] = phone,
                        ["createTime"] = DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz"),
                        ["bills"] = new JsonArray(debts.Select(d => (JsonNode)new JsonObject
                        {
                            ["kind"] = d.Kind,
                            ["bill"] = d.Bill.DeepClone()
                        }).ToArray())
                    };
                    Store.List(PaymentsTable(store), "payments").Add(payment);
                    var root = ctx.Request.Scheme + "://" + ctx.Request.Host + "/";
                    return Http.Json(new JsonObject
                    {
                        ["content"] = new JsonObject
                        {
                            ["paymentId"] = payment["paymentId"].DeepClone(),
                            ["multipaymentId"] = payment["multipaymentId"].DeepClone(),
                            ["url"] = root + "paygate/card/" + payment["paymentId"] + "/",
                            ["httpMethodCode"] = "GET",
                            ["params"] = new JsonObject
                            {
                                ["attrs"] = new JsonArray(new JsonObject { ["name"] = "URL_RETURN", ["value"] = root + "payments/done" })
                            }
                        }
                    });
                });
            });

            // The bank's card page of a payment: the sum, the commission and the link that pays it.
            app.MapGet("/paygate/card/{id}/", (string id) =>
            {
                lock (store.Lock)
                {
                    var payment = Payment(store, id);
                    if (payment == null)
                    {
                        return Results.NotFound();
                    }
                    var total = Number(payment["amount"]) + Number(payment["fee"]);
                    var html = "<html><head><title>Оплата картой</title></head><body>"
                        + "<p>" + Http.Str(payment["paymentName"]) + "</p>"
                        + "<p>Сумма " + Money(Number(payment["amount"])) + " ₽, комиссия " + Money(Number(payment["fee"])) + " ₽, всего " + Money(total) + " ₽</p>"
                        + "<a href=\"pay\">Оплатить</a></body></html>";
                    return Results.Content(html, "text/html; charset=utf-8");
                }
            });

            // The card page's success link: the payment is done, its charges are paid (they leave
            // the debts in data/informers.json), a payment event joins the feed, and the page
            // returns to the app's return address.
            app.MapGet("/paygate/card/{id}/pay", (string id) =>
            {
                lock (store.Lock)
                {
                    var payment = Payment(store, id);
                    if (payment == null)
                    {
                        return Results.NotFound();
                    }
                    if (Http.Str(payment["status"]) != "BANK_PAY_CONFIRMED")
                    {
                        Pay(store, payment);
                    }
                    return Results.Redirect("/payments/done?paymentId=" + id);
                }
            });
            // FeedMarkAsVisibleRequest / MultipaymentMarkAsVisibleRequest (ext_id): the payment's
            // event is shown in the feed.
            app.MapPost("/api/lk/v1/feeds/markAsVisibleMultiplierPaymentFeeds", (HttpContext ctx) => MarkVisible(store, ctx));
            app.MapPost("/api/lk/v1/feeds/markAsVisibleMultipayment", (HttpContext ctx) => MarkVisible(store, ctx));
            app.MapGet("/payments/done", () => Results.Content("<html><head><title>Оплата прошла</title></head><body><p>Оплата прошла успешно</p></body></html>", "text/html; charset=utf-8"));

            // DebtPaymentRequest (categoryCode, page): the user's payments, newest first.
            app.MapGet("/api/lk/v1/paygate/beta/payment-history", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
            {
                int.TryParse(ctx.Request.Query["pageNumber"], out var page);
                if (!int.TryParse(ctx.Request.Query["pageSize"], out var size) || size <= 0)
                {
                    size = 20;
                }
                var all = UserPayments(store, session.Oid).Where(p => Http.Str(p["status"]) != "NEW").ToList();
                var list = all.Skip(Math.Max(page - 1, 0) * size).Take(size).Select(p => (JsonNode)PaymentEntity(p, true)).ToArray();
                return Http.Json(new JsonObject
                {
                    ["numPages"] = (all.Count + size - 1) / size,
                    ["totalSum"] = Money(all.Sum(p => Number(p["amount"]))),
                    ["payments"] = new JsonObject { ["payments"] = new JsonArray(list) }
                });
            }));

            // GetFeedItemDetailsRequest ({feed_id}): an item of the user's feed with its "detail" (a
            // payment event's detail carries its payment, the receipt); opening it marks it read.
            app.MapGet("/api/lk/v1/feeds/{id:long}", (HttpContext ctx, long id) => Http.Signed(store, ctx, (session, user) =>
            {
                var item = store.Feeds.OfType<JsonObject>().FirstOrDefault(x => (long)Number(x["id"]) == id && Http.Str(x["userId"]) == session.Oid);
                if (item == null)
                {
                    return Http.Error(404, "NOT_FOUND", "No such feed item");
                }
                item["unread"] = false;
                var answer = item.DeepClone().AsObject();
                answer["mobileTitle"] = item["title"]?.DeepClone();
                return Http.Json(answer);
            }));

            // PaymentGetReceiptPdfRequest / ChargeGetPdfRequest: the receipt of a payment, the
            // notice of a charge, as a PDF in base64.
            app.MapGet("/gateway/api/payment/pdf/get", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
            {
                var payment = Payment(store, Http.Str(Cmd(ctx)?["paymentId"]));
                return payment == null ? Http.Error(404, "5", "Платёж не найден") : Pdf("Квитанция " + payment["paymentId"] + ": " + Money(Number(payment["amount"])) + " ₽");
            }));
            app.MapGet("/gateway/api/charge/pdf/get", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
            {
                var debt = Find(store, session.Oid, Http.Str(Cmd(ctx)?["billId"]));
                return debt == null ? Http.Error(404, "5", "Начисление не найдено") : Pdf("Начисление " + debt.Bill["billId"] + ": " + Money(Amount(debt.Bill)) + " ₽");
            }));

            // QRcodeParsingRequest (the scanned text as the body): the requisites of a payment QR
            // code ("ST00012|Name=…|Sum=…|UIN=…", Sum in kopecks) as bill parameters; error 9 for a
            // text that is not one.
            app.MapPost("/api/lk/v1/paygate/beta/qr-parse", async (HttpContext ctx) =>
            {
                var text = await new System.IO.StreamReader(ctx.Request.Body).ReadToEndAsync();
                var parts = text.Split('|');
                if (parts.Length < 2 || !parts[0].StartsWith("ST0001", StringComparison.Ordinal))
                {
                    return Http.Error(200, "9", "Неподдерживаемый формат QR-кода");
                }
                var fields = parts.Skip(1).Select(p => p.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1], StringComparer.OrdinalIgnoreCase);
                var content = new JsonObject();
                if (fields.TryGetValue("UIN", out var uin))
                {
                    content["billNumber"] = uin;
                }
                if (fields.TryGetValue("Sum", out var sum) && long.TryParse(sum, out var kopecks))
                {
                    content["amount"] = (kopecks / 100m).ToString(CultureInfo.InvariantCulture);
                }
                if (fields.TryGetValue("PayeeINN", out var inn))
                {
                    content["supplierInn"] = inn;
                }
                return content.Count == 0 ? Http.Error(200, "9", "Неподдерживаемый формат QR-кода") : Http.Json(new JsonObject { ["content"] = content });
            });
        }

        /// <summary>A debt of data/informers.json: its kind, the bill and the list that holds it.</summary>
        sealed class Debt
        {
            public string Kind;
            public JsonObject Bill;
            public JsonArray List;
        }


        static IEnumerable<Debt> Debts(Store store, string oid)
        {
            var entry = store.Informers.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["userId"]) == oid);
            if (entry == null)
            {
                yield break;
            }
            foreach (var kind in Services.Keys)
            {
                foreach (var group in (entry[kind] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                {
                    var bills = Store.List(group, "bills");
                    foreach (var bill in bills.OfType<JsonObject>())
                    {
                        yield return new Debt { Kind = kind, Bill = bill, List = bills };
                    }
                }
            }
        }

        static IResult MarkVisible(Store store, HttpContext ctx)
        {
            return Http.Signed(store, ctx, (session, user) =>
            {
                string id = ctx.Request.Query["ext_id"];
                var payments = UserPayments(store, session.Oid).Where(p => Http.Str(p["paymentId"]) == id || Http.Str(p["multipaymentId"]) == id).Select(p => Http.Str(p["paymentId"])).ToList();
                var items = store.Feeds.OfType<JsonObject>().Where(x => payments.Contains(Http.Str(x["paymentId"]))).ToList();
                if (items.Count == 0)
                {
                    return Http.Error(404, "5", "Платёж не найден");
                }
                foreach (var item in items)
                {
                    item["visible"] = true;
                }
                return Http.Ok();
            });
        }

        /// <summary>The user's unpaid charge with this bill id, FK number or UIN, or null.</summary>
        static Debt Find(Store store, string oid, string id)
        {
            return string.IsNullOrEmpty(id) ? null : Debts(store, oid).FirstOrDefault(d => Http.Str(d.Bill["billId"]) == id || Http.Str(d.Bill["fkNumber"]) == id);
        }

        /// <summary>The JSON of the "cmd" query parameter, or null.</summary>
        static JsonNode Cmd(HttpContext ctx)
        {
            try
            {
                return JsonNode.Parse(ctx.Request.Query["cmd"].ToString());
            }
            catch (Exception)
            {
                return null;
            }
        }

        static JsonObject PaymentsTable(Store store)
        {
            return store.Table("payments").AsObject();
        }

        static IEnumerable<JsonObject> UserPayments(Store store, string oid)
        {
            return Store.List(PaymentsTable(store), "payments").OfType<JsonObject>()
                .Where(p => Http.Str(p["userId"]) == oid)
                .OrderByDescending(p => Http.Str(p["createTime"]), StringComparer.Ordinal);
        }

        static JsonObject Payment(Store store, string id)
        {
            return string.IsNullOrEmpty(id) ? null : Store.List(PaymentsTable(store), "payments").OfType<JsonObject>().FirstOrDefault(p => Http.Str(p["paymentId"]) == id);
        }

        /// <summary>Marks the payment done: its charges leave the user's debts and a payment event joins the feed.</summary>
        static void Pay(Store store, JsonObject payment)
        {
            payment["status"] = "BANK_PAY_CONFIRMED";
            payment["payTime"] = DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");
            var oid = Http.Str(payment["userId"]);
            foreach (var paid in Store.List(payment, "bills").OfType<JsonObject>())
            {
                var debt = Find(store, oid, Http.Str(paid["bill"]?["billId"]));
                debt?.List.Remove(debt.Bill);
            }
            var feedId = store.Feeds.OfType<JsonObject>().Select(x => (long)Number(x["id"])).DefaultIfEmpty(0).Max() + 1;
            store.Feeds.Add(new JsonObject
            {
                ["id"] = feedId,
                ["userId"] = long.Parse(oid),
                ["feedType"] = "INVOICE",
                ["category"] = "PAYMENT",
                ["status"] = "Delivered",
                ["title"] = "Оплата прошла",
                ["subTitle"] = Http.Str(payment["paymentName"]) + ", " + Money(Number(payment["amount"])) + " ₽",
                ["unread"] = true,
                ["data"] = new JsonObject(),
                ["paymentId"] = payment["paymentId"].DeepClone(),
                ["date"] = payment["payTime"].DeepClone(),
                ["detail"] = new JsonObject { ["payment"] = PaymentEntity(payment) }
            });
        }

        /// <summary>A stored payment in the form of the payment entities: the receipt, or the history entry (items wrapped).</summary>
        static JsonObject PaymentEntity(JsonObject payment, bool history = false)
        {
            var paid = Http.Str(payment["status"]) == "BANK_PAY_CONFIRMED";
            var method = Options.FirstOrDefault(o => o[2] == Http.Str(payment["payMethod"])) ?? Options[0];
            var items = Store.List(payment, "bills").OfType<JsonObject>().Select((b, i) => (JsonNode)new JsonObject
            {
                ["paymentItemId"] = (long)Number(payment["paymentId"]) * 10 + i + 1,
                ["id"] = (long)Number(payment["paymentId"]) * 10 + i + 1,
                ["billNumber"] = b["bill"]?["billId"]?.DeepClone(),
                ["billId"] = (long)Number(b["bill"]?["fkNumber"]),
                ["billName"] = b["bill"]?["billName"]?.DeepClone(),
                ["billDate"] = b["bill"]?["billDate"]?.DeepClone(),
                ["amount"] = Amount(b["bill"]),
                ["service"] = new JsonObject { ["code"] = Services.GetValueOrDefault(Http.Str(b["kind"]) ?? string.Empty), ["name"] = b["bill"]?["billName"]?.DeepClone() }
            }).ToArray();
            return new JsonObject
            {
                ["paymentId"] = payment["paymentId"].DeepClone(),
                ["id"] = payment["paymentId"].DeepClone(),
                ["status"] = new JsonObject { ["code"] = Http.Str(payment["status"]), ["name"] = paid ? "Оплачено" : "Создан" },
                ["paymentName"] = payment["paymentName"]?.DeepClone(),
                ["amount"] = Number(payment["amount"]),
                ["fee"] = Number(payment["fee"]),
                ["currencyCode"] = "RUB",
                ["payMethod"] = new JsonObject { ["code"] = method[2], ["name"] = method[1] },
                ["paySystem"] = new JsonObject { ["code"] = method[3], ["name"] = method[1] },
                ["isPaid"] = paid,
                ["createTime"] = payment["createTime"]?.DeepClone(),
                ["payTime"] = payment["payTime"]?.DeepClone(),
                ["statusUpdated"] = (payment["payTime"] ?? payment["createTime"])?.DeepClone(),
                ["paymentItems"] = history ? new JsonObject { ["paymentItems"] = new JsonArray(items) } : new JsonArray(items)
            };
        }

        /// <summary>A debt as the bill the payment screens show: sum lines, requisites, payer.</summary>
        static JsonObject Bill(Debt debt)
        {
            var bill = debt.Bill;
            var amount = Amount(bill);
            var date = DateTime.TryParse(Http.Str(bill["billDate"]), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var d) ? d : DateTime.UtcNow.Date;
            var millis = new DateTimeOffset(date, TimeSpan.Zero).ToUnixTimeMilliseconds();
            return new JsonObject
            {
                ["billId"] = (long)Number(bill["fkNumber"]),
                ["billNumber"] = bill["billId"]?.DeepClone(),
                ["billName"] = bill["billName"]?.DeepClone(),
                ["billDate"] = millis,
                ["createDate"] = millis,
                ["payBeforeDate"] = millis + 60L * 24 * 3600 * 1000,
                ["supplierName"] = (bill["supplierFullName"] ?? bill["billName"])?.DeepClone(),
                ["supplierInn"] = bill["receiverInn"]?.DeepClone() ?? "7700000000",
                ["amount"] = amount,
                ["currencyCode"] = "RUB",
                ["isPaid"] = false,
                ["billStatus"] = new JsonObject { ["code"] = "NEW", ["name"] = "Не оплачено" },
                ["service"] = new JsonObject { ["code"] = Services[debt.Kind], ["name"] = bill["billName"]?.DeepClone() },
                ["billSource"] = new JsonObject { ["code"] = Services[debt.Kind], ["name"] = bill["billName"]?.DeepClone() },
                ["billSumm"] = new JsonObject
                {
                    ["amounts"] = new JsonArray(new JsonObject
                    {
                        ["summId"] = (long)Number(bill["fkNumber"]),
                        ["summ"] = amount,
                        ["summName"] = "Сумма к оплате",
                        ["isEditable"] = false
                    })
                },
                ["payRequsites"] = new JsonObject
                {
                    ["receiverName"] = (bill["supplierFullName"] ?? bill["billName"])?.DeepClone(),
                    ["receiverInn"] = bill["receiverInn"]?.DeepClone() ?? "7700000000",
                    ["receiverKpp"] = "770001001",
                    ["bic"] = "044525000",
                    ["bankName"] = "ГУ Банка России по ЦФО",
                    ["account"] = "03100643000000017300",
                    ["kbk"] = bill["kbk"]?.DeepClone() ?? "18811601123010001140",
                    ["okato"] = "45000000",
                    ["payPurpose"] = bill["billName"]?.DeepClone()
                },
                ["addAttrs"] = new JsonObject { ["attrs"] = new JsonArray() }
            };
        }

        static JsonArray PayOptions(double amount)
        {
            return new JsonArray(Options.Select(o => (JsonNode)new JsonObject
            {
                ["payMethodGroup"] = new JsonObject { ["code"] = o[0], ["name"] = o[1] },
                ["payMethod"] = new JsonObject { ["code"] = o[2], ["name"] = o[1] },
                ["paySystem"] = new JsonObject { ["code"] = o[3], ["name"] = o[1] },
                ["amount"] = amount,
                ["fee"] = Fee(amount, o),
                ["hash"] = o[2] + ":" + amount.ToString(CultureInfo.InvariantCulture)
            }).ToArray());
        }

        static double Fee(double amount, string[] option)
        {
            return Math.Round(amount * double.Parse(option[4], CultureInfo.InvariantCulture) / 100, 2);
        }

        static double Amount(JsonNode bill)
        {
            return Number(bill?["amount"]);
        }

        static string Money(double value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        static IResult Pdf(string text)
        {
            var pdf = "%PDF-1.4\n% " + text + "\n%%EOF\n";
            return Http.Json(new JsonObject { ["data"] = new JsonObject { ["type"] = "pdf", ["data"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(pdf)) }, ["mimeType"] = "application/pdf" });
        }

        /// <summary>A number given as a JSON number or as text ("500"); 0 otherwise.</summary>
        static double Number(JsonNode node)
        {
            return double.TryParse(Http.Str(node), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }
    }
}
