// Stand-in for Mono.Android (plain host stand-in): Android.OS (Bundle, Build, Environment, Handler/Looper on the one UI queue, Parcel).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1,
        IceCreamSandwich = 14,
        JellyBean = 16,
        JellyBeanMr2 = 18,
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
    }

    public static class Build
    {
        public static readonly string Device = "generic";
        public static readonly string Manufacturer = "unknown";
        public static readonly string Model = "Android SDK built for x86";
        public static readonly string Product = "sdk";
        public static readonly string Tags = "release-keys";
        public static readonly string Fingerprint = "generic/sdk/generic:8.0.0/OSR1/1:user/release-keys";
        public static readonly string Hardware = "ranchu";

        public static class VERSION
        {
            /// <summary>
            /// Always API 26 (O) here, whatever the host; on a device this is the platform's API
            /// level.
            /// </summary>
            public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.O; } }
            public static readonly string Release = "8.0";
        }
    }

    public static class Environment
    {
        public static readonly string DirectoryDocuments = "Documents";
        public static readonly string DirectoryPictures = "Pictures";
        public static readonly string DirectoryDownloads = "Download";
        public static readonly string MediaMounted = "mounted";

        public static Java.IO.File ExternalStorageDirectory
        {
            get { return Android.App.Application.GetDataFolder("external"); }
        }

        /// <summary>
        /// Always reports mounted; Android reports the actual state of shared storage.
        /// </summary>
        public static string ExternalStorageState { get { return MediaMounted; } }

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(ExternalStorageDirectory, type);
        }
    }

    public interface IBinder : IJavaObject
    {
    }

    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }

    [Flags]
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1,
    }

    public sealed class Parcel : Java.Lang.Object
    {
        readonly List<object> values = new List<object>();
        int position;

        public static Parcel Obtain() { return new Parcel(); }
        public void Recycle() { values.Clear(); position = 0; }

        void Write(object value) { values.Add(value); }
        T Read<T>() { return position < values.Count ? (T)values[position++] : default(T); }

        public void WriteString(string val) { Write(val); }
        public string ReadString() { return Read<string>(); }
        public void WriteInt(int val) { Write(val); }
        public int ReadInt() { return Read<int>(); }
        /// <summary>
        /// The flags are ignored and the object itself is stored, so ReadParcelable hands back the
        /// same instance rather than one rebuilt from flattened data as on Android.
        /// </summary>
        public void WriteParcelable(IParcelable p, ParcelableWriteFlags flags) { Write(p); }
        public Java.Lang.Object ReadParcelable(Java.Lang.ClassLoader loader) { return Read<Java.Lang.Object>(); }
        public void WriteBundle(Bundle val) { Write(val); }
    }

    public class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public Bundle() { }

        public Bundle(Bundle b)
        {
            if (b != null)
                foreach (var kv in b.map)
                    map[kv.Key] = kv.Value;
        }

        public Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public ICollection<string> KeySet() { return map.Keys.ToList(); }
        public bool ContainsKey(string key) { return key != null && map.ContainsKey(key); }
        public bool IsEmpty { get { return map.Count == 0; } }
        public int Size() { return map.Count; }
        public void Clear() { map.Clear(); }
        public void Remove(string key) { map.Remove(key); }
        public void PutAll(Bundle bundle) { foreach (var kv in bundle.map) map[kv.Key] = kv.Value; }
        /// <summary>
        /// Values other than a Java.Lang.Object or a string, int, long, bool, float or double
        /// (arrays, for example) come back as null here, while Android's Get returns any stored
        /// value.
        /// </summary>
        public Java.Lang.Object Get(string key) { return GetValue<object>(key, null) as Java.Lang.Object ?? ToJava(GetValue<object>(key, null)); }

        internal object GetRaw(string key) { return GetValue<object>(key, null); }

        /// <summary>As Android prints an unparcelled bundle: Bundle[{key=value, …}].</summary>
        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", map.Select(kv => kv.Key + "=" + Show(kv.Value))) + "}]";
        }

        static string Show(object value)
        {
            if (value is System.Collections.IEnumerable list && !(value is string))
                return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
            return value?.ToString() ?? "null";
        }
        internal void PutRaw(string key, object value) { map[key] = value; }

        static Java.Lang.Object ToJava(object value)
        {
            switch (value)
            {
                case null: return null;
                case string s: return s;
                case int i: return i;
                case long l: return l;
                case bool b: return b;
                case float f: return f;
                case double d: return d;
                default: return null;
            }
        }

        T GetValue<T>(string key, T defaultValue)
        {
            if (key != null && map.TryGetValue(key, out var value) && value is T t)
                return t;
            return defaultValue;
        }

        public void PutString(string key, string value) { map[key] = value; }
        public string GetString(string key) { return GetValue<string>(key, null); }
        public string GetString(string key, string defaultValue) { return GetValue(key, defaultValue); }
        public void PutInt(string key, int value) { map[key] = value; }
        public int GetInt(string key) { return GetValue(key, 0); }
        public int GetInt(string key, int defaultValue) { return GetValue(key, defaultValue); }
        public void PutLong(string key, long value) { map[key] = value; }
        public long GetLong(string key) { return GetValue(key, 0L); }
        public long GetLong(string key, long defaultValue) { return GetValue(key, defaultValue); }
        public void PutBoolean(string key, bool value) { map[key] = value; }
        public bool GetBoolean(string key) { return GetValue(key, false); }
        public bool GetBoolean(string key, bool defaultValue) { return GetValue(key, defaultValue); }
        public void PutFloat(string key, float value) { map[key] = value; }
        public float GetFloat(string key) { return GetValue(key, 0f); }
        public void PutDouble(string key, double value) { map[key] = value; }
        public double GetDouble(string key) { return GetValue(key, 0d); }
        public void PutByteArray(string key, byte[] value) { map[key] = value; }
        public void PutStringArray(string key, string[] value) { map[key] = value; }
        public string[] GetStringArray(string key) { return GetValue<string[]>(key, null); }
        public void PutIntArray(string key, int[] value) { map[key] = value; }
        public IList<string> GetStringArrayList(string key) { return GetValue<IList<string>>(key, null); }
        public void PutBundle(string key, Bundle value) { map[key] = value; }
        public void PutParcelable(string key, IParcelable value) { map[key] = value; }
        public void PutSerializable(string key, Java.IO.ISerializable value) { map[key] = value; }

        public int DescribeContents() { return 0; }
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { dest.WriteBundle(this); }
    }

    public sealed class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper();

        public static Looper MainLooper { get { return main; } }

        /// <summary>
        /// Always null; Android returns the thread that runs this looper.
        /// </summary>
        public Java.Lang.Thread Thread { get { return null; } }
    }

    public class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public Bundle Data { get; set; } = new Bundle();
        public Handler Target { get; set; }

        public static Message Obtain() { return new Message(); }
        public static Message Obtain(Handler h, int what) { return new Message { Target = h, What = what }; }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Action<Message> handler;

        public Handler() { }
        /// <summary>
        /// The looper is ignored: every handler here posts to the application's single UI queue.
        /// </summary>
        public Handler(Looper looper) { }
        public Handler(Action<Message> handler) { this.handler = handler; }
        public Handler(Looper looper, Action<Message> handler) { this.handler = handler; }
        public Handler(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Looper Looper { get { return Looper.MainLooper; } }

        /// <summary>
        /// Always true; Android returns false when the looper has quit.
        /// </summary>
        public bool Post(Action action) { Android.App.Application.UiQueue.Post(action, 0, this); return true; }
        public bool Post(Java.Lang.IRunnable r) { Android.App.Application.UiQueue.Post(r.Run, 0, this, r); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Android.App.Application.UiQueue.Post(action, delayMillis, this); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { Android.App.Application.UiQueue.Post(r.Run, delayMillis, this, r); return true; }
    }

    public class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }
        public void Cancel() { IsCanceled = true; }
    }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(long statSize) { StatSize = statSize; }
        public long StatSize { get; private set; }
        /// <summary>
        /// Does nothing; no descriptor is held.
        /// </summary>
        public void Close() { }
    }

    public class Vibrator : Java.Lang.Object
    {
        /// <summary>
        /// No vibrator here: HasVibrator is false and Vibrate and Cancel do nothing.
        /// </summary>
        public virtual bool HasVibrator { get { return false; } }
        public virtual void Vibrate(long milliseconds) { }
        public virtual void Cancel() { }
    }
}
