// Stand-in for the apps' backend (working replacement): the Business app's notification plan of the person (event types, their channels), answered from the store.
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolnoLor.Server
{
    /// <summary>
    /// GetNotificationSettingsBusinessRequest / SetNotificationSettingsBusinessRequest ({settings:[{
    /// notificationType, transportCode, enabled}]}): the person's plan, seeded from
    /// data/businessnotifications.json (keyed by oid).
    /// </summary>
    public static class BusinessNotifications
    {
        public static void Map(WebApplication app, Store store)
        {
            foreach (var entry in store.Table("businessnotifications").AsObject())
            {
                var user = store.User(entry.Key);
                if (user == null)
                {
                    continue;
                }
                var own = Store.List(user, "businessNotificationPlan");
                foreach (var item in entry.Value.AsArray())
                {
                    own.Add(item.DeepClone());
                }
            }

            app.MapGet("/api/lk/v1/settings/notifications/usernotificationplan", (HttpContext ctx) => Http.Signed(store, ctx, (session, user) =>
                Http.Json(new JsonObject { ["notificationPlan"] = Store.List(user, "businessNotificationPlan").DeepClone() })));
            app.MapPost("/api/lk/v1/settings/notifications/usernotificationplan", async (HttpContext ctx) =>
            {
                var settings = (await Http.Body(ctx))?["settings"] as JsonArray;
                return Http.Signed(store, ctx, (session, user) =>
                {
                    foreach (var change in settings ?? new JsonArray())
                    {
                        var plan = Store.List(user, "businessNotificationPlan").FirstOrDefault(p => Http.Str(p["notificationEventType"]?["code"]) == Http.Str(change["notificationType"]));
                        var transport = Http.Str(change["transportCode"]);
                        if (plan == null || transport == null || !Store.List(plan["notificationEventType"].AsObject(), "allowedTransport").Any(t => Http.Str(t) == transport))
                        {
                            return Http.Error(400, "BAD_REQUEST", "Неизвестная настройка");
                        }
                        var selected = Store.List(plan.AsObject(), "selectedTransport");
                        var present = selected.FirstOrDefault(t => Http.Str(t) == transport);
                        if (change["enabled"]?.GetValue<bool>() == true && present == null)
                        {
                            selected.Add(transport);
                        }
                        else if (change["enabled"]?.GetValue<bool>() != true && present != null)
                        {
                            selected.Remove(present);
                        }
                    }
                    return Http.Ok();
                });
            });
        }
    }
}
