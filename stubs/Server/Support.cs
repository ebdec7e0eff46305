// Stand-in for the apps' backend (working replacement): messages to support, kept as tickets in the store; a signed-in user's tickets are events of the user's feed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class Support
    {
        /// <summary>Files uploaded by a session (feedback/fupload) and not yet sent with a message or comment.</summary>
        static readonly Dictionary<string, List<JsonObject>> Uploads = new Dictionary<string, List<JsonObject>>();

        public static void Map(WebApplication app, Store store)
        {
            // The seeded tickets of signed-in users are feed events (MESSAGE2, extType SUPPORT, extId = ticket id,
            // listed under the PGU category that the feed asks for).
            foreach (var item in store.Table("support")["feed"].AsArray().OfType<JsonObject>())
            {
                var feedItem = item.DeepClone().AsObject();
                feedItem["date"] = DateTimeOffset.Now.AddDays(-(double)feedItem["daysAgo"]).ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");
                feedItem.Remove("daysAgo");
                store.Feeds.Add(feedItem);
            }

            // CreateMessageRequest (feedback/new): a message to support. Signed out it carries the sender's
            // e-mail, phone and name and is stored as a new open ticket; signed in it becomes a new ticket
            // in the user's feed with the files uploaded before it. A message without text is refused.
            app.MapPost("/api/lk/v1/feedback/new", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                lock (store.Lock)
                {
                    if (body == null || string.IsNullOrWhiteSpace(Http.Str(body["text"])))
                    {
                        return Http.Error(400, "EMPTY_TEXT", "Текст сообщения не заполнен");
                    }
                    var session = Http.Session(store, ctx);
                    var user = session == null ? null : store.User(session.Oid);
                    if (user != null)
                    {
                        NewTicket(store, session.Oid, user, Http.Str(body["subject"]), "MOBILE", Http.Str(body["text"]), Files(session, body));
                        return Http.Ok();
                    }
                    var tickets = store.Table("support")["tickets"].AsArray();
                    var id = tickets.OfType<JsonObject>().Select(t => long.Parse(Http.Str(t["id"]))).DefaultIfEmpty(0).Max() + 1;
                    tickets.Add(new JsonObject
                    {
                        ["id"] = id.ToString(),
                        ["subject"] = Http.Str(body["subject"]),
                        ["text"] = Http.Str(body["text"]),
                        ["email"] = Http.Str(body["email"]),
                        ["phone"] = Http.Str(body["phone"]),
                        ["name"] = Http.Str(body["name"]),
                        ["status"] = "OPEN",
                        ["created"] = Now(),
                        ["comments"] = new JsonArray()
                    });
                    return Http.Ok();
                }
            });

            // The support chat page's form (multipart "message" and "attachment", posted to the page's own address): the
            // message of the page's signed-in user (its userID) with the attached files becomes a new ticket (channel CHAT)
            // in the user's feed, and the page answers with the ticket's number; without text the page shows the refusal.
            app.MapPost("/mobile/pso", async (HttpContext ctx) =>
            {
                var form = await ctx.Request.ReadFormAsync();
                var files = new JsonArray();
                foreach (var file in form.Files.GetFiles("attachment").Where(f => !string.IsNullOrEmpty(f.FileName)))
                {
                    files.Add(Attachment(file.FileName, file.ContentType, file.Length));
                }
                lock (store.Lock)
                {
                    string oid = ctx.Request.Query["userID"];
                    var user = ctx.Request.Query["authenticated"] == "TRUE" ? store.User(oid) : null;
                    if (user == null)
                    {
                        return Results.StatusCode(401);
                    }
                    if (string.IsNullOrWhiteSpace(form["message"]))
                    {
                        return SolnoLor.Server.Files.ChatPage(store, "Текст сообщения не заполнен");
                    }
                    var ticket = NewTicket(store, oid, user, null, "CHAT", form["message"], files);
                    return SolnoLor.Server.Files.ChatPage(store, "Sent: " + Http.Str(ticket["title"]));
                }
            });

            // UploadAttachmentRequest (feedback/fupload, multipart "name" and "file"): kept for the
            // session's next message or comment.
            app.MapPost("/api/lk/v1/feedback/fupload", async (HttpContext ctx) =>
            {
                var form = await ctx.Request.ReadFormAsync();
                var file = form.Files.GetFile("file");
                if (file == null)
                {
                    return Http.Error(400, "NO_FILE", "Файл не передан");
                }
                using var bytes = new MemoryStream();
                await file.CopyToAsync(bytes);
                var name = string.IsNullOrEmpty(file.FileName) ? form["\"name\""].ToString() : file.FileName;
                lock (store.Lock)
                {
                    var session = Http.Session(store, ctx);
                    if (session == null)
                    {
                        return Results.StatusCode(401);
                    }
                    if (!Uploads.TryGetValue(session.Id, out var list))
                    {
                        Uploads[session.Id] = list = new List<JsonObject>();
                    }
                    list.Add(Attachment(name, file.ContentType, bytes.Length));
                    return Http.Ok();
                }
            });

            // CreateCommentaryRequest (feedback/message {msgId, text, uploadedFiles}): the user's comment
            // on the ticket, listed among its events (event_out; support's answers are event_in, status
            // changes status). An empty comment or an unknown ticket is refused.
            app.MapPost("/api/lk/v1/feedback/message", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Signed(store, ctx, (session, user) =>
                {
                    var ticket = Ticket(store, session.Oid, Http.Str(body?["msgId"]));
                    if (ticket == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "Обращение не найдено");
                    }
                    if (string.IsNullOrWhiteSpace(Http.Str(body["text"])))
                    {
                        return Http.Error(400, "EMPTY_TEXT", "Текст сообщения не заполнен");
                    }
                    var msgId = long.Parse(Http.Str(ticket["extId"]));
                    Store.List(ticket["detail"].AsObject(), "events").Add(Event(msgId, "event_out", 2, "Comment", Http.Str(body["text"]), Files(session, body)));
                    ticket["date"] = Now();
                    return Http.Ok();
                });
            });

            // RateMessageRequest (quiz/fnps/submit {evaluation, text, id}): the rating of the answer to the
            // ticket (its number without the INC prefix); a ticket is rated once.
            app.MapPost("/api/lk/v1/quiz/fnps/submit", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                return Http.Signed(store, ctx, (session, user) =>
                {
                    var ticket = Ticket(store, session.Oid, Http.Str(body?["id"]));
                    if (ticket == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "Обращение не найдено");
                    }
                    var detail = ticket["detail"].AsObject();
                    if (detail["feedbackNps"] != null)
                    {
                        return Http.Error(400, "ALREADY_RATED", "Оценка уже поставлена");
                    }
                    if (!int.TryParse(Http.Str(body["evaluation"]), out var evaluation) || evaluation < 1 || evaluation > 5)
                    {
                        return Http.Error(400, "BAD_EVALUATION", "Оценка не выбрана");
                    }
                    detail["feedbackNps"] = new JsonObject { ["evaluation"] = evaluation, ["text"] = Http.Str(body["text"]) };
                    detail["allowNps"] = false;
                    return Http.Ok();
                });
            });
        }

        /// <summary>A new ticket of the signed-in user: a feed event (MESSAGE2, extType SUPPORT) with the message, its files and the status New.</summary>
        static JsonObject NewTicket(Store store, string oid, JsonObject user, string subject, string channel, string text, JsonArray files)
        {
            var msgId = ++store.NextId;
            var ticket = new JsonObject
            {
                ["id"] = ++store.NextId,
                ["userId"] = long.Parse(oid),
                ["feedType"] = "MESSAGE2",
                ["extType"] = "SUPPORT",
                ["category"] = "PGU",
                ["extId"] = msgId.ToString(),
                ["status"] = "New",
                ["title"] = "Support request No. " + msgId,
                ["subTitle"] = text,
                ["unread"] = false,
                ["date"] = Now(),
                ["data"] = new JsonObject(),
                ["detail"] = new JsonObject
                {
                    ["allowNps"] = false,
                    ["message"] = new JsonObject
                    {
                        ["userMsgId"] = msgId,
                        ["skufId"] = "INC" + msgId.ToString("D9"),
                        ["userId"] = long.Parse(oid),
                        ["subject"] = subject,
                        ["channel"] = channel,
                        ["message"] = text,
                        ["lastName"] = Http.Str(user["person"]?["lastName"]),
                        ["firstName"] = Http.Str(user["person"]?["firstName"]),
                        ["middleName"] = Http.Str(user["person"]?["middleName"]),
                        ["files"] = files
                    },
                    ["events"] = new JsonArray(Event(msgId, "status", 1, "New", null, null))
                }
            };
            store.Feeds.Add(ticket);
            return ticket;
        }

        /// <summary>The feed's support filters (the Client's Supports, the Business app's Feedback) list the ticket events.</summary>
        public static bool IsTicket(ICollection<string> types, JsonObject item)
        {
            return (types.Contains("FEEDBACK") || types.Contains("SUPPORTS")) && Http.Str(item["extType"]) == "SUPPORT";
        }

        /// <summary>The user's ticket feed event by its ticket id (leading zeros of a number from the ticket's INC number ignored).</summary>
        static JsonObject Ticket(Store store, string oid, string msgId)
        {
            var id = msgId?.TrimStart('0');
            return store.Feeds.OfType<JsonObject>().FirstOrDefault(x => Http.Str(x["userId"]) == oid
                && string.Equals(Http.Str(x["extType"]), "SUPPORT", StringComparison.OrdinalIgnoreCase) && Http.Str(x["extId"]) == id);
        }

        /// <summary>The files the session uploaded for this message (as many as it names in uploadedFiles), taken from the uploads.</summary>
        static JsonArray Files(Session session, JsonObject body)
        {
            var count = (body["uploadedFiles"] as JsonArray)?.Count ?? 0;
            var files = new JsonArray();
            if (count > 0 && Uploads.TryGetValue(session.Id, out var list))
            {
                foreach (var file in list.Take(count).ToList())
                {
                    files.Add(file);
                    list.Remove(file);
                }
            }
            return files;
        }

        /// <summary>A ticket's or comment's attached file as the app reads it.</summary>
        static JsonObject Attachment(string name, string mime, long size)
        {
            return new JsonObject
            {
                ["name"] = name,
                ["ext"] = Path.GetExtension(name).TrimStart('.'),
                ["mime"] = mime,
                ["size"] = size
            };
        }

        static JsonObject Event(long msgId, string codename, int statusId, string name, string text, JsonArray files)
        {
            return new JsonObject
            {
                ["id"] = msgId * 100 + DateTime.UtcNow.Ticks % 100,
                ["msgId"] = msgId,
                ["created"] = Now(),
                ["unread"] = false,
                ["status"] = new JsonObject { ["codename"] = codename, ["name"] = name, ["closed"] = false, ["id"] = statusId },
                ["text"] = text,
                ["files"] = files
            };
        }

        static string Now()
        {
            return DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");
        }
    }
}
