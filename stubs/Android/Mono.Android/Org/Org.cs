// Stand-in for Mono.Android (plain host stand-in): Org.Json (over System.Text.Json), Org.Xml.Sax and Org.W3c.Dom types named by the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Android.Runtime;

namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    public class JSONObject : Java.Lang.Object
    {
        internal readonly JsonObject node;

        public JSONObject() { node = new JsonObject(); }

        public JSONObject(string json)
        {
            try
            {
                node = JsonNode.Parse(json) as JsonObject;
            }
            catch (System.Text.Json.JsonException e)
            {
                throw new JSONException(e.Message);
            }
            if (node == null)
                throw new JSONException("Value is not a JSONObject");
        }

        internal JSONObject(JsonObject node) { this.node = node; }

        JsonNode Required(string name)
        {
            if (!node.TryGetPropertyValue(name, out var v) || v == null)
                throw new JSONException("No value for " + name);
            return v;
        }

        public bool Has(string name) { return node.ContainsKey(name); }
        public bool IsNull(string name) { return !node.TryGetPropertyValue(name, out var v) || v == null; }
        public int Length() { return node.Count; }
        public IEnumerable<string> Keys() { return node.Select(kv => kv.Key).ToList(); }

        public string GetString(string name) { var v = Required(name); return v is JsonValue jv && jv.TryGetValue<string>(out var s) ? s : v.ToJsonString(); }
        public int GetInt(string name) { return (int)GetDouble(name); }
        public long GetLong(string name) { return (long)GetDouble(name); }
        /// <summary>
        /// Only a JSON true or false is read. Java also accepts the strings "true" and "false",
        /// which throw JSONException here.
        /// </summary>
        public bool GetBoolean(string name) { try { return Required(name).GetValue<bool>(); } catch (InvalidOperationException) { throw new JSONException(name + " is not a boolean"); } }

        public double GetDouble(string name)
        {
            var v = Required(name);
            if (v is JsonValue jv)
            {
                if (jv.TryGetValue<double>(out var d))
                    return d;
                if (jv.TryGetValue<string>(out var s) && double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                    return d;
            }
            throw new JSONException(name + " is not a number");
        }

        public JSONObject GetJSONObject(string name) { return Required(name) is JsonObject o ? new JSONObject(o) : throw new JSONException(name + " is not a JSONObject"); }
        public JSONArray GetJSONArray(string name) { return Required(name) is JsonArray a ? new JSONArray(a) : throw new JSONException(name + " is not a JSONArray"); }
        public JSONObject OptJSONObject(string name) { return node.TryGetPropertyValue(name, out var v) && v is JsonObject o ? new JSONObject(o) : null; }
        public string OptString(string name) { return OptString(name, string.Empty); }
        public string OptString(string name, string fallback) { try { return Has(name) && !IsNull(name) ? GetString(name) : fallback; } catch (JSONException) { return fallback; } }

        public JSONObject Put(string name, string value) { node[name] = value; return this; }
        public JSONObject Put(string name, int value) { node[name] = value; return this; }
        public JSONObject Put(string name, long value) { node[name] = value; return this; }
        public JSONObject Put(string name, double value) { node[name] = value; return this; }
        public JSONObject Put(string name, bool value) { node[name] = value; return this; }
        /// <summary>
        /// In this overload and the next, a null value stores JSON null, so Has stays true, where
        /// Java removes the name. A non-null value is deep-copied, so later changes to it do not
        /// show up here as they do in Java.
        /// </summary>
        public JSONObject Put(string name, JSONObject value) { node[name] = value?.node.DeepClone(); return this; }
        public JSONObject Put(string name, JSONArray value) { node[name] = value?.node.DeepClone(); return this; }
        /// <summary>
        /// This always returns null; Java returns the value that was removed.
        /// </summary>
        public Java.Lang.Object Remove(string name) { node.Remove(name); return null; }

        public override string ToString() { return node.ToJsonString(); }
    }

    public class JSONArray : Java.Lang.Object
    {
        internal readonly JsonArray node;

        public JSONArray() { node = new JsonArray(); }

        public JSONArray(string json)
        {
            try
            {
                node = JsonNode.Parse(json) as JsonArray;
            }
            catch (System.Text.Json.JsonException e)
            {
                throw new JSONException(e.Message);
            }
            if (node == null)
                throw new JSONException("Value is not a JSONArray");
        }

        internal JSONArray(JsonArray node) { this.node = node; }

        public int Length() { return node.Count; }

        JsonNode At(int index)
        {
            if (index < 0 || index >= node.Count || node[index] == null)
                throw new JSONException("Index " + index + " out of range");
            return node[index];
        }

        public string GetString(int index) { var v = At(index); return v is JsonValue jv && jv.TryGetValue<string>(out var s) ? s : v.ToJsonString(); }
        /// <summary>
        /// A number held as a string fails here instead of being converted, as JSONObject.GetInt
        /// and Java convert it.
        /// </summary>
        public int GetInt(int index) { return (int)At(index).GetValue<double>(); }
        public double GetDouble(int index) { return At(index).GetValue<double>(); }
        public JSONObject GetJSONObject(int index) { return At(index) is JsonObject o ? new JSONObject(o) : throw new JSONException("Value at " + index + " is not a JSONObject"); }
        public JSONArray GetJSONArray(int index) { return At(index) is JsonArray a ? new JSONArray(a) : throw new JSONException("Value at " + index + " is not a JSONArray"); }
        public JSONObject OptJSONObject(int index) { return index >= 0 && index < node.Count && node[index] is JsonObject o ? new JSONObject(o) : null; }
        public string OptString(int index) { try { return GetString(index); } catch (JSONException) { return string.Empty; } }

        public JSONArray Put(string value) { node.Add(value); return this; }
        public JSONArray Put(int value) { node.Add(value); return this; }
        public JSONArray Put(double value) { node.Add(value); return this; }
        public JSONArray Put(bool value) { node.Add(value); return this; }
        /// <summary>
        /// The value is deep-copied like JSONObject.Put, where Java keeps the same object.
        /// </summary>
        public JSONArray Put(JSONObject value) { node.Add(value?.node.DeepClone()); return this; }

        public override string ToString() { return node.ToJsonString(); }
    }
}

namespace Org.Xml.Sax
{
    public interface IXMLReader : IJavaObject
    {
        Java.Lang.Object GetProperty(string name);
    }

    public class InputSource : Java.Lang.Object
    {
        public InputSource() { }
        public InputSource(string systemId) { SystemId = systemId; }
        public InputSource(System.IO.Stream byteStream) { ByteStream = byteStream; }
        public string SystemId { get; set; }
        public System.IO.Stream ByteStream { get; set; }
        public string Encoding { get; set; }
    }
}

namespace Org.Xml.Sax.Helpers
{
    /// <summary>
    /// Only constructors are declared; Java's DefaultHandler also has empty SAX callback methods
    /// for subclasses to override.
    /// </summary>
    public class DefaultHandler : Java.Lang.Object
    {
        public DefaultHandler() { }
        protected DefaultHandler(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Org.W3c.Dom
{
    public interface INode : IJavaObject
    {
    }

    public interface IDocument : INode
    {
    }
}
