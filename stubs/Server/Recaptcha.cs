// Stand-in for the reCAPTCHA verifying service (plain stand-in of an outside check): a registration's token passes when it is not empty.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    public static class Recaptcha
    {
        public static void Map(WebApplication app, Store store)
        {
            // GoogleReCaptchaVerifyingRequest (form: secret, response) -> GoogleReCaptchaVerifyingResponse {success}.
            app.MapPost("/recaptcha/api/siteverify", async (HttpContext ctx) =>
            {
                var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
                string token = form?["response"];
                if (string.IsNullOrEmpty(token))
                {
                    token = ctx.Request.Query["response"];
                }
                return Http.Json(new JsonObject { ["success"] = !string.IsNullOrEmpty(token) });
            });
        }
    }
}
