// Stand-in for the Android device (host program): starts the app, keeps its activity stack and lifecycle, pumps the UI queue until idle and takes the user's input.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.Settings;

namespace AndroidHost
{
    /// <summary>Plays the device for one app: `Start` it, then `Run` line commands; each answers once the UI is idle again.</summary>
    public partial class Device
    {
        sealed class Entry
        {
            public Activity Activity;
            public Activity Requester;
            public int RequestCode;
            public bool Resumed;
            public bool Stopped;
        }

        readonly List<Entry> stack = new List<Entry>();
        readonly List<string> errors = new List<string>();
        /// <summary>Exceptions the platform reported as the app's mistakes: already among the errors when they reach the host.</summary>
        readonly List<Exception> faults = new List<Exception>();
        readonly UiContext uiContext = new UiContext();
        Assembly app;
        /// <summary>Intents started for other apps during the last command: shown, not run.</summary>
        readonly List<Intent> external = new List<Intent>();

        /// <summary>How long the UI queue and the thread pool must stay still to count as idle.</summary>
        public TimeSpan Quiet { get; set; } = TimeSpan.FromMilliseconds(300);

        /// <summary>How long delayed posts (PostDelayed, timers) are waited for after a command.</summary>
        public TimeSpan DelayWait { get; set; } = TimeSpan.FromSeconds(3);

        /// <summary>Longest wait for idle after a command.</summary>
        public TimeSpan Cap { get; set; } = TimeSpan.FromSeconds(15);

        /// <summary>The activity on top (the one the screen shows), or null once the app has closed.</summary>
        public Activity Activity { get { return stack.LastOrDefault()?.Activity; } }

        /// <summary>Starts the app: its [Application] class, then its MainLauncher activity. Returns "ok" or error lines.</summary>
        public string Start(Assembly appAssembly, string resourcesDirectory, string dataDirectory, IEnumerable<KeyValuePair<string, string>> prefs)
        {
            app = appAssembly;
            // MvvmCross's own failures (no view for a view model, a masked exception) fail the command during which they happen.
            MvvmCross.Platform.Platform.MvxTrace.Failed = message => Failure(message);
            Application.Faulted = e =>
            {
                lock (errors)
                {
                    if (faults.Contains(e))
                        return;
                    faults.Add(e);
                    Console.Error.WriteLine("E/AndroidRuntime: " + e + (e.StackTrace == null ? "\n" + new System.Diagnostics.StackTrace(1, true) : string.Empty));
                    errors.Add(Describe(e));
                }
            };
            // The device log (logcat) is stderr.
            Android.Util.Log.Writer = Console.Error;
            var started = OnUiThread(() =>
            {
                Application.AppAssembly = app;
                Application.ResourcesDirectory = resourcesDirectory;
                Application.PackageNameValue = ManifestPackage(resourcesDirectory) ?? Application.PackageNameValue;
                Application.DataDirectory = dataDirectory;
                // The app's home (SpecialFolder.Personal, where it keeps its database) is its files folder, as on a device.
                var files = Directory.CreateDirectory(Path.Combine(dataDirectory, "files")).FullName;
                Environment.SetEnvironmentVariable("HOME", files);
                // Files the app opens by a bare name (its database, when SpecialFolder.Personal has no folder here) land in its data folder.
                Directory.SetCurrentDirectory(dataDirectory);
                SettingsImplementation.FilePath = Path.Combine(Directory.CreateDirectory(Path.Combine(dataDirectory, "shared_prefs")).FullName, "settings.txt");
                Application.ActivityStarter = (from, intent, requestCode, options) => Application.UiQueue.Post(() => Launch(from as Activity, intent, requestCode));
                Application.ActivityFinisher = activity => Application.UiQueue.Post(() => Finished(activity));

                var appType = Types(app).FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
                var application = appType == null ? new Application()
                    : (Application)Activator.CreateInstance(appType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
                var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(application).Edit();
                var settings = new SettingsImplementation();
                foreach (var pref in prefs ?? Enumerable.Empty<KeyValuePair<string, string>>())
                {
                    // Typed as the app stores them: whole numbers as int, true/false as boolean, the rest as text.
                    if (int.TryParse(pref.Value, out var number))
                        editor.PutInt(pref.Key, number);
                    else if (bool.TryParse(pref.Value, out var flag))
                        editor.PutBoolean(pref.Key, flag);
                    else
                        editor.PutString(pref.Key, pref.Value);
                    settings.AddOrUpdateValue(pref.Key, pref.Value);
                }
                editor.Commit();
                application.OnCreate();

                var launcher = Types(app).FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                if (launcher == null)
                    throw new InvalidOperationException("no [Activity(MainLauncher = true)] in " + app.GetName().Name);
                var start = new Intent(application, launcher).SetAction(Intent.ActionMain);
                start.Categories.Add(Intent.CategoryLauncher);
                if (FromNotification != null)
                    Application.UiQueue.Post(() => StartFromNotification(FromNotification.Value));
                else
                    Application.UiQueue.Post(() => Launch(null, start, -1));
            });
            // Once the app has started, the device's push token arrives (on the first start only).
            return started == "ok" ? OnUiThread(RefreshPushToken) : started;
        }

        /// <summary>Runs one command line (screen, tap, type, submit, item, menu, back, drawer, scan, pick, location, open, js, marker, quit) and answers with the screen, "ok" or error lines.</summary>
        public string Run(string line)
        {
            line = (line ?? string.Empty).Trim();
            var space = line.IndexOf(' ');
            var verb = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "":
                    return string.Empty;
                case "screen":
                    return OnUiThread(() => { }, Screen);
                case "quit":
                    return "ok";
                case "finger":
                case "push":
                case "network":
                    NextCommand();
                    return OnUiThread(() => Background(verb, rest));
                case "tap":
                    if (rest.StartsWith("notification ", StringComparison.Ordinal))
                        goto case "finger";
                    goto case "type";
                case "type":
                case "submit":
                case "item":
                case "menu":
                case "back":
                case "drawer":
                case "swipe":
                    NextCommand();
                    return OnUiThread(() =>
                    {
                        ComeBack();
                        Input(verb, rest);
                    });
                case "scan":
                case "pick":
                case "location":
                case "open":
                case "js":
                case "marker":
                    NextCommand();
                    return OnUiThread(() =>
                    {
                        ComeBack();
                        DeviceInput(verb, rest);
                    });
                default:
                    return "error: unknown command '" + verb + "' (screen, tap ID|TEXT, type ID TEXT, submit ID, item ID N, menu TEXT, back, drawer, swipe ID|TEXT left|right, "
                        + "scan [TEXT], pick [FILE], location LAT LON|off|on, open URL, js NAME.METHOD ARG…, marker TEXT, finger ok|fail, push KEY=VALUE …, network on|off, tap notification N, quit)";
            }
        }

