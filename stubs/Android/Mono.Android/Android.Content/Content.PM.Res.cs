// Stand-in for Mono.Android (plain host stand-in): Android.Content.PM and Android.Content.Res (package info, resources read from the Resources folder of the app or of the app installed beside it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1,
        User = 2,
        Sensor = 4,
        Locked = 14,
    }

    public enum LaunchMode
    {
        SingleTop = 1,
        SingleInstance = 3,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        Receivers = 2,
        Services = 4,
        Providers = 8,
        Intent = 32,
        MatchDefaultOnly = 65536,
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; set; }
        public string PackageName { get; set; }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>
        /// Never throws for an unknown package name, unlike Android's NameNotFoundException. Every
        /// name gets the app assembly's version, so version 2.3.7 gives VersionName "2.3" and
        /// VersionCode 7, and with no assembly the result is "1.0" and 1.
        /// </summary>
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var version = Android.App.Application.AppAssembly?.GetName().Version;
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = version == null ? "1.0" : version.Major + "." + version.Minor,
                VersionCode = version == null ? 1 : Math.Max(1, version.Build),
            };
        }

        /// <summary>
        /// Always null in this stub, unlike Android, which returns the best matching activity when
        /// one exists.
        /// </summary>
        public virtual ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags)
        {
            return null;
        }

        /// <summary>
        /// Always an empty list here, whatever the intent, unlike Android, which lists the matching
        /// activities.
        /// </summary>
        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            return new List<ResolveInfo>();
        }

        /// <summary>No other app is installed on this device.</summary>
        public virtual Intent GetLaunchIntentForPackage(string packageName)
        {
            return null;
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Portrait = 1,
    }

    [Flags]
    public enum ScreenLayout
    {
        SizeNormal = 2,
    }

    [Flags]
    public enum UiMode
    {
        NightNo = 16,
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeNormal;
        public UiMode UiMode { get; set; } = UiMode.NightNo;
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        string Folder { get { return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Android.App.Application.ResourcesDirectory ?? "."), "Assets"); } }

        /// <summary>
        /// Reads from an Assets folder beside the Resources folder. A missing file throws .NET's
        /// FileNotFoundException from File.OpenRead rather than the Java.IO.IOException Android
        /// gives.
        /// </summary>
        public System.IO.Stream Open(string fileName)
        {
            return System.IO.File.OpenRead(System.IO.Path.Combine(Folder, fileName));
        }

        public string[] List(string path)
        {
            var dir = System.IO.Path.Combine(Folder, path ?? string.Empty);
            return System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFileSystemEntries(dir).Select(System.IO.Path.GetFileName).ToArray() : new string[0];
        }
    }

    /// <summary>
    /// Unlike Android, no styled values are read: every getter ignores the index and returns its
    /// default, null or false, and Length is 0.
    /// </summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly Android.Util.IAttributeSet attrs;

        internal TypedArray(Android.Util.IAttributeSet attrs) { this.attrs = attrs; }

        public int Length() { return 0; }
        public bool HasValue(int index) { return false; }
        public string GetString(int index) { return null; }
        public string GetText(int index) { return null; }
        public bool GetBoolean(int index, bool defValue) { return defValue; }
        public int GetInt(int index, int defValue) { return defValue; }
        public int GetInteger(int index, int defValue) { return defValue; }
        public float GetFloat(int index, float defValue) { return defValue; }
        public float GetDimension(int index, float defValue) { return defValue; }
        public int GetDimensionPixelSize(int index, int defValue) { return defValue; }
        public Android.Graphics.Color GetColor(int index, Android.Graphics.Color defValue) { return defValue; }
        public Android.Graphics.Color GetColor(int index, int defValue) { return new Android.Graphics.Color(defValue); }
        public int GetResourceId(int index, int defValue) { return defValue; }
        public int GetIndex(int at) { return at; }
        public Android.Graphics.Drawables.Drawable GetDrawable(int index) { return null; }
        public ColorStateList GetColorStateList(int index) { return null; }
        public void Recycle() { }
    }

    public class ColorStateList : Java.Lang.Object
    {
        readonly int color;

        /// <summary>
        /// Keeps only the first color and ignores the states, so every state gets that one color.
        /// </summary>
        public ColorStateList(int[][] states, int[] colors) { color = colors != null && colors.Length > 0 ? colors[0] : 0; }

        public static ColorStateList ValueOf(Android.Graphics.Color color) { return new ColorStateList(null, new[] { color.ToArgb() }); }

        public int DefaultColor { get { return color; } }
    }

    public class Resources : Java.Lang.Object
    {
        static readonly Resources system = new Resources();
        static readonly Dictionary<Assembly, Dictionary<string, string>> values = new Dictionary<Assembly, Dictionary<string, string>>();

        /// <summary>Another installed app's resources (null: the running app's).</summary>
        readonly Assembly assembly;
        readonly string directory;

        public Resources() { }

        /// <summary>The resources of an app beside the running one: its Resource constants and its Resources folder.</summary>
        internal Resources(Assembly assembly, string directory)
        {
            this.assembly = assembly;
            this.directory = directory;
        }

        public static Resources System { get { return system; } }

        public virtual Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public virtual Configuration Configuration { get; } = new Configuration();

        /// <summary>Name of the app's Resource.KIND constant with this id, found by reflection on the app assembly.</summary>
        public static string GetResourceName(string kind, int id)
        {
            return NameIn(null, kind, id);
        }

        static string NameIn(Assembly asm, string kind, int id)
        {
            var type = FindResourceClass(kind, asm);
            if (type == null)
                return null;
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                if (f.FieldType == typeof(int) && (int)f.GetValue(null) == id)
                    return f.Name;
            return null;
        }

        /// <summary>Value of the app's Resource.KIND.NAME constant, or 0.</summary>
        public static int GetResourceId(string kind, string name)
        {
            var f = FindResourceClass(kind)?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return f != null && f.FieldType == typeof(int) ? (int)f.GetValue(null) : 0;
        }

        static Type FindResourceClass(string kind, Assembly asm = null)
        {
            asm = asm ?? Android.App.Application.AppAssembly;
            if (asm == null)
                return null;
            Type[] types;
            try
            {
                types = asm.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => t.Name == "Resource" && t.DeclaringType == null)
                .Select(t => t.GetNestedType(kind, BindingFlags.Public))
                .FirstOrDefault(t => t != null);
        }

        string Value(string kind, int id)
        {
            var name = NameIn(assembly, kind == "bool" ? "Boolean" : kind == "integer" ? "Integer" : kind == "dimen" ? "Dimension" : kind == "color" ? "Color" : "String", id);
            return name == null ? null : Value(kind, name, assembly, directory);
        }

        internal static string Value(string kind, string name, Assembly asm = null, string resources = null)
        {
            if (asm == null)
            {
                asm = Android.App.Application.AppAssembly;
                resources = Android.App.Application.ResourcesDirectory;
            }
            Dictionary<string, string> map;
            lock (values)
            {
                if (asm != null && values.TryGetValue(asm, out map))
                    return map.TryGetValue(kind + "/" + name, out var known) ? known : null;
                map = new Dictionary<string, string>();
                var dir = resources == null ? null : global::System.IO.Path.Combine(resources, "values");
                if (dir != null && global::System.IO.Directory.Exists(dir))
                {
                    foreach (var file in global::System.IO.Directory.GetFiles(dir, "*.xml"))
                    {
                        foreach (var e in XDocument.Load(file).Root.Elements())
                        {
                            var n = (string)e.Attribute("name");
                            if (n != null)
                                map[e.Name.LocalName + "/" + n] = Unescape(e.Value);
                        }
                    }
                }
                if (asm != null)
                    values[asm] = map;
            }
            return map.TryGetValue(kind + "/" + name, out var v) ? v : null;
        }

        static string Unescape(string s)
        {
            s = s.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                s = s.Substring(1, s.Length - 2);
            return s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@").Replace("\\?", "?");
        }

        /// <summary>Resolves "@string/name" style references; other text comes back as it is.</summary>
        public static string ResolveText(string text)
        {
            if (text == null || !text.StartsWith("@string/", StringComparison.Ordinal))
                return text;
            return Value("string", text.Substring("@string/".Length)) ?? string.Empty;
        }

        /// <summary>
        /// Only %s, %d, %f, %S and %% are translated, and flags, width and precision are dropped.
        /// For example, "%1$.2f" becomes "{0}" and the argument's own text is printed, unlike
        /// Android, which rounds to two decimals; %S is not upper-cased.
        /// </summary>
        static string JavaFormat(string format, object[] args)
        {
            if (format == null || args == null || args.Length == 0)
                return format;
            var next = 0;
            var net = global::System.Text.RegularExpressions.Regex.Replace(format.Replace("{", "{{").Replace("}", "}}"), @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.\d+)?([sdfS%])", m =>
            {
                if (m.Groups[2].Value == "%")
                    return "%";
                var index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                return "{" + index + "}";
            });
            return string.Format(net, args);
        }

        public virtual string GetString(int id)
        {
            var v = Value("string", id);
            if (v == null)
                throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
            return v;
        }

        public virtual string GetString(int id, params Java.Lang.Object[] formatArgs)
        {
            return JavaFormat(GetString(id), formatArgs?.Select(a => (object)a?.ToString()).ToArray());
        }

        public virtual string GetText(int id) { return GetString(id); }

        /// <summary>
        /// The quantity is ignored, unlike Android, which picks the plurals item for it.
        /// </summary>
        public virtual string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs)
        {
            return JavaFormat(Value("plurals", GetResourceName("Plurals", id) ?? string.Empty) ?? string.Empty, formatArgs?.Select(a => (object)a?.ToString()).ToArray());
        }

        /// <summary>
        /// Always empty, unlike Android, which returns the string-array resource.
        /// </summary>
        public virtual string[] GetStringArray(int id) { return new string[0]; }

        public virtual bool GetBoolean(int id) { return Value("bool", id) == "true"; }

        public virtual int GetInteger(int id) { int.TryParse(Value("integer", id), out var i); return i; }

        /// <summary>
        /// Only the leading number is read, and it is always multiplied by Density whatever the
        /// unit. At density 2, both "12dp" and "12px" give 24, whereas Android leaves px unscaled.
        /// </summary>
        public virtual float GetDimension(int id)
        {
            var v = Value("dimen", id);
            if (v == null)
                return 0f;
            float.TryParse(new string(v.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out var f);
            return f * DisplayMetrics.Density;
        }

        public virtual int GetDimensionPixelSize(int id) { return (int)(GetDimension(id) + 0.5f); }

        /// <summary>
        /// Always color 0, whatever the id, unlike Android, which returns the color resource.
        /// </summary>
        public virtual Android.Graphics.Color GetColor(int id) { return new Android.Graphics.Color(0); }

        public virtual Android.Graphics.Color GetColor(int id, Theme theme) { return GetColor(id); }

        public virtual ColorStateList GetColorStateList(int id) { return new ColorStateList(null, new[] { 0 }); }

        /// <summary>
        /// Always a new ColorDrawable, whatever the id.
        /// </summary>
        public virtual Android.Graphics.Drawables.Drawable GetDrawable(int id) { return new Android.Graphics.Drawables.ColorDrawable(); }

        public virtual Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme) { return GetDrawable(id); }

        /// <summary>
        /// defPackage is ignored and defType is only capitalized ("string" gives String). A name in
        /// "type/name" form is not split as Android does.
        /// </summary>
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            var kind = defType == null ? null : char.ToUpperInvariant(defType[0]) + defType.Substring(1);
            return kind == null ? 0 : GetResourceId(kind, name);
        }

        public Theme NewTheme() { return new Theme(); }

        public sealed class Theme : Java.Lang.Object
        {
            /// <summary>
            /// Always false, so no theme attribute ever resolves here.
            /// </summary>
            public bool ResolveAttribute(int resid, Android.Util.TypedValue outValue, bool resolveRefs) { return false; }
            public TypedArray ObtainStyledAttributes(int[] attrs) { return new TypedArray(null); }
            public TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) { return new TypedArray(set); }
            public void ApplyStyle(int resId, bool force) { }
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string name) : base(name) { }
        }
    }
}
