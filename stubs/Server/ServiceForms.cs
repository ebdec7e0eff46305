// Stand-in for the apps' backend (working replacement): the custom service forms (the INN search form), answered from data/innregister.json.
using System;
using System.Linq;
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
