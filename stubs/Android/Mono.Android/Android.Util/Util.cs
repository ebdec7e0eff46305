// Stand-in for Mono.Android (plain host stand-in): Android.Util (Log, display metrics, dimensions, Base64, attribute sets read from layout XML).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Util
{
    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
    }

    /// <summary>Log lines go to Log.Writer when the host sets one; otherwise nowhere.</summary>
    public static class Log
    {
        public static System.IO.TextWriter Writer { get; set; }

        static int Write(LogPriority priority, string tag, string msg)
        {
            var w = Writer;
            if (w != null)
                lock (w)
                    w.WriteLine(priority.ToString()[0] + "/" + tag + ": " + msg);
            // Always returns 0, where Android returns the number of bytes written.
            return 0;
        }

        static string F(string format, object[] args) { return args == null || args.Length == 0 ? format : string.Format(format, args); }

        public static int Debug(string tag, string msg) { return Write(LogPriority.Debug, tag, msg); }
        public static int Debug(string tag, string format, params object[] args) { return Write(LogPriority.Debug, tag, F(format, args)); }
        public static int Info(string tag, string msg) { return Write(LogPriority.Info, tag, msg); }
        public static int Info(string tag, string format, params object[] args) { return Write(LogPriority.Info, tag, F(format, args)); }
        public static int Warn(string tag, string msg) { return Write(LogPriority.Warn, tag, msg); }
        public static int Warn(string tag, string format, params object[] args) { return Write(LogPriority.Warn, tag, F(format, args)); }
        public static int Verbose(string tag, string msg) { return Write(LogPriority.Verbose, tag, msg); }
        public static int Verbose(string tag, string format, params object[] args) { return Write(LogPriority.Verbose, tag, F(format, args)); }
        public static int Error(string tag, string msg) { return Write(LogPriority.Error, tag, msg); }
        public static int Error(string tag, string format, params object[] args) { return Write(LogPriority.Error, tag, F(format, args)); }
        /// <summary>
        /// The throwable's ToString follows a space, where Android adds a new line and the full
        /// stack trace from GetStackTraceString.
        /// </summary>
        public static int Error(string tag, string msg, Java.Lang.Throwable tr) { return Write(LogPriority.Error, tag, msg + " " + tr); }
        public static int Error(string tag, Java.Lang.Throwable tr, string msg) { return Write(LogPriority.Error, tag, msg + " " + tr); }
        public static int WriteLine(LogPriority priority, string tag, string msg) { return Write(priority, tag, msg); }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// These are fixed values of a 160 dpi screen at scale 1, where Android fills them from the
        /// device.
        /// </summary>
        public float Density { get; set; } = 1f;
        public float ScaledDensity { get; set; } = 1f;
        public float Xdpi { get; set; } = 160f;
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    public enum DataType
    {
        Null = 0,
        Attribute = 2,
        String = 3,
        Float = 4,
        Dimension = 5,
    }

    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }
        public int ResourceId { get; set; }
        public DataType Type { get; set; }
        public float Float { get { return BitConverter.Int32BitsToSingle(Data); } }

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    [Flags]
    public enum Base64Flags
    {
        Default = 0,
        NoPadding = 1,
        NoWrap = 2,
        UrlSafe = 8,
    }

    public static class Base64
    {
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var s = Convert.ToBase64String(input);
            if (flags.HasFlag(Base64Flags.UrlSafe))
                s = s.Replace('+', '-').Replace('/', '_');
            if (flags.HasFlag(Base64Flags.NoPadding))
                s = s.TrimEnd('=');
            if (!flags.HasFlag(Base64Flags.NoWrap))
            {
                var sb = new System.Text.StringBuilder();
                for (var i = 0; i < s.Length; i += 76)
                    sb.Append(s, i, Math.Min(76, s.Length - i)).Append('\n');
                s = sb.ToString();
            }
            return s;
        }

        public static byte[] Decode(string str, Base64Flags flags)
        {
            // The flags are ignored: both the standard and URL-safe alphabets are accepted, as is
            // missing padding, and bad input throws FormatException instead of Android's
            // IllegalArgumentException.
            var s = new string(str.Where(c => !char.IsWhiteSpace(c)).ToArray()).Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
        }

        public static byte[] Decode(byte[] input, Base64Flags flags) { return Decode(System.Text.Encoding.ASCII.GetString(input), flags); }
    }

    public interface IAttributeSet : IJavaObject
    {
        string ClassAttribute { get; }
        string IdAttribute { get; }
        int StyleAttribute { get; }
        bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue);
        float GetAttributeFloatValue(string namespaceURI, string attribute, float defaultValue);
        int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceURI, string name);
        int GetIdAttributeResourceValue(int defaultValue);
    }

    /// <summary>The attributes of one layout XML element, handed to view constructors by the inflater.</summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        public const string AndroidNs = "http://schemas.android.com/apk/res/android";
        public const string AutoNs = "http://schemas.android.com/apk/res-auto";

        static readonly Dictionary<string, int> generatedIds = new Dictionary<string, int>();
        static int nextId = 0x7f7f0000;
        readonly List<XAttribute> attributes;

        public XmlAttributeSet(XElement element)
        {
            Element = element;
            attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        public XElement Element { get; private set; }
        public string ClassAttribute { get { return (string)Element.Attribute("class"); } }
        public string IdAttribute { get { return GetAttributeValue(AndroidNs, "id"); } }
        /// <summary>
        /// Always 0, where Android gives the resource of the element's style attribute.
        /// </summary>
        public int StyleAttribute { get { return 0; } }
        public string GetAttributeValue(int index) { return attributes[index].Value; }

        public string GetAttributeValue(string namespaceURI, string name)
        {
            var a = namespaceURI == null
                ? attributes.FirstOrDefault(x => x.Name.LocalName == name)
                : attributes.FirstOrDefault(x => x.Name.LocalName == name && (x.Name.NamespaceName == namespaceURI || (namespaceURI == AutoNs && x.Name.NamespaceName.StartsWith("http://schemas.android.com/apk/res/", StringComparison.Ordinal) && x.Name.NamespaceName != AndroidNs)));
            return a?.Value;
        }

        public bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue)
        {
            var v = GetAttributeValue(namespaceURI, attribute);
            // Only the exact text "true" counts here, where Android also accepts "1" and "TRUE".
            return v == null ? defaultValue : v == "true";
        }

        public float GetAttributeFloatValue(string namespaceURI, string attribute, float defaultValue)
        {
            return float.TryParse(GetAttributeValue(namespaceURI, attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        }

        public int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue)
        {
            // Only plain decimal text parses here; Android also reads hex, octal and # color
            // forms.
            return int.TryParse(GetAttributeValue(namespaceURI, attribute), out var i) ? i : defaultValue;
        }

        public int GetIdAttributeResourceValue(int defaultValue)
        {
            var v = IdAttribute;
            return v == null ? defaultValue : IdValue(v);
        }

        /// <summary>"@+id/name", "@id/name" or "@android:id/name" to an id: the app's Resource.Id value, else one made up for the name.</summary>
        public static int IdValue(string reference)
        {
            var slash = reference.IndexOf('/');
            var name = slash >= 0 ? reference.Substring(slash + 1) : reference;
            if (!reference.Contains("android:"))
            {
                var id = Android.Content.Res.Resources.GetResourceId("Id", name);
                if (id != 0)
                    return id;
            }
            else
            {
                // The platform's own ids (android:id/tabs …): Android.Resource.Id's constant of that name.
                var field = typeof(Android.Resource.Id).GetField(name.Length == 0 ? name : char.ToUpperInvariant(name[0]) + name.Substring(1));
                if (field != null)
                    return (int)field.GetValue(null);
            }
            lock (generatedIds)
            {
                if (!generatedIds.TryGetValue(reference.Contains("android:") ? "android:" + name : name, out var made))
                    generatedIds[reference.Contains("android:") ? "android:" + name : name] = made = nextId++;
                return made;
            }
        }

        /// <summary>"@kind/name" to the app's Resource.Kind.name value.</summary>
        public static int ResourceValue(string reference, int defaultValue)
        {
            if (reference == null || !reference.StartsWith("@", StringComparison.Ordinal) || reference.Contains("android:"))
                return defaultValue;
            var slash = reference.IndexOf('/');
            if (slash < 0)
                return defaultValue;
            var kind = reference.Substring(1, slash - 1).TrimStart('+');
            if (kind == "id")
                return IdValue(reference);
            kind = char.ToUpperInvariant(kind[0]) + kind.Substring(1);
            var id = Android.Content.Res.Resources.GetResourceId(kind, reference.Substring(slash + 1));
            return id == 0 ? defaultValue : id;
        }

        /// <summary>"match_parent", "wrap_content", "12dp", "3px"... to pixels; "@dimen/x" to its value.</summary>
        public static int Dimension(string value, int defaultValue)
        {
            if (string.IsNullOrEmpty(value))
                return defaultValue;
            if (value == "match_parent" || value == "fill_parent")
                return -1;
            if (value == "wrap_content")
                return -2;
            if (value.StartsWith("@dimen/", StringComparison.Ordinal))
                value = Android.Content.Res.Resources.Value("dimen", value.Substring(7));
            if (value == null)
                return defaultValue;
            var number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            if (!float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var f))
                return defaultValue;
            var density = Android.Content.Res.Resources.System.DisplayMetrics.Density;
            // Every unit but px is scaled by Density, so sp, pt, in and mm are all converted as
            // dp, unlike Android's TypedValue rules.
            return (int)(value.EndsWith("px", StringComparison.Ordinal) ? f : f * density + 0.5f);
        }
    }

    public class AndroidException : System.Exception
    {
        public AndroidException() { }
        public AndroidException(string message) : base(message) { }
    }
}
