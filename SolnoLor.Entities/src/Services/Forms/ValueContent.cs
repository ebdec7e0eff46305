using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Services.Forms
{
    /// <summary>
    /// Form values by entry (component) id; read and written as a two-level JSON object
    /// {id: {property: value}}.
    /// </summary>
    [JsonConverter(typeof(DraftContentConverter))]
    public class ValueContent
    {
        public Dictionary<string, ValueContentEntry> Entries { get; } = new Dictionary<string, ValueContentEntry>();
    }

    /// <summary>
    /// Property values of one form entry, each kept as its JSON text.
    /// </summary>
    public class ValueContentEntry
    {
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Kind of a form event.
    /// </summary>
    public enum EventType
    {
        Submit,
        Init,
        Change,
        Final
    }
}
