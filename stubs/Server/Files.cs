// Stand-in for the apps' backend (working replacement): files that the service pages offer for download, from the store.
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class Files
    {
        public static void Map(WebApplication app, Store store)
        {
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
    }
}
