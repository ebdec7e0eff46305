// Stand-in for Mono.Android (plain host stand-in): Android.App.Application, with the host settings (resources, data folder, app assembly) and the one UI-thread queue.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper, IComponentCallbacks2
    {
        static Context context;
        static Assembly appAssembly;
        static string dataDirectory;
        readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();

        public Application() : base(null)
        {
            Register();
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Register();
        }

        void Register()
        {
            if (Instance == null)
            {
                Instance = this;
                context = this;
            }
            if (appAssembly == null && GetType().Assembly != typeof(Application).Assembly)
                appAssembly = GetType().Assembly;
        }

        /// <summary>The application object the host created (null until then).</summary>
        public static Application Instance { get; private set; }

        public static Context Context
        {
            get { return context ?? (context = new ContextWrapper(null)); }
        }

        /// <summary>Host setting: the app's Resources folder (holding layout/, values/, menu/).</summary>
        public static string ResourcesDirectory { get; set; }

        /// <summary>Host setting: the folder holding the app's files, preferences and databases.</summary>
        public static string DataDirectory
        {
            get { return dataDirectory ?? (dataDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-data")); }
            set { dataDirectory = value; }
        }

        /// <summary>Host setting: the app assembly whose nested Resource classes name the resource ids.</summary>
        public static Assembly AppAssembly
        {
            get { return appAssembly; }
            set { appAssembly = value; }
        }

        /// <summary>Host setting: the package name the app reports.</summary>
        public static string PackageNameValue { get; set; } = "com.solnolor.app";

        /// <summary>Host hook: called for each StartActivity/StartActivityForResult (request code -1 for none).</summary>
        public static Action<Context, Intent, int, Bundle> ActivityStarter { get; set; }

        /// <summary>Host hook: told of each exception the platform throws for the app's mistake (one that crashes an app on a device), even when the app catches it.</summary>
        public static Action<Exception> Faulted { get; set; }

        /// <summary>Reports the exception to the host and returns it for throwing.</summary>
        public static T Fault<T>(T exception) where T : Exception
        {
            Faulted?.Invoke(exception);
            return exception;
        }

        /// <summary>Host hook: called when an activity calls Finish.</summary>
        public static Action<Activity> ActivityFinisher { get; set; }

        /// <summary>Every intent passed to StartActivity, in order.</summary>
        public static IList<Intent> StartedActivities { get; } = new List<Intent>();

        /// <summary>Dialogs now showing, the newest last.</summary>
        public static IList<Dialog> ShowingDialogs { get; } = new List<Dialog>();

        internal static Dictionary<BroadcastReceiver, IntentFilter> Receivers { get; } = new Dictionary<BroadcastReceiver, IntentFilter>();

        internal static void RequestActivity(Context from, Intent intent, int requestCode, Bundle options)
        {
            StartedActivities.Add(intent);
            ActivityStarter?.Invoke(from, intent, requestCode, options);
        }

        /// <summary>The app assembly's classes of type T that can be created.</summary>
        internal static IEnumerable<Type> AppTypes<T>()
        {
            Type[] types;
            try { types = AppAssembly?.GetTypes() ?? new Type[0]; }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.Where(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract);
        }

        internal static Java.IO.File GetDataFolder(string name)
        {
            var path = System.IO.Path.Combine(DataDirectory, name ?? string.Empty);
            System.IO.Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public virtual void OnCreate() { }

        public virtual void OnTerminate() { }

        public virtual void OnLowMemory() { }

        public virtual void OnTrimMemory(TrimMemory level) { }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lifecycleCallbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lifecycleCallbacks.Remove(callback);
        }

        internal static void Notify(Action<IActivityLifecycleCallbacks> call)
        {
            if (Instance != null)
                foreach (var c in Instance.lifecycleCallbacks.ToList())
                    call(c);
        }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }

        /// <summary>The one UI-thread queue: Handler, View.Post and RunOnUiThread post here; the host pumps it.</summary>
        public static class UiQueue
        {
            sealed class Entry
            {
                public Action Action;
                public long Due;
                public object Owner;
                public object Token;
            }

            static readonly List<Entry> entries = new List<Entry>();
            static int uiThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

            /// <summary>True when called on the thread that pumps the queue.</summary>
            public static bool IsUiThread { get { return System.Threading.Thread.CurrentThread.ManagedThreadId == uiThreadId; } }

            public static void Post(Action action)
            {
                Post(action, 0, null, null);
            }

            public static void Post(Action action, long delayMillis, object owner, object token = null)
            {
                if (action == null)
                    return;
                lock (entries)
                    entries.Add(new Entry { Action = action, Due = System.Environment.TickCount64 + Math.Max(0, delayMillis), Owner = owner, Token = token });
            }

            public static void Remove(object owner, object token)
            {
                lock (entries)
                    entries.RemoveAll(e => e.Owner == owner && (token == null || e.Token == token || Equals(e.Action, token)));
            }

            /// <summary>Number of queued actions (due or not).</summary>
            public static int Count
            {
                get { lock (entries) return entries.Count; }
            }

            /// <summary>Runs every action that is due (all of them when includeDelayed), oldest first, including those they post; returns how many ran.</summary>
            public static int RunPending(bool includeDelayed = false)
            {
                uiThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                var ran = 0;
                while (true)
                {
                    Entry next;
                    lock (entries)
                    {
                        var now = System.Environment.TickCount64;
                        next = entries.Where(e => includeDelayed || e.Due <= now).OrderBy(e => e.Due).FirstOrDefault();
                        if (next == null)
                            return ran;
                        entries.Remove(next);
                    }
                    next.Action();
                    ran++;
                }
            }
        }
    }
}
