// Stand-in for the apps' backend (plain stand-in): the sign-in service — sign, authorize page, token, save-token and session, terminal ping/attach/authmd/push/revoke.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace SolnoLor.Server
{
    public static class SignIn
    {
        /// <summary>The sign-in service's cookie naming the person signed in on the device's browser (set when access is recovered).</summary>
        public const string PersonCookie = "signin_person";

        public static void Map(WebApplication app, Store store)
        {
            // SignRequest (AuthorizationVALNOZOContentProvider.Authorize): the state, secret and time
            // that the app puts into the authorize address and the token call.
            app.MapPost("/auth-provider/mobile/sign", () =>
            {
                lock (store.Lock)
                {
                    var state = Guid.NewGuid().ToString();
                    var secret = Guid.NewGuid().ToString("N");
                    var time = DateTimeOffset.Now.ToString("yyyy.MM.dd HH:mm:ss zzz", CultureInfo.InvariantCulture);
                    store.States[state] = new[] { secret, time };
                    return Http.Json(new JsonObject { ["secret"] = secret, ["stateMarker"] = state, ["time"] = time });
                }
            });

            // The authorize page the web sign-in screen opens (RequestUrls.Valnozo.FatCode): redirects at
            // once to redirect_uri with a fat_code for the person of the service's cookie, else the first
            // user of data/users.json.
            app.MapGet("/aas/oauth2/ac", (HttpContext ctx) =>
            {
                string redirect = ctx.Request.Query["redirect_uri"];
                string state = ctx.Request.Query["state"];
                if (string.IsNullOrEmpty(redirect))
                {
                    return Results.BadRequest();
                }
                lock (store.Lock)
                {
                    string answer;
                    if (state == null || !store.States.ContainsKey(state) || store.Users.Count == 0)
                    {
                        answer = "error=invalid_request&state=" + Uri.EscapeDataString(state ?? string.Empty);
                    }
                    else
                    {
                        var code = Guid.NewGuid().ToString("N");
                        var person = store.User(ctx.Request.Cookies[PersonCookie] ?? string.Empty) ?? store.Users[0].AsObject();
                        store.Codes[code] = new[] { Http.Str(person["oid"]), state };
                        answer = "fat_code=" + code + "&state=" + Uri.EscapeDataString(state);
                    }
                    return Results.Redirect(redirect + (redirect.Contains('?') ? "&" : "?") + answer);
                }
            });

            // The redirect address itself (RequestUrls.RedirectUrl), for a web view that loads it.
            app.MapGet("/tut-nichego-net", () => Results.Content("<html><body>Signed in.</body></html>", "text/html; charset=utf-8"));

            // OauthRequest (form): grant_type fat_code exchanges the code for tokens, refresh_token renews them.
            app.MapPost("/aas/oauth2/te", async (HttpContext ctx) =>
            {
                if (!ctx.Request.HasFormContentType)
                {
                    return Http.Error(400, "invalid_request", "Form body expected.");
                }
                var form = await ctx.Request.ReadFormAsync();
                lock (store.Lock)
                {
                    Token token;
                    if (form["grant_type"] == "refresh_token")
                    {
                        token = store.Tokens.Values.FirstOrDefault(t => t.Refresh == form["refresh_token"]);
                        if (token == null)
                        {
                            return Http.Error(400, "invalid_grant", "Unknown refresh token.");
                        }
                        store.Tokens.Remove(token.Access);
                    }
                    else
                    {
                        string code = form["fat_code"];
                        // A code of a confirmed registration has no state of its own (the app signs after getting it).
                        if (code == null || !store.Codes.TryGetValue(code, out var issued) || (issued[1] != null && issued[1] != form["state"]))
                        {
                            return Http.Error(400, "invalid_grant", "Unknown code or state.");
                        }
                        store.Codes.Remove(code);
                        store.States.Remove(issued[1] ?? form["state"].ToString());
                        token = new Token { Oid = issued[0] };
                    }
                    token.Access = Guid.NewGuid().ToString("N");
                    token.Refresh = Guid.NewGuid().ToString("N");
                    store.Tokens[token.Access] = token;
                    return Http.Json(new JsonObject
                    {
                        ["accessToken"] = token.Access,
                        ["refreshToken"] = token.Refresh,
                        ["oid"] = token.Oid,
                        ["expiresIn"] = 3600
                    });
                }
            });

            // SaveTokensRequest and CreateSessionV2Request (RefreshToken; with orgId for the Business
            // organisation chosen): a portal session for the token's person.
            app.MapPost("/auth-provider/mobile/saveToken", async Task<IResult> (HttpContext ctx) => OpenSession(store, await Http.Body(ctx)));
            app.MapPost("/auth-provider/mobile/v2/createSession", async Task<IResult> (HttpContext ctx) => OpenSession(store, await Http.Body(ctx)));

            // PingRequest: 200 when the token's terminal is attached, 404 when not (the app attaches it).
            app.MapGet("/valnozo-rs/api/public/v1/trm/ping", (HttpContext ctx) =>
                Terminal(store, ctx, token => token.EntToken == null ? Results.NotFound() : Http.Ok()));

            // AttachEntRequest {deviceId}.
            app.MapPost("/valnozo-rs/api/public/v1/trm/attachEnt", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                return Terminal(store, ctx, token =>
                {
                    token.EntToken = Http.Str(body?["deviceId"]) ?? token.EntToken;
                    return Http.Ok();
                });
            });

            // AuthmdRequest {entToken} -> AuthmdResult.
            app.MapPost("/valnozo-rs/api/public/v1/trm/authmd", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                return Terminal(store, ctx, token => Http.Json(new JsonObject { ["entToken"] = token.EntToken ?? Http.Str(body?["entToken"]) }));
            });

            // SendPushTokenRequest {entToken, pushToken, osType}.
            app.MapPost("/valnozo-rs/api/public/v1/trm/push", async (HttpContext ctx) =>
            {
                var body = await Http.Body(ctx);
                return Terminal(store, ctx, token =>
                {
                    token.PushToken = Http.Str(body?["pushToken"]);
                    Console.WriteLine("push token of user " + token.Oid + ": " + token.PushToken);
                    return Http.Ok();
                });
            });

            // RevokeRequest {deviceId} (sign out): drops the person's tokens of that terminal and their sessions.
            app.MapPost("/valnozo-rs/api/public/v1/trm/revoke/{deviceId?}", async (HttpContext ctx, string deviceId) =>
            {
                var body = await Http.Body(ctx);
                return Terminal(store, ctx, token =>
                {
                    var device = Http.Str(body?["deviceId"]) ?? deviceId ?? token.EntToken;
                    foreach (var revoked in store.Tokens.Values.Where(t => t == token || (t.Oid == token.Oid && device != null && t.EntToken == device)).ToList())
                    {
                        store.Tokens.Remove(revoked.Access);
                        foreach (var session in store.Sessions.Values.Where(s => s.Token == revoked).ToList())
                        {
                            store.Sessions.Remove(session.Id);
                        }
                    }
                    return Http.Json(new JsonObject { ["deviceId"] = device });
                });
            });
        }

        /// <summary>
        /// Terminal calls: 401 without a bearer token, 403 for a token the service does not know.
        /// </summary>
        static IResult Terminal(Store store, HttpContext ctx, Func<Token, IResult> answer)
        {
            lock (store.Lock)
            {
                if (ctx.Request.Headers["Authorization"].Count == 0)
                {
                    return Results.StatusCode(401);
                }
                var token = Http.Bearer(store, ctx);
                return token == null ? Results.StatusCode(403) : answer(token);
            }
        }

        /// <summary>
        /// Body {userId, accessToken, id, name, type, entToken[, orgId, branchOid]}: 401 when the token
        /// is unknown or not the person's, 403 when the person is not an employee of an active orgId.
        /// </summary>
        static IResult OpenSession(Store store, JsonNode body)
        {
            lock (store.Lock)
            {
                string access = Http.Str(body?["accessToken"]);
                string oid = Http.Str(body?["userId"]);
                string org = Http.Str(body?["orgId"]);
                if (access == null || !store.Tokens.TryGetValue(access, out var token) || token.Oid != oid)
                {
                    return Http.Error(401, "401", "Token is not valid.");
                }
                if (org != null)
                {
                    var member = Store.List(store.User(oid), "orgs").FirstOrDefault(m => Http.Str(m["oid"]) == org);
                    var organisation = store.Org(org);
                    if (member == null || organisation == null || Http.Str(organisation["active"]) == "false")
                    {
                        return Http.Error(403, "403", "No access to the organisation.");
                    }
                }
                token.EntToken = token.EntToken ?? Http.Str(body["entToken"]);
                var session = new Session { Id = Guid.NewGuid().ToString("N"), Oid = oid, OrgOid = org, BranchOid = Http.Str(body["branchOid"]), Token = token };
                store.Sessions[session.Id] = session;
                return Http.Json(new JsonObject { ["sessionId"] = session.Id, ["accessToken"] = token.Access });
            }
        }
    }
}