        /// <summary>What the last command left on screen and lasts only until the next: its toast, the intents for other apps.</summary>
        void NextCommand()
        {
            Toast.LastShownText = null;
            external.Clear();
        }

        /// <summary>Runs the action on this thread as the UI thread, waits for idle, then answers (the screen, else "ok") with any errors.</summary>
        string OnUiThread(Action action, Func<string> answer = null)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(uiContext);
            try
            {
                Pump(action);
                foreach (var type in MvvmCross.Core.ViewModels.MvxViewRequests.TakeUnshown(ShowingViewModels()))
                    Failure("no view shown for " + type.Name + " (the presenter found none)");
                var text = answer?.Invoke();
                List<string> lines;
                lock (errors)
                {
                    lines = errors.Distinct().Select(e => "error: " + e).ToList();
                    errors.Clear();
                    faults.Clear();
                }
                foreach (var error in lines)
                    Console.Error.WriteLine("host: " + error);
                if (text != null)
                    lines.Insert(0, text.TrimEnd('\n'));
                return lines.Count == 0 ? "ok" : string.Join("\n", lines);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>Runs the first action after the due posts, then the UI queue until it and the thread pool stay still for Quiet (delayed posts are waited for up to DelayWait), at most Cap.</summary>
        void Pump(Action first)
        {
            var watch = Stopwatch.StartNew();
            var lastActivity = TimeSpan.Zero;
            while (watch.Elapsed < Cap)
            {
                var ran = 0;
                try
                {
                    ran = Application.UiQueue.RunPending();
                }
                catch (Exception e)
                {
                    Error(e);
                    ran = 1;
                }
                if (first != null)
                {
                    try
                    {
                        first();
                    }
                    catch (Exception e)
                    {
                        Error(e);
                    }
                    first = null;
                    ran = 1;
                }
                ThreadPool.GetMaxThreads(out var maxWorkers, out _);
                ThreadPool.GetAvailableThreads(out var freeWorkers, out _);
                var busyWorkers = maxWorkers - freeWorkers - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
                var delayed = Application.UiQueue.Count > 0 && watch.Elapsed < DelayWait;
                if (ran > 0 || busyWorkers > 0 || ThreadPool.PendingWorkItemCount > 0 || delayed)
                    lastActivity = watch.Elapsed;
                else if (watch.Elapsed - lastActivity >= Quiet)
                    return;
                Thread.Sleep(5);
            }
            Failure("still busy after " + Cap.TotalSeconds + " s");
        }

        /// <summary>The view models of the live activities and of the resumed fragments of the top one.</summary>
        List<Type> ShowingViewModels()
        {
            var types = stack.Select(e => (e.Activity as MvvmCross.Droid.Views.IMvxAndroidView)?.ViewModel?.GetType()).ToList();
            var fragments = (Activity as Android.Support.V4.App.FragmentActivity)?.SupportFragmentManager.Fragments ?? new List<Android.Support.V4.App.Fragment>();
            types.AddRange(fragments.Where(f => f.IsResumed).Select(f => (f as MvvmCross.Droid.Shared.Fragments.IMvxFragmentView)?.ViewModel?.GetType()));
            // A fragment registered for the requested type shows it, also when the locator built another view model for it.
            types.AddRange(fragments.Where(f => f.IsResumed).SelectMany(f => f.GetType().GetCustomAttributes(typeof(MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute), true)
                .Select(a => ((MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute)a).ViewModelType)));
            return types.Where(t => t != null).ToList();
        }

        /// <summary>Records a failure for the running command's answer: the message's first line, with the first stack frame if it carries one.</summary>
        void Failure(string message)
        {
            var lines = (message ?? string.Empty).Split('\n').Select(l => l.Trim()).ToList();
            var frame = lines.FirstOrDefault(l => l.StartsWith("at ", StringComparison.Ordinal));
            lock (errors)
                errors.Add(lines[0] + (frame == null ? string.Empty : " (" + frame + ")"));
        }

        /// <summary>An exception in one line: its type, message and the frame that threw (without the source path).</summary>
        static string Describe(Exception e)
        {
            var frames = (e.StackTrace ?? string.Empty).Split('\n').Select(f => f.Trim()).Where(f => f.StartsWith("at ", StringComparison.Ordinal)).ToList();
            string Short(string frame)
            {
                var path = frame.IndexOf(" in /", StringComparison.Ordinal);
                return path > 0 ? frame.Substring(0, path) : frame;
            }
            var where = frames.Count == 0 ? string.Empty : " (" + Short(frames[0]);
            // Thrown inside a stand-in: the app's own frame below it tells where the app called it.
            var app = frames.FirstOrDefault(f => f.StartsWith("at SolnoLor.", StringComparison.Ordinal));
            if (app != null && app != frames[0])
                where += " via " + Short(app).Substring(3);
            return e.GetType().Name + ": " + e.Message + (where.Length == 0 ? string.Empty : where + ")");
        }

        void Error(Exception e)
        {
            while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
                e = e.InnerException;
            if (e is InputError)
            {
                Failure(e.Message);
                return;
            }
            Console.Error.WriteLine("host: the app threw " + e);
            lock (errors)
            {
                if (faults.Contains(e))
                    return;
            }
            lock (errors)
                errors.Add(Describe(e));
        }

        void Launch(Activity from, Intent intent, int requestCode)
        {
            var type = intent.ComponentType;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                External(from, intent, requestCode);
                return;
            }
            var top = stack.LastOrDefault();
            var attribute = type.GetCustomAttribute<ActivityAttribute>();
            if (top != null && top.Activity.GetType() == type && (intent.Flags.HasFlag(ActivityFlags.SingleTop) || attribute?.LaunchMode == LaunchMode.SingleTop))
            {
                // As on Android: the top activity is paused, takes the new intent and is resumed.
                if (top.Resumed)
                {
                    top.Resumed = false;
                    top.Activity.PerformPause();
                }
                top.Activity.PerformNewIntent(intent);
                Resume(top);
                return;
            }
            var entry = intent.Flags.HasFlag(ActivityFlags.ReorderToFront) ? stack.LastOrDefault(e => e.Activity.GetType() == type) : null;
            if (top != null && top.Resumed)
            {
                top.Resumed = false;
                top.Activity.PerformPause();
            }
            if (entry != null)
            {
                stack.Remove(entry);
                stack.Add(entry);
                entry.Activity.PerformNewIntent(intent);
                Resume(entry);
            }
            else
            {
                entry = new Entry { Activity = (Activity)Activator.CreateInstance(type, true), Requester = from, RequestCode = requestCode };
                entry.Activity.Intent = intent;
                stack.Add(entry);
                entry.Activity.PerformCreate(null);
                if (!entry.Activity.IsFinishing)
                {
                    entry.Activity.PerformStart();
                    Resume(entry);
                }
            }
            if (top != null && top != entry && stack.Contains(top))
            {
                top.Stopped = true;
                top.Activity.PerformStop();
                if (top.Activity.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true || top.Activity.Intent.Flags.HasFlag(ActivityFlags.NoHistory))
                    top.Activity.Finish();
            }
        }

        void Resume(Entry entry)
        {
            if (entry.Stopped)
            {
                entry.Stopped = false;
                entry.Activity.PerformRestart();
            }
            entry.Resumed = true;
            entry.Activity.PerformResume();
        }

        void Finished(Activity activity)
        {
            var entry = stack.FirstOrDefault(e => e.Activity == activity);
            if (entry == null)
                return;
            var wasTop = entry == stack.Last();
            if (entry.Resumed)
            {
                entry.Resumed = false;
                activity.PerformPause();
            }
            if (!entry.Stopped)
            {
                entry.Stopped = true;
                activity.PerformStop();
            }
            activity.PerformDestroy();
            stack.Remove(entry);
            if (entry.RequestCode >= 0 && entry.Requester != null && !entry.Requester.IsDestroyed)
                entry.Requester.PerformActivityResult(entry.RequestCode, activity.ResultCode, activity.ResultData);
            var top = stack.LastOrDefault();
            if (wasTop && top != null && !top.Resumed)
                Resume(top);
        }

        static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        /// <summary>The UI thread's synchronization context, as on a device: awaits on the UI thread come back through the UI queue.</summary>
        sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                Application.UiQueue.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Application.UiQueue.IsUiThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Application.UiQueue.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
