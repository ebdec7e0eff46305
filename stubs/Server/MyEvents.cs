// Stand-in for the apps' backend (working replacement): feed item details, orders (history, messages, cancel, e-mailed results, third-party rejection), appointments, official letters and the service survey, answered from the store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace SolnoLor.Server
{
    public static class MyEvents
    {
        /// <summary>Wait before another SMS code may be asked for, in milliseconds.</summary>
        const int ResendInterval = 60000;

        public static void Map(WebApplication app, Store store)
        {
            var sms = app.Services.GetService(typeof(ILoggerFactory)) is ILoggerFactory factory ? factory.CreateLogger("SolnoLor.Server.Sms") : null;
            MapMailSettings(app, store);

            // GetUserDataRequest: the person's name and documents (the passport an election order's
            // withdrawal statement quotes).
            app.MapGet("/api/lk/v1/users/data", (HttpContext ctx) =>
                Own(store, ctx, oid =>
                {
                    var user = store.User(oid);
                    var person = user?["person"];
                    return Http.Json(new JsonObject
                    {
                        ["id"] = oid,
                        ["formattedName"] = string.Join(" ", new[] { "lastName", "firstName", "middleName" }.Select(k => Http.Str(person?[k])).Where(x => !string.IsNullOrEmpty(x))),
                        ["snils"] = person?["snils"]?.DeepClone(),
                        ["person"] = new JsonObject { ["docs"] = (user?["documents"] as JsonArray ?? new JsonArray()).DeepClone() }
                    });
                }));

            // (GetFeedItemDetailsRequest, by feed id, is answered in Payments.cs: the item with its "detail".)
            // GetFeedItemByExtDetailsRequest: the item by its type (feedType or extType) and external id;
            // ORDER (an order's details from a push) stands for each kind of order event, SUBJ_PAYMENT
            // (a payment's details by its number) for each payment event.
            app.MapGet("/api/lk/v1/feeds/{type}/{extId}", (HttpContext ctx, string type, string extId) =>
                Own(store, ctx, oid => Answer(UserItems(store, oid).FirstOrDefault(x => Http.Str(x["extId"]) == extId
                    && (Same(x["feedType"], type) || Same(x["extType"], type)
                        || (Same(JsonValue.Create("ORDER"), type) && (Http.Str(x["feedType"]) ?? string.Empty).StartsWith("ORDER"))
                        || (Same(JsonValue.Create("SUBJ_PAYMENT"), type) && Same(x["category"], "PAYMENT")))))));

            // CancelAppointmentRequest: the appointment (event extId) is cancelled by the user.
            app.MapPost("/api/lk/v1/calendar/events/{guid}/cancel", (HttpContext ctx, string guid) =>
                Own(store, ctx, oid =>
                {
                    var item = UserItems(store, oid).FirstOrDefault(x => Http.Str(x["detail"]?["event"]?["extId"]) == guid);
                    if (item == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "No such appointment");
                    }
                    var ev = item["detail"]["event"].AsObject();
                    if (Http.Str(ev["extStatus"]) == "CanceledByUser")
                    {
                        return Http.Error(400, "ALREADY_CANCELLED", "The appointment is already cancelled");
                    }
                    ev["extStatus"] = "CanceledByUser";
                    ev["status"] = "CANCELLED";
                    item["unread"] = false;
                    Store.List(item["detail"].AsObject(), "histories").Insert(0, new JsonObject
                    {
                        ["date"] = Now(),
                        ["sender"] = "user",
                        ["eventStatus"] = "CanceledByUser",
                        ["comment"] = "Cancelled by the applicant"
                    });
                    return Http.Ok();
                }));

            // GeneralOrdersGetRequest (embed=TEXT_MESSAGE): the order's messages.
            app.MapGet("/api/lk/v1/orders/{orderId:long}", (HttpContext ctx, long orderId) =>
                WithOrder(store, ctx, orderId, order => Http.Json(new JsonObject { ["textMessages"] = Store.List(order, "textMessages").DeepClone() })));

            // SendInteraction {orderId, message}: the message is kept with the order.
            app.MapPost("/api/lk/v1/orders/interaction", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                var text = Http.Str(body?["message"]);
                return WithOrder(store, ctx, long.TryParse(Http.Str(body?["orderId"]), out var id) ? id : 0, order =>
                {
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        return Http.Error(400, "EMPTY_MESSAGE", "The message is empty");
                    }
                    Store.List(order, "textMessages").Add(new JsonObject
                    {
                        ["id"] = ++store.NextId,
                        ["inOut"] = "IN",
                        ["sender"] = "user",
                        ["author"] = "user",
                        ["date"] = Now(),
                        ["comment"] = text,
                        ["unreadEvent"] = false
                    });
                    return Http.Json(new JsonObject { ["error"] = new JsonObject { ["code"] = 0, ["message"] = "ok" } });
                });
            });

            // OrderFileDownloadRequest ("{orderId}/history/{fileId}"): a result file of the order.
            app.MapGet("/api/lk/v1/orders/{orderId:long}/history/{fileId}/download", (HttpContext ctx, long orderId, string fileId) =>
                WithOrder(store, ctx, orderId, order =>
                {
                    var file = Store.List(order, "orderResponseFiles").FirstOrDefault(f => Http.Str(f?["id"]) == fileId);
                    // The returned bytes are only the file's name and the order number as UTF-8
                    // text, not a stored document; only the mime type comes from the file's own
                    // entry.
                    return file == null
                        ? Http.Error(404, "NOT_FOUND", "No such file")
                        : Results.Bytes(Encoding.UTF8.GetBytes(Http.Str(file["fileName"]) + " of order " + orderId), Http.Str(file["mimeType"]) ?? "application/octet-stream");
                }));

            // SignDocumentsRequest (link in the query): the signature check of an order's result file.
            app.MapGet("/api/lk/v1/orders/{orderId:long}/edsResult", (HttpContext ctx, long orderId) =>
                WithOrder(store, ctx, orderId, order =>
                {
                    var link = ctx.Request.Query["link"].FirstOrDefault();
                    var file = Store.List(order, "orderResponseFiles").FirstOrDefault(f => Http.Str(f?["link"]) == link);
                    return file?["signature"] == null ? Http.Error(404, "NOT_FOUND", "No signature") : Http.Json(file["signature"].DeepClone());
                }));

            // CancelOrderSMSRequest: sends a new confirmation code to the user's mobile phone (written to
            // the log as "SMS to PHONE: code NNNNNN") and answers the wait before a new code, in
            // milliseconds.
            app.MapPost("/api/lk/v1/orders/{orderId:long}/cancel/sms", (HttpContext ctx, long orderId) =>
                WithOrder(store, ctx, orderId, order =>
                {
                    order["smsCode"] = SmsCode(store, ctx, sms);
                    return Http.Json(JsonValue.Create(ResendInterval));
                }));

            // OrderCancelCheckSMSRequest: the right code is accepted (the app then cancels the order);
            // a wrong one is refused with 409, which the app counts as a failed attempt.
            app.MapGet("/api/lk/v1/orders/{orderId:long}/cancel/sms/{code}", (HttpContext ctx, long orderId, string code) =>
                WithOrder(store, ctx, orderId, order =>
                {
                    if (order["smsCode"] == null || Http.Str(order["smsCode"]) != code)
                    {
                        return Http.Error(409, "WRONG_CODE", "Wrong confirmation code");
                    }
                    order.Remove("smsCode");
                    return Http.Ok();
                }));

            // CancelOrderRequest {reason}.
            app.MapPost("/api/lk/v1/orders/{orderId:long}/cancel", async (HttpContext ctx, long orderId) =>
            {
                var body = await Http.Body(ctx);
                return WithOrder(store, ctx, orderId, order =>
                {
                    Cancel(store, order, Http.Str(body?["reason"]) ?? "Cancelled by the applicant");
                    return Http.Ok();
                });
            });

            // EmailResultRequest {to, links}: the result of a status is sent to the address (kept as sent).
            app.MapPost("/api/lk/v1/orders/{orderId:long}/status/{statusId:long}/mail", async (HttpContext ctx, long orderId, long statusId) =>
            {
                var body = await Http.Body(ctx);
                var to = Http.Str(body?["to"]);
                return WithOrder(store, ctx, orderId, order =>
                {
                    if (string.IsNullOrWhiteSpace(to) || !to.Contains('@'))
                    {
                        return Http.Error(400, "WRONG_EMAIL", "Wrong e-mail address");
                    }
                    // No e-mail is ever sent. The request is only recorded under the order's
                    // "mailed" list, and the check before it accepts any non-blank text that
                    // contains '@'.
                    Store.List(order, "mailed").Add(new JsonObject { ["to"] = to, ["statusId"] = statusId, ["date"] = Now() });
                    return Http.Ok();
                });
            });

            // ThirdPartyOrderRejectRequest / ThirdPartyOrderBlockRequest: the third party's request is
            // rejected (block: and the organisation may send no more).
            app.MapGet("/api/im/v1/requests/{requestId}/{action:regex(^(cancel|block)$)}", (HttpContext ctx, string requestId, string action) =>
                Own(store, ctx, oid =>
                {
                    var order = UserItems(store, oid).Select(x => x["detail"]?["order"] as JsonObject)
                        .FirstOrDefault(o => Http.Str(o?["tpRequestInfo"]?["id"]) == requestId);
                    if (order == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "No such request");
                    }
                    if (action == "block")
                    {
                        order["tpRequestInfo"]["blocked"] = true;
                    }
                    Cancel(store, order, "Rejected by the applicant");
                    return Http.Ok();
                }));

            // GetQuizOfflineRequest / GetQuizOnlineRequest: the survey of the order's (or service's) target.
            app.MapGet("/api/lk/v1/quiz/mkgu/order/{orderId}", (HttpContext ctx, string orderId) =>
                Own(store, ctx, oid => Quiz(store, orderId)));
            app.MapGet("/api/lk/v1/quiz/mkgu/online/{betaId}", (HttpContext ctx, string betaId) =>
                Own(store, ctx, oid => Quiz(store, betaId)));

            // SubmitQuizRequest {orderId, quizCode, serviceId, qaItems}: every required question needs an answer.
            app.MapPost("/api/lk/v1/quiz/MKGU-ORDER-V2/submit", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                return Own(store, ctx, oid =>
                {
                    var quiz = Quizzes(store).FirstOrDefault(q => Http.Str(q["quizCode"]) == Http.Str(body?["quizCode"]));
                    if (quiz == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "No such survey");
                    }
                    var answered = (body["qaItems"] as JsonArray ?? new JsonArray()).Select(a => Http.Str(a?["questionId"])).ToHashSet();
                    var missing = quiz["blocks"].AsArray().SelectMany(b => b["questions"].AsArray())
                        .Where(q => Http.Str(q["required"]) == "true" && !answered.Contains(Http.Str(q["id"])));
                    if (missing.Any())
                    {
                        return Http.Error(400, "REQUIRED", "Answer the required questions");
                    }
                    var answers = body.DeepClone().AsObject();
                    answers["userId"] = oid;
                    answers["date"] = Now();
                    Store.List(store.Table("quiz").AsObject(), "answers").Add(answers);
                    return Http.Ok();
                });
            });

            // GepsGetFileRequest: the letter attachment's bytes.
            app.MapGet("/api/lk/geps/file/download/{attachmentId}", (HttpContext ctx, string attachmentId) =>
                Own(store, ctx, oid =>
                {
                    var file = Attachments(UserItems(store, oid)).FirstOrDefault(a => Http.Str(a["attachmentId"]) == attachmentId);
                    // The bytes are the attachment's stored "content" text encoded as UTF-8, or
                    // nothing when that field is missing, rather than the file's own content.
                    return file == null
                        ? Http.Error(404, "NOT_FOUND", "No such file")
                        : Results.Bytes(Encoding.UTF8.GetBytes(Http.Str(file["content"]) ?? string.Empty), Http.Str(file["mimeType"]) ?? "application/octet-stream");
                }));

            // AttachmentSignatureRequest: the signature of a signed attachment.
            app.MapGet("/api/lk/geps/file/signature/{attachmentId}", (HttpContext ctx, string attachmentId) =>
                Own(store, ctx, oid =>
                {
                    var file = Attachments(UserItems(store, oid)).FirstOrDefault(a => Http.Str(a["attachmentId"]) == attachmentId);
                    return file?["signature"] == null ? Http.Error(404, "NOT_FOUND", "No signature") : Http.Json(file["signature"].DeepClone());
                }));
        }

        /// <summary>
        /// Official e-mail delivery (data/mailsettings.json by user oid): the agreement status and the
        /// delivery addresses.
        /// </summary>
        static void MapMailSettings(WebApplication app, Store store)
        {
            // GepsAgreementStatusRequest: the user's agreement status and addresses; asked with a region
            // (GepsAgreementStatusRegionalRequest), also the hint whether delivery is offered there
            // (data/mailhints.json by region code).
            app.MapGet("/api/lk/geps/rp/json/agreement/status", (HttpContext ctx) =>
                Own(store, ctx, oid =>
                {
                    var answer = MailSettings(store, oid).DeepClone().AsObject();
                    string region = ctx.Request.Query["region"];
                    if (region != null)
                    {
                        answer["hint"] = store.Table("mailhints")[region]?.DeepClone() ?? new JsonObject { ["available"] = false };
                    }
                    return Http.Json(answer);
                }));

            // SetAgreementStatusRequest {status, addresses}: delivery turned on or off, with its addresses.
            app.MapPost("/api/lk/geps/rp/json/agreement", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                return Own(store, ctx, oid =>
                {
                    var status = Http.Str(body?["status"]);
                    if (status == null)
                    {
                        return Http.Error(400, "BAD_STATUS", "No agreement status");
                    }
                    var settings = MailSettings(store, oid);
                    settings["status"] = status;
                    if (body["addresses"] is JsonArray addresses)
                    {
                        settings["addresses"] = addresses.DeepClone();
                    }
                    return Http.Ok();
                });
            });

            // GetAgreementInfoRequest: whether the user accepted the delivery terms.
            app.MapGet("/api/lk/geps/rp/json/agreement/info", (HttpContext ctx) =>
                Own(store, ctx, oid => Http.Json(new JsonObject
                {
                    ["agreement"] = Http.Str(MailSettings(store, oid)["status"]) == "SUBSCRIBED",
                    ["url"] = "http://" + ctx.Request.Host + "/mail/terms",
                    ["disclaimer"] = "Letters from the authorities come to the addresses below."
                })));

            // GetUserAddressesRequest / SetUserAddressesRequest {addresses}.
            app.MapGet("/api/lk/geps/rp/json/addresses", (HttpContext ctx) =>
                Own(store, ctx, oid => Http.Json(new JsonObject { ["addresses"] = Store.List(MailSettings(store, oid), "addresses").DeepClone() })));
            app.MapPost("/api/lk/geps/rp/json/addresses", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                return Own(store, ctx, oid =>
                {
                    if (!(body?["addresses"] is JsonArray addresses))
                    {
                        return Http.Error(400, "NO_ADDRESSES", "No addresses");
                    }
                    MailSettings(store, oid)["addresses"] = addresses.DeepClone();
                    return Http.Json(new JsonObject { ["messageCode"] = "OK" });
                });
            });
        }

        static JsonObject MailSettings(Store store, string oid)
        {
            var table = store.Table("mailsettings").AsObject();
            if (!(table[oid] is JsonObject settings))
            {
                settings = new JsonObject { ["status"] = "UNSUBSCRIBED", ["addresses"] = new JsonArray() };
                table[oid] = settings;
            }
            return settings;
        }

        static IResult Own(Store store, HttpContext ctx, Func<string, IResult> answer)
        {
            lock (store.Lock)
            {
                var session = Http.Session(store, ctx);
                return session == null ? Results.StatusCode(401) : answer(session.Oid);
            }
        }

        static IResult WithOrder(Store store, HttpContext ctx, long orderId, Func<JsonObject, IResult> answer)
        {
            return Own(store, ctx, oid =>
            {
                var order = UserItems(store, oid).Select(x => x["detail"]?["order"] as JsonObject)
                    .FirstOrDefault(o => o != null && Http.Str(o["id"]) == orderId.ToString());
                return order == null ? Http.Error(404, "NOT_FOUND", "No such order") : answer(order);
            });
        }

        static IEnumerable<JsonObject> UserItems(Store store, string oid)
        {
            return store.Feeds.OfType<JsonObject>().Where(x => Http.Str(x["userId"]) == oid);
        }

        static IResult Answer(JsonObject item)
        {
            if (item == null)
            {
                return Http.Error(404, "NOT_FOUND", "No such feed item");
            }
            var answer = item.DeepClone().AsObject();
            answer["mobileTitle"] = item["title"]?.DeepClone();
            return Http.Json(answer);
        }

        static IEnumerable<JsonObject> Attachments(IEnumerable<JsonObject> items)
        {
            return items.SelectMany(x => (x["detail"]?["messages"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                .SelectMany(m => (m["attachments"] as JsonArray ?? new JsonArray()).OfType<JsonObject>());
        }

        static void Cancel(Store store, JsonObject order, string comment)
        {
            var status = new JsonObject
            {
                ["id"] = ++store.NextId,
                ["statusId"] = 5,
                ["title"] = "Cancelled",
                ["comment"] = comment,
                ["sender"] = "user",
                ["date"] = Now()
            };
            Store.List(order, "statuses").Add(status);
            order["orderStatusId"] = 5;
            order["orderStatusName"] = "Cancelled";
            order["currentStatusHistory"] = status.DeepClone();
        }

        /// <summary>The SMS gateway stand-in: a new six-digit code, written to the server's log.</summary>
        static string SmsCode(Store store, HttpContext ctx, ILogger sms)
        {
            var user = Http.SessionUser(store, ctx);
            var mobile = (user?["contacts"] as JsonArray ?? new JsonArray()).FirstOrDefault(c => Http.Str(c?["type"]) == "MBT");
            // No message reaches a phone. The code exists only in the log line and in the order's
            // smsCode field, and the check that follows accepts it for any number of tries until
            // it succeeds.
            var code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            var text = "SMS to " + Http.Str(mobile?["value"]) + ": code " + code;
            if (sms != null)
            {
                sms.LogInformation("{Text}", text);
            }
            else
            {
                Console.WriteLine(text);
            }
            return code;
        }

        static IEnumerable<JsonObject> Quizzes(Store store)
        {
            return store.Table("quiz")["quizzes"].AsArray().OfType<JsonObject>();
        }

        static IResult Quiz(Store store, string targetId)
        {
            var quiz = Quizzes(store).FirstOrDefault(q => ((JsonArray)q["targets"]).Any(t => Http.Str(t) == targetId));
            if (quiz == null)
            {
                return Http.Json(new JsonObject { ["errorDetails"] = "No survey for " + targetId });
            }
            var answer = quiz.DeepClone().AsObject();
            answer.Remove("targets");
            answer["targetId"] = targetId;
            return Http.Json(answer);
        }

        static bool Same(JsonNode value, string type)
        {
            return string.Equals(Http.Str(value)?.Replace("_", string.Empty), type?.Replace("_", string.Empty), StringComparison.OrdinalIgnoreCase);
        }

        static string Now()
        {
            return DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");
        }
    }
}
