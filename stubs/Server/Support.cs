// Stand-in for the apps' backend (working replacement): messages to support, kept as tickets in the store.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class Support
    {
        public static void Map(WebApplication app, Store store)
        {
            // CreateMessageRequest (feedback/new): a message to support, signed in or with the sender's
            // e-mail, phone and name; stored as a new open ticket. A message without text is refused.
            app.MapPost("/api/lk/v1/feedback/new", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx) as JsonObject;
                lock (store.Lock)
                {
                    if (body == null || string.IsNullOrWhiteSpace(Http.Str(body["text"])))
                    {
                        return Http.Error(400, "EMPTY_TEXT", "Текст сообщения не заполнен");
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
                        ["created"] = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz"),
                        ["comments"] = new JsonArray()
                    });
                    return Http.Ok();
                }
            });
        }
    }
}
