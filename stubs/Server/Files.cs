// Stand-in for the apps' backend (working replacement): the support chat page (its message form and the files it offers for download), from the store.
using System;
using System.Linq;
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class Files
    {
        public static void Map(WebApplication app, Store store)
        {
            // The support chat page (OmniChatWebViewModel's mobile/pso): the chat's files, each a download link.
            app.MapGet("/mobile/pso", () =>
            {
                lock (store.Lock)
                {
                    return ChatPage(store, null);
                }
            });

            // A page's download link: the file's bytes as an attachment (a web view hands it to its download listener); 404 for an unknown name.
            app.MapGet("/files/{name}", (HttpContext ctx, string name) =>
            {
                lock (store.Lock)
                {
                    var file = store.Table("files").AsArray().FirstOrDefault(f => Http.Str(f?["name"]) == name);
                    if (file == null)
                    {
                        return Http.Error(404, "NOT_FOUND", "No such file");
                    }
                    ctx.Response.Headers["Content-Disposition"] = "attachment; filename=" + name;
                    return Results.Bytes(Encoding.UTF8.GetBytes(Http.Str(file["content"]) ?? string.Empty), Http.Str(file["mimeType"]) ?? "application/octet-stream");
                }
            });
        }

        /// <summary>
        /// The chat page: the chat's files as download links and a plain form for a message with an attached file, posted to the
        /// page's own address (Support.cs); a notice (the sent ticket, a refusal) above the form.
        /// </summary>
        public static IResult ChatPage(Store store, string notice)
        {
            var links = string.Concat(store.Table("files").AsArray().Select(f => "<li><a href=\"/files/" + Uri.EscapeDataString(Http.Str(f["name"])) + "\">" + WebUtility.HtmlEncode(Http.Str(f["name"])) + "</a></li>"));
            var form = (notice == null ? string.Empty : "<p>" + WebUtility.HtmlEncode(notice) + "</p>")
                + "<form id=\"chat\" method=\"post\" enctype=\"multipart/form-data\"><textarea name=\"message\"></textarea>"
                + "<input type=\"file\" name=\"attachment\"><input type=\"submit\" value=\"Отправить\"></form>";
            return Results.Content("<html><head><title>Support chat</title></head><body><h1>Support chat</h1><ul>" + links + "</ul>" + form + "</body></html>", "text/html; charset=utf-8");
        }
    }
}
