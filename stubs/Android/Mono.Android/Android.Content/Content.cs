// Stand-in for Mono.Android (plain host stand-in): Android.Content (Context, Intent, shared preferences persisted to a file, receivers and broadcasts, services started, content providers of the app and of the app installed beside it, dialogs' interfaces).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        GrantWriteUriPermission = 0x2,
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ExcludeFromRecents = 0x00800000,
        BroughtToFront = 0x00400000,
        ClearWhenTaskReset = 0x00080000,
        ReorderToFront = 0x00020000,
    }

    public enum IntentUriType
    {
        None = 0,
        Scheme = 1,
    }

    [Flags]
    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    [Flags]
    public enum Bind
    {
        None = 0,
    }

    public enum TrimMemory
    {
        Moderate = 60,
        Background = 40,
        RunningModerate = 5,
    }

    public interface IComponentCallbacks : IJavaObject
    {
        void OnConfigurationChanged(Android.Content.Res.Configuration newConfig);
        void OnLowMemory();
    }

    public interface IComponentCallbacks2 : IComponentCallbacks
    {
        void OnTrimMemory(TrimMemory level);
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string AccessibilityService = "accessibility";
        public const string AlarmService = "alarm";
        public const string AudioService = "audio";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string DownloadService = "download";
        public const string FingerprintService = "fingerprint";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string TelephonyService = "phone";
        public const string VibratorService = "vibrator";
        public const string WifiService = "wifi";
        public const string WindowService = "window";
        public const string PrintService = "print";
        public const string JobSchedulerService = "jobscheduler";

        static readonly Dictionary<string, string> serviceTypes = new Dictionary<string, string>
        {
            { AccessibilityService, "Android.Views.Accessibility.AccessibilityManager" },
            { AlarmService, "Android.App.AlarmManager" },
            { AudioService, "Android.Media.AudioManager" },
            { ClipboardService, "Android.Content.ClipboardManager" },
            { ConnectivityService, "Android.Net.ConnectivityManager" },
            { DownloadService, "Android.App.DownloadManager" },
            { FingerprintService, "Android.Hardware.Fingerprints.FingerprintManager" },
            { InputMethodService, "Android.Views.InputMethods.InputMethodManager" },
            { KeyguardService, "Android.App.KeyguardManager" },
            { LocationService, "Android.Locations.LocationManager" },
            { NotificationService, "Android.App.NotificationManager" },
            { PowerService, "Android.OS.PowerManager" },
            { TelephonyService, "Android.Telephony.TelephonyManager" },
            { VibratorService, "Android.OS.Vibrator" },
            { WifiService, "Android.Net.Wifi.WifiManager" },
            { WindowService, "Android.Views.IWindowManager" },
            { PrintService, "Android.Print.PrintManager" },
            { JobSchedulerService, "Android.App.Job.JobScheduler" },
        };

        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();

        protected Context() { }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public virtual Android.Content.Res.Resources Resources { get { return Android.Content.Res.Resources.System; } }
        public virtual Context ApplicationContext { get { return (Context)Android.App.Application.Context ?? this; } }
        public virtual string PackageName { get { return Android.App.Application.PackageNameValue; } }
        public virtual Android.Content.PM.PackageManager PackageManager { get { return Android.Content.PM.PackageManager.Instance; } }
        public virtual ContentResolver ContentResolver { get { return ContentResolver.Instance; } }
        public virtual Android.Content.Res.AssetManager Assets { get { return Android.Content.Res.AssetManager.Instance; } }
        public virtual Android.Content.Res.Resources.Theme Theme { get { return Resources.NewTheme(); } }
        public virtual Android.Content.PM.ApplicationInfo ApplicationInfo { get { return new Android.Content.PM.ApplicationInfo { PackageName = PackageName }; } }

        public virtual Java.IO.File FilesDir { get { return Android.App.Application.GetDataFolder("files"); } }

        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            return Android.App.Application.GetDataFolder(type == null ? "external/files" : "external/files/" + type);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService)
                return Android.Views.LayoutInflater.From(this);
            lock (services)
            {
                if (services.TryGetValue(name, out var service))
                    return service;
                if (serviceTypes.TryGetValue(name, out var typeName))
                {
                    var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
                    if (type != null && !type.IsAbstract && !type.IsInterface)
                        service = (Java.Lang.Object)Activator.CreateInstance(type, true);
                    else if (name == WindowService)
                        service = new Android.Views.WindowManagerImpl();
                }
                services[name] = service;
                return service;
            }
        }

        public string GetString(int resId) { return Resources.GetString(resId); }
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) { return Resources.GetString(resId, formatArgs); }
        public Java.Lang.ICharSequence GetText(int resId) { return new Java.Lang.String(Resources.GetString(resId)); }
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) { return Resources.GetDrawable(id); }
        public Android.Graphics.Color GetColor(int id) { return Resources.GetColor(id); }

        /// <summary>
        /// The attribute and style arguments are ignored; each call gives a TypedArray that returns
        /// only defaults.
        /// </summary>
        public Android.Content.Res.TypedArray ObtainStyledAttributes(int[] attrs) { return new Android.Content.Res.TypedArray(null); }
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) { return new Android.Content.Res.TypedArray(set); }
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) { return new Android.Content.Res.TypedArray(set); }
        public Android.Content.Res.TypedArray ObtainStyledAttributes(int resid, int[] attrs) { return new Android.Content.Res.TypedArray(null); }

        /// <summary>
        /// The mode is ignored.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Get(name);
        }

        public virtual void StartActivity(Intent intent)
        {
            Android.App.Application.RequestActivity(this, intent, -1, null);
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        /// <summary>
        /// The options are ignored.
        /// </summary>
        public virtual void StartActivity(Intent intent, Bundle options)
        {
            StartActivity(intent);
        }

        /// <summary>
        /// Always returns null, never a sticky broadcast as Android can.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            if (receiver != null)
                Android.App.Application.Receivers[receiver] = filter;
            return null;
        }

        /// <summary>
        /// Removing a receiver that was never registered does nothing here, unlike Android, which
        /// throws IllegalArgumentException.
        /// </summary>
        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            Android.App.Application.Receivers.Remove(receiver);
        }

        /// <summary>Delivers the intent on the UI thread to the receivers registered for its action, then to the app's [BroadcastReceiver] classes whose [IntentFilter] names it (a new one each time).</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            Android.App.Application.UiQueue.Post(() =>
            {
                foreach (var registered in Android.App.Application.Receivers.Where(r => r.Value == null || r.Value.Matches(intent)).Select(r => r.Key).ToList())
                    registered.OnReceive(this, intent);
                foreach (var type in Android.App.Application.AppTypes<BroadcastReceiver>().Where(t => t.IsDefined(typeof(BroadcastReceiverAttribute), false)
                    && t.GetCustomAttributes(typeof(Android.App.IntentFilterAttribute), false).Cast<Android.App.IntentFilterAttribute>().Any(f => f.Actions?.Contains(intent.Action) == true)))
                    ((BroadcastReceiver)Activator.CreateInstance(type, true)).OnReceive(this, intent);
            });
        }

        /// <summary>Starts the intent's service on the UI thread: an IntentService handles the intent and stops.</summary>
        public virtual ComponentName StartService(Intent service)
        {
            // Each call creates a new service instance, unlike Android, which keeps one running
            // service and delivers later intents to it.
            var type = service?.ComponentType;
            if (type == null || !typeof(Android.App.Service).IsAssignableFrom(type))
                return null;
            Android.App.Application.UiQueue.Post(() => ((Android.App.Service)Activator.CreateInstance(type, true)).Start(service));
            return service.Component;
        }

        /// <summary>
        /// Every permission is reported as granted.
        /// </summary>
        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission)
        {
            return Android.Content.PM.Permission.Granted;
        }

        /// <summary>
        /// Does nothing, so registered callbacks are never called.
        /// </summary>
        public virtual void RegisterComponentCallbacks(IComponentCallbacks callback) { }
    }

    /// <summary>
    /// Keeps the base context but forwards nothing to it, unlike Android's ContextWrapper, which
    /// delegates every call to its base. All members come from Context's own defaults.
    /// </summary>
    public class ContextWrapper : Context
    {
        Context baseContext;

        public ContextWrapper(Context @base) { baseContext = @base; }

        protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Context BaseContext { get { return baseContext; } }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public ComponentName(Context pkg, Java.Lang.Class cls) : this(pkg?.PackageName, cls.Name)
        {
        }

        public ComponentName(Context pkg, string cls) : this(pkg?.PackageName, cls)
        {
        }

        public string PackageName { get; private set; }
        public string ClassName { get; private set; }
    }

    public class Intent : Java.Lang.Object, IParcelable, Java.Lang.ICloneable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionEdit = "android.intent.action.EDIT";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionInsert = "android.intent.action.INSERT";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        Bundle extras;
        readonly List<string> categories = new List<string>();

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            SetClass(packageContext, type);
        }

        public Intent(Context packageContext, Java.Lang.Class cls)
        {
            SetClass(packageContext, cls.Type);
        }

        public Intent(Intent o)
        {
            if (o == null)
                return;
            Action = o.Action;
            Data = o.Data;
            Type = o.Type;
            Flags = o.Flags;
            Component = o.Component;
            Package = o.Package;
            ComponentType = o.ComponentType;
            categories.AddRange(o.categories);
            if (o.extras != null)
                extras = new Bundle(o.extras);
        }

        public Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public string Package { get; set; }
        public ActivityFlags Flags { get; set; }
        public ComponentName Component { get; set; }
        public ICollection<string> Categories { get { return categories; } }
        public Intent Selector { get; set; }
        public void SetSelector(Intent selector) { Selector = selector; }

        /// <summary>The managed type named by SetClass / the (Context, Type) constructor, for the host to start.</summary>
        public Type ComponentType { get; private set; }

        public Bundle Extras { get { return extras == null ? null : new Bundle(extras); } }

        Bundle E { get { return extras ?? (extras = new Bundle()); } }

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            Component = new ComponentName(packageContext, Java.Lang.Class.FromType(type));
            return this;
        }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public Intent SetType(string type) { Type = type; Data = null; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent AddCategory(string category) { if (!categories.Contains(category)) categories.Add(category); return this; }
        public bool HasCategory(string category) { return categories.Contains(category); }
        public bool HasExtra(string name) { return extras != null && extras.ContainsKey(name); }
        public Intent PutExtras(Bundle extras) { E.PutAll(extras); return this; }
        public Intent PutExtras(Intent src) { if (src.extras != null) E.PutAll(src.extras); return this; }

        public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { E.PutLong(name, value); return this; }
        public Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, float value) { E.PutFloat(name, value); return this; }
        public Intent PutExtra(string name, double value) { E.PutDouble(name, value); return this; }
        public Intent PutExtra(string name, byte[] value) { E.PutByteArray(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { E.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, int[] value) { E.PutIntArray(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { E.PutBundle(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { E.PutParcelable(name, value); return this; }
        public Intent PutExtra(string name, IParcelable[] value) { E.PutRaw(name, value); return this; }
        public Intent PutExtra(string name, Java.IO.ISerializable value) { E.PutSerializable(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) { E.PutString(name, value?.ToString()); return this; }
        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) { E.PutRaw(name, value); return this; }

        public string GetStringExtra(string name) { return extras?.GetString(name); }
        public int GetIntExtra(string name, int defaultValue) { return extras == null ? defaultValue : extras.GetInt(name, defaultValue); }
        public bool GetBooleanExtra(string name, bool defaultValue) { return extras == null ? defaultValue : extras.GetBoolean(name, defaultValue); }
        public IList<string> GetStringArrayListExtra(string name) { return extras?.GetStringArrayList(name); }

        /// <summary>
        /// Any intent with an action resolves here, to a ComponentName with package "android" and
        /// the action as class name, and the package manager is not consulted. Android returns null
        /// when no activity handles the intent.
        /// </summary>
        public ComponentName ResolveActivity(Android.Content.PM.PackageManager pm)
        {
            return Component ?? (Action != null ? new ComponentName("android", Action) : null);
        }

        /// <summary>As Android prints an intent: Intent { act=… dat=… typ=… (has extras) }.</summary>
        public override string ToString()
        {
            return "Intent {" + (Action == null ? string.Empty : " act=" + Action) + (Data == null ? string.Empty : " dat=" + Data)
                + (Type == null ? string.Empty : " typ=" + Type) + (ComponentType == null ? string.Empty : " cmp=" + ComponentType.Name)
                + (extras == null || extras.IsEmpty ? string.Empty : " (has extras)") + " }";
        }

        /// <summary>
        /// Only the data and action are written; categories, package, component and extras are left
        /// out, unlike Android.
        /// </summary>
        public string ToUri(IntentUriType flags)
        {
            return "intent:" + (Data?.ToString() ?? string.Empty) + "#Intent;" + (Action == null ? string.Empty : "action=" + Action + ";") + "end";
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var intent = new Intent(ActionChooser);
            intent.PutExtra(ExtraIntent, target);
            intent.PutExtra(ExtraTitle, title);
            return intent;
        }

        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title)
        {
            return CreateChooser(target, title?.ToString());
        }

        /// <summary>
        /// Reads only the action, package, scheme, category and "S." (string) extras. Other keys,
        /// such as a component or extras with other type prefixes, are skipped, unlike Android.
        /// </summary>
        public static Intent ParseUri(string uri, IntentUriType flags)
        {
            if (uri == null)
                throw new Java.Net.URISyntaxException("null", "Null URI");
            var intent = new Intent(ActionView);
            var hash = uri.IndexOf("#Intent;", StringComparison.Ordinal);
            var data = hash >= 0 ? uri.Substring(0, hash) : uri;
            if (data.StartsWith("intent:", StringComparison.Ordinal))
                data = data.Substring("intent:".Length);
            if (hash >= 0)
            {
                foreach (var part in uri.Substring(hash + 8).Split(';'))
                {
                    var eq = part.IndexOf('=');
                    if (eq < 0)
                        continue;
                    var key = part.Substring(0, eq);
                    var value = Uri.UnescapeDataString(part.Substring(eq + 1));
                    if (key == "action") intent.Action = value;
                    else if (key == "package") intent.Package = value;
                    else if (key == "scheme") data = value + ":" + data;
                    else if (key == "category") intent.AddCategory(value);
                    else if (key.StartsWith("S.", StringComparison.Ordinal)) intent.PutExtra(key.Substring(2), value);
                }
            }
            if (data.Length > 0)
                intent.Data = Android.Net.Uri.Parse(data);
            return intent;
        }

        /// <summary>
        /// Nothing is written to the parcel, so an intent's contents do not travel this way.
        /// </summary>
        public int DescribeContents() { return 0; }
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();

        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        /// <summary>
        /// Categories are dropped, and Matches compares only the action, unlike Android, which also
        /// checks categories and data.
        /// </summary>
        public void AddCategory(string category) { }
        internal bool Matches(Intent intent) { return actions.Contains(intent.Action); }
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id)
        {
            return Android.Net.Uri.Parse(contentUri.ToString().TrimEnd('/') + "/" + id);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentProviderAttribute : Attribute
    {
        public ContentProviderAttribute(string[] authorities) { Authorities = authorities; }
        public string[] Authorities { get; private set; }
    }

    public abstract class ContentProvider : Java.Lang.Object
    {
        Context context;

        /// <summary>The app's context; for a provider of an app beside the running one, that app's.</summary>
        public Context Context { get { return context ?? Android.App.Application.Context; } internal set { context = value; } }
        public abstract bool OnCreate();
        public abstract Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder);
        public abstract string GetType(Android.Net.Uri uri);
        public abstract Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values);
        public abstract int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs);
        public abstract int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs);
    }

    public class ContentProviderClient : Java.Lang.Object
    {
    }

    public sealed class ContentValues : Java.Lang.Object
    {
        readonly Dictionary<string, Java.Lang.Object> values = new Dictionary<string, Java.Lang.Object>();
        public void Put(string key, string value) { values[key] = value; }
        public void Put(string key, int value) { values[key] = value; }
        public void Put(string key, long value) { values[key] = value; }
        public void Put(string key, bool value) { values[key] = value; }
        public void Put(string key, float value) { values[key] = value; }
        public void Put(string key, double value) { values[key] = value; }
        public void PutNull(string key) { values[key] = null; }
        public Java.Lang.Object Get(string key) { values.TryGetValue(key, out var v); return v; }
        public string GetAsString(string key) { return values.TryGetValue(key, out var v) ? v?.ToString() : null; }
        public bool ContainsKey(string key) { return values.ContainsKey(key); }
        public ICollection<string> KeySet() { return values.Keys.ToList(); }
        public int Size() { return values.Count; }
    }

    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        /// <summary>
        /// Only reads a local file at the URI's path and gives null when it is missing. Android
        /// throws FileNotFoundException in that case and also opens content URIs through their
        /// provider.
        /// </summary>
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri)
        {
            var path = uri?.Path;
            return path != null && System.IO.File.Exists(path) ? System.IO.File.OpenRead(path) : null;
        }

        /// <summary>
        /// Always null, whatever the URI.
        /// </summary>
        public string GetType(Android.Net.Uri uri) { return null; }

        /// <summary>
        /// The mode is ignored, and the descriptor carries only the file length.
        /// </summary>
        public Android.OS.ParcelFileDescriptor OpenFileDescriptor(Android.Net.Uri uri, string mode)
        {
            var path = uri?.Path;
            return path != null && System.IO.File.Exists(path) ? new Android.OS.ParcelFileDescriptor(new System.IO.FileInfo(path).Length) : throw new Java.IO.FileNotFoundException(uri?.ToString());
        }

        static readonly Dictionary<string, ContentProvider> providers = new Dictionary<string, ContentProvider>();
        static readonly List<PeerContext> peers = new List<PeerContext>();

        /// <summary>Host setting: another app installed beside the running one (its assembly, Resources folder, data folder and package); its content providers answer from its data folder.</summary>
        public static void AddPeer(System.Reflection.Assembly app, string resourcesDirectory, string dataDirectory, string packageName)
        {
            lock (providers)
                peers.Add(new PeerContext(app, resourcesDirectory, dataDirectory, packageName));
        }

        /// <summary>The provider declared with [ContentProvider] for the URI's authority by the app or an app beside it (created on first use), or null: no installed app serves it.</summary>
        static ContentProvider Provider(Android.Net.Uri uri)
        {
            var authority = uri?.Authority;
            lock (providers)
            {
                if (authority == null)
                    return null;
                if (providers.TryGetValue(authority, out var provider))
                    return provider;
                foreach (var owner in new Context[] { null }.Concat(peers))
                {
                    var app = (owner as PeerContext)?.App ?? Android.App.Application.AppAssembly;
                    Type[] types;
                    try { types = app?.GetTypes() ?? new Type[0]; }
                    catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    var type = types.FirstOrDefault(t => typeof(ContentProvider).IsAssignableFrom(t) && !t.IsAbstract
                        && ((ContentProviderAttribute)Attribute.GetCustomAttribute(t, typeof(ContentProviderAttribute)))?.Authorities?.Contains(authority) == true);
                    if (type == null)
                        continue;
                    provider = (ContentProvider)Activator.CreateInstance(type, true);
                    provider.Context = owner;
                    break;
                }
                providers[authority] = provider;
                provider?.OnCreate();
                return provider;
            }
        }

        /// <summary>The context of an app beside the running one: its package, resources and preferences.</summary>
        sealed class PeerContext : Context
        {
            readonly string dataDirectory;
            readonly string packageName;
            readonly Android.Content.Res.Resources resources;

            public PeerContext(System.Reflection.Assembly app, string resourcesDirectory, string dataDirectory, string packageName)
            {
                App = app;
                this.dataDirectory = dataDirectory;
                this.packageName = packageName;
                resources = new Android.Content.Res.Resources(app, resourcesDirectory);
            }

            public System.Reflection.Assembly App { get; private set; }
            public override Android.Content.Res.Resources Resources { get { return resources; } }
            public override Context ApplicationContext { get { return this; } }
            public override string PackageName { get { return packageName; } }

            public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
            {
                return SharedPreferences.Open(name, dataDirectory);
            }
        }

        static ContentProvider Known(Android.Net.Uri uri)
        {
            return Provider(uri) ?? throw new Java.Lang.IllegalArgumentException("Unknown URL " + uri);
        }

        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            // A picked file (the host's `pick`) answers as the documents provider does: its name, size and path.
            if (uri?.Scheme == "file" && System.IO.File.Exists(uri.Path))
            {
                var cursor = new Android.Database.MatrixCursor(new[] { "_display_name", "_size", "_data" });
                cursor.NewRow().Add(System.IO.Path.GetFileName(uri.Path)).Add(new System.IO.FileInfo(uri.Path).Length).Add(uri.Path);
                return cursor;
            }
            return Provider(uri)?.Query(uri, projection, selection, selectionArgs, sortOrder);
        }

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values) { return Known(url).Insert(url, values); }

        public int Delete(Android.Net.Uri url, string where, string[] selectionArgs) { return Known(url).Delete(url, where, selectionArgs); }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void TakePersistableUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags) { }
    }

    public sealed class UriMatcher : Java.Lang.Object
    {
        public const int NoMatch = -1;
        readonly int code;
        readonly List<Tuple<string, string, int>> entries = new List<Tuple<string, string, int>>();

        public UriMatcher(int code) { this.code = code; }

        public void AddURI(string authority, string path, int code) { entries.Add(Tuple.Create(authority, path, code)); }

        /// <summary>
        /// Entries are tried in the order added, and the first match wins. "#" matches one run of
        /// digits, so "items/#" matches "items/42" but not "items/x". "*" becomes ".*" and can span
        /// slashes, unlike Android, where it matches within one path segment.
        /// </summary>
        public int Match(Android.Net.Uri uri)
        {
            var path = (uri?.Path ?? string.Empty).Trim('/');
            foreach (var e in entries)
            {
                if (e.Item1 != uri?.Authority)
                    continue;
                var pattern = "^" + System.Text.RegularExpressions.Regex.Escape(e.Item2 ?? string.Empty).Replace("\\*", ".*").Replace("\\#", "[0-9]+") + "$";
                if (System.Text.RegularExpressions.Regex.IsMatch(path, pattern))
                    return e.Item3;
            }
            return code;
        }
    }

    public class ClipData : Java.Lang.Object
    {
        readonly List<Item> items = new List<Item>();

        public ClipData(string label, string text) { Label = label; items.Add(new Item(text)); }

        public string Label { get; private set; }
        public int ItemCount { get { return items.Count; } }
        public Item GetItemAt(int index) { return items[index]; }

        public static ClipData NewPlainText(string label, string text) { return new ClipData(label, text); }

        public static ClipData NewPlainText(Java.Lang.ICharSequence label, Java.Lang.ICharSequence text) { return new ClipData(label?.ToString(), text?.ToString()); }

        public class Item : Java.Lang.Object
        {
            public Item(string text) { Text = text; }
            public string Text { get; private set; }
            /// <summary>
            /// Always null, since items carry text only.
            /// </summary>
            public Android.Net.Uri Uri { get { return null; } }
        }
    }

    public class ClipboardManager : Android.Text.ClipboardManager
    {
        protected ClipboardManager() { }
        public ClipData PrimaryClip { get; set; }
        public override string Text { get { return PrimaryClip?.GetItemAt(0).Text; } set { PrimaryClip = ClipData.NewPlainText("text", value); } }
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnShowListener : IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }

    public static class DialogInterface
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; private set; }
    }

    public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
    {
        void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
    }

    public interface ISharedPreferences : IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        void Apply();
        ISharedPreferencesEditor Clear();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
    }

    /// <summary>Preferences kept in memory and written to DATA/shared_prefs/NAME.xml (Android's own map format).</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> opened = new Dictionary<string, SharedPreferences>();

        readonly string file;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

        SharedPreferences(string file)
        {
            this.file = file;
            if (!System.IO.File.Exists(file))
                return;
            foreach (var e in XDocument.Load(file).Root.Elements())
            {
                var key = (string)e.Attribute("name");
                var v = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": values[key] = e.Value; break;
                    case "int": values[key] = int.Parse(v); break;
                    case "long": values[key] = long.Parse(v); break;
                    case "boolean": values[key] = bool.Parse(v); break;
                    case "float": values[key] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "set": values[key] = e.Elements().Select(x => x.Value).ToList(); break;
                }
            }
        }

        internal static SharedPreferences Get(string name)
        {
            return Open(name, null);
        }

        /// <summary>The preferences NAME of the app whose data folder is given (null: the running app's).</summary>
        internal static SharedPreferences Open(string name, string dataDirectory)
        {
            lock (opened)
            {
                var folder = dataDirectory == null ? Android.App.Application.GetDataFolder("shared_prefs").Path : System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dataDirectory, "shared_prefs")).FullName;
                var path = new Java.IO.File(folder, name + ".xml").Path;
                if (!opened.TryGetValue(path, out var prefs))
                    opened[path] = prefs = new SharedPreferences(path);
                return prefs;
            }
        }

        void Save()
        {
            var root = new XElement("map");
            foreach (var kv in values)
            {
                var name = new XAttribute("name", kv.Key);
                switch (kv.Value)
                {
                    case string s: root.Add(new XElement("string", name, s)); break;
                    case int i: root.Add(new XElement("int", name, new XAttribute("value", i))); break;
                    case long l: root.Add(new XElement("long", name, new XAttribute("value", l))); break;
                    case bool b: root.Add(new XElement("boolean", name, new XAttribute("value", b ? "true" : "false"))); break;
                    case float f: root.Add(new XElement("float", name, new XAttribute("value", f.ToString(System.Globalization.CultureInfo.InvariantCulture)))); break;
                    case ICollection<string> set: root.Add(new XElement("set", name, set.Select(x => new XElement("string", x)))); break;
                }
            }
            new XDocument(root).Save(file);
        }

        /// <summary>
        /// A stored value of another type gives the default, unlike Android, which throws
        /// ClassCastException. For example, an int stored under "n" and read with GetString gives
        /// defValue.
        /// </summary>
        T Get<T>(string key, T defValue)
        {
            lock (values)
                return key != null && values.TryGetValue(key, out var v) && v is T t ? t : defValue;
        }

        public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object>(values); } }
        public bool Contains(string key) { lock (values) return key != null && values.ContainsKey(key); }
        public ISharedPreferencesEditor Edit() { return new Editor(this); }
        public bool GetBoolean(string key, bool defValue) { return Get(key, defValue); }
        public float GetFloat(string key, float defValue) { return Get(key, defValue); }
        public int GetInt(string key, int defValue) { return Get(key, defValue); }
        public long GetLong(string key, long defValue) { return Get(key, defValue); }
        public string GetString(string key, string defValue) { return Get(key, defValue); }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            readonly object removed = new object();
            bool clear;

            public Editor(SharedPreferences prefs) { this.prefs = prefs; }

            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value ?? removed; return this; }

            /// <summary>
            /// Writes the file at once on the calling thread, unlike Android's apply, which writes
            /// to disk asynchronously.
            /// </summary>
            public void Apply() { Commit(); }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }

            public bool Commit()
            {
                lock (prefs.values)
                {
                    if (clear)
                        prefs.values.Clear();
                    foreach (var kv in changes)
                    {
                        if (kv.Value == removed)
                            prefs.values.Remove(kv.Key);
                        else
                            prefs.values[kv.Key] = kv.Value;
                    }
                    prefs.Save();
                }
                // Every key in the edit is reported, even when its value did not change, unlike
                // Android, which skips unchanged values.
                foreach (var key in changes.Keys)
                    foreach (var l in prefs.listeners.ToList())
                        l.OnSharedPreferenceChanged(prefs, key);
                return true;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) { return Put(key, value); }
            public ISharedPreferencesEditor PutFloat(string key, float value) { return Put(key, value); }
            public ISharedPreferencesEditor PutInt(string key, int value) { return Put(key, value); }
            public ISharedPreferencesEditor PutLong(string key, long value) { return Put(key, value); }
            public ISharedPreferencesEditor PutString(string key, string value) { return Put(key, value); }
            public ISharedPreferencesEditor Remove(string key) { changes[key] = removed; return this; }
        }
    }
}
