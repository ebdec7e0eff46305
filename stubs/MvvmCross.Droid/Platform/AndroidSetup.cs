// Stand-in for MvvmCross (working replacement): Android setup and its singleton, Android globals, the current top activity, the UI-queue view dispatcher, view lookup and Android tasks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.ResourceHelpers;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using BindingFlags = System.Reflection.BindingFlags;

namespace MvvmCross.Platform.Droid.Platform
{
    public interface IMvxAndroidGlobals
    {
        string ExecutableNamespace { get; }
        Assembly ExecutableAssembly { get; }
        Context ApplicationContext { get; }
    }

    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    /// <summary>
    /// The live activities in the order they were last created or resumed; the top one is the newest
    /// not yet destroyed (a finishing activity stays on top until it is destroyed, as on a device).
    /// Fed by the MvvmCross activities and by the application's lifecycle callbacks.
    /// </summary>
    public class MvxAndroidActivityTracker : Java.Lang.Object, IMvxAndroidCurrentTopActivity, Application.IActivityLifecycleCallbacks
    {
        public static readonly MvxAndroidActivityTracker Instance = new MvxAndroidActivityTracker();

        private readonly List<Activity> _activities = new List<Activity>();

        public Activity Activity
        {
            get
            {
                lock (_activities)
                    return _activities.LastOrDefault(a => !a.IsDestroyed);
            }
        }

        /// <summary>
        /// The live activities, oldest first.
        /// </summary>
        public IList<Activity> Activities
        {
            get
            {
                lock (_activities)
                    return _activities.ToList();
            }
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            MoveToTop(activity);
        }

        public void OnActivityResumed(Activity activity)
        {
            MoveToTop(activity);
        }

        public void OnActivityDestroyed(Activity activity)
        {
            lock (_activities)
                _activities.Remove(activity);
        }

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        private void MoveToTop(Activity activity)
        {
            lock (_activities)
            {
                _activities.Remove(activity);
                _activities.Add(activity);
            }
        }
    }

    public class MvxIntentResultEventArgs : EventArgs
    {
        public MvxIntentResultEventArgs(int requestCode, Result resultCode, Intent data)
        {
            RequestCode = requestCode;
            ResultCode = resultCode;
            Data = data;
        }

        public int RequestCode { get; private set; }

        public Result ResultCode { get; private set; }

        public Intent Data { get; private set; }
    }

    /// <summary>
    /// Base of the plugin tasks that start activities (from the top activity, else the application context).
    /// </summary>
    public class MvxAndroidTask
    {
        protected void StartActivity(Intent intent)
        {
            var activity = MvxAndroidActivityTracker.Instance.Activity;
            if (activity != null)
            {
                activity.StartActivity(intent);
                return;
            }
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }

        private static readonly List<MvxAndroidTask> Waiting = new List<MvxAndroidTask>();

        /// <summary>
        /// A result the activity received: handed to the tasks waiting for one until one takes it.
        /// </summary>
        public static void OnResult(int requestCode, Result resultCode, Intent data)
        {
            List<MvxAndroidTask> tasks;
            lock (Waiting)
                tasks = Waiting.ToList();
            // Here a result goes only to the first waiting task whose ProcessMvxIntentResult
            // returns true, and only that task stops waiting; the others keep waiting for later
            // results. In MvvmCross a task instead subscribes to the Result event of
            // IMvxIntentResultSource, so every subscribed task sees each result.
            foreach (var task in tasks)
            {
                if (!task.ProcessMvxIntentResult(new MvxIntentResultEventArgs(requestCode, resultCode, data)))
                    continue;
                lock (Waiting)
                    Waiting.Remove(task);
                return;
            }
        }

        protected virtual bool ProcessMvxIntentResult(MvxIntentResultEventArgs result)
        {
            return false;
        }

        protected void StartActivityForResult(int requestCode, Intent intent)
        {
            lock (Waiting)
            {
                if (!Waiting.Contains(this))
                    Waiting.Add(this);
            }
            var activity = MvxAndroidActivityTracker.Instance.Activity;
            if (activity != null)
                activity.StartActivityForResult(intent, requestCode);
            else
                StartActivity(intent);
        }
    }
}

namespace MvvmCross.Droid.Views
{
    /// <summary>
    /// Runs actions on the UI thread (at once when already there, else through the UI queue) and
    /// hands navigation to the presenter there.
    /// </summary>
    public class MvxAndroidViewDispatcher : IMvxViewDispatcher
    {
        private readonly IMvxAndroidViewPresenter _presenter;

        public MvxAndroidViewDispatcher(IMvxAndroidViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            Action run = () =>
            {
                if (!maskExceptions)
                {
                    action();
                    return;
                }
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    MvxTrace.Failure("Exception masked in main thread action: {0}", exception);
                }
            };
            if (Application.UiQueue.IsUiThread)
                run();
            else
                Application.UiQueue.Post(run);
            return true;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            MvxViewRequests.Requested(request?.ViewModelType);
            return RequestMainThreadAction(() => _presenter.Show(request));
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return RequestMainThreadAction(() => _presenter.ChangePresentation(hint));
        }
    }

    /// <summary>
    /// Views and view models: a view's view model type comes from its generic argument, its [MvxFragment]
    /// ViewModelType, or its name (X, XView, XActivity, XFragment to XViewModel); activities are found by it.
    /// </summary>
    public static class MvxViewModelTypeFinder
    {
        private static readonly Dictionary<Type, Type> ActivityByViewModel = new Dictionary<Type, Type>();
        private static readonly HashSet<Assembly> ScannedAssemblies = new HashSet<Assembly>();

        public static Type FindViewModelType(Type viewType)
        {
            var attribute = viewType.GetCustomAttributes<MvxFragmentAttribute>(false).FirstOrDefault(a => a.ViewModelType != null);
            if (attribute != null)
                return attribute.ViewModelType;
            for (var type = viewType; type != null && type != typeof(object); type = type.BaseType)
            {
                if (type.IsGenericType)
                {
                    var argument = type.GetGenericArguments().FirstOrDefault(a => typeof(IMvxViewModel).IsAssignableFrom(a) && !a.IsGenericParameter);
                    if (argument != null)
                        return argument;
                }
            }
            IMvxViewModelByNameLookup lookup;
            if (!Mvx.TryResolve(out lookup))
                return null;
            var name = viewType.Name;
            var candidates = new List<string> { name + "ViewModel", name + "Model" };
            foreach (var ending in new[] { "View", "Activity", "Fragment" })
            {
                if (name.EndsWith(ending, StringComparison.Ordinal) && name.Length > ending.Length)
                    candidates.Add(name.Substring(0, name.Length - ending.Length) + "ViewModel");
            }
            foreach (var candidate in candidates)
            {
                Type found;
                if (lookup.TryLookupByName(candidate, out found))
                    return found;
            }
            return null;
        }

        public static Type FindActivityType(Type viewModelType, IEnumerable<Assembly> assemblies)
        {
            lock (ActivityByViewModel)
            {
                foreach (var assembly in assemblies.Where(a => a != null && ScannedAssemblies.Add(a)))
                {
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException exception)
                    {
                        types = exception.Types.Where(t => t != null).ToArray();
                    }
                    foreach (var type in types.Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition
                                                          && typeof(Activity).IsAssignableFrom(t) && typeof(IMvxAndroidView).IsAssignableFrom(t)))
                    {
                        var associated = FindViewModelType(type);
                        if (associated != null && !ActivityByViewModel.ContainsKey(associated))
                            ActivityByViewModel[associated] = type;
                    }
                }
                Type activityType;
                ActivityByViewModel.TryGetValue(viewModelType, out activityType);
                return activityType;
            }
        }
    }
}

namespace MvvmCross.Droid.Platform
{
    /// <summary>
    /// The Android start: platform services (globals, top activity, view model caches), the presenter and its
    /// dispatcher, then (last) the binding registries: target bindings, value converters, view name abbreviations.
    /// </summary>
    public abstract class MvxAndroidSetup : MvxSetup, IMvxAndroidGlobals
    {
        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; private set; }

        public virtual string ExecutableNamespace
        {
            get { return GetType().Namespace; }
        }

        public virtual Assembly ExecutableAssembly
        {
            get { return GetType().Assembly; }
        }

        protected override void InitializePlatformServices()
        {
            Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(MvxAndroidActivityTracker.Instance);
            Mvx.RegisterSingleton<IMvxMultipleViewModelCache>(new MvxMultipleViewModelCache());
            Mvx.RegisterSingleton<IMvxSingleViewModelCache>(new MvxSingleViewModelCache());
            var application = Application.Instance;
            if (application != null)
            {
                application.UnregisterActivityLifecycleCallbacks(MvxAndroidActivityTracker.Instance);
                application.RegisterActivityLifecycleCallbacks(MvxAndroidActivityTracker.Instance);
            }
            MvxBindingSingletons.UiThreadRunner = action =>
            {
                if (Application.UiQueue.IsUiThread)
                    action();
                else
                    Application.UiQueue.Post(action);
            };
        }

        protected override IMvxViewDispatcher CreateViewDispatcher()
        {
            var presenter = CreateViewPresenter();
            IMvxAndroidViewPresenter registered;
            if (!Mvx.TryResolve(out registered))
                Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
            return new MvxAndroidViewDispatcher(presenter);
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvxAndroidViewPresenter(AndroidViewAssemblies);
        }

        protected override void InitializeLastChance()
        {
            InitializeBindingBuilder();
            base.InitializeLastChance();
        }

        protected virtual void InitializeBindingBuilder()
        {
            var targetRegistry = new MvxTargetBindingFactoryRegistry();
            FillTargetFactories(targetRegistry);
            Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targetRegistry);

            var converterRegistry = new MvxValueConverterRegistry();
            FillValueConverters(converterRegistry);
            Mvx.RegisterSingleton<IMvxValueConverterRegistry>(converterRegistry);
            Mvx.RegisterSingleton<IMvxValueConverterLookup>(converterRegistry);

            MvxAndroidViewTypeResolver.Abbreviations = ViewNamespaceAbbreviations;
            new MvxAndroidBindingResource(ExecutableAssembly);
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            MvxAndroidBindingBuilder.FillDefaultBindings(registry);
        }

        /// <summary>
        /// Every value converter class with a public parameterless constructor in ValueConverterAssemblies,
        /// named by its class name without the "ValueConverter"/"Converter" ending.
        /// </summary>
        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            foreach (var assembly in ValueConverterAssemblies.Distinct())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException exception)
                {
                    types = exception.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                                                      && typeof(IMvxValueConverter).IsAssignableFrom(t)
                                                      && t.GetConstructor(Type.EmptyTypes) != null))
                {
                    var name = type.Name;
                    foreach (var ending in new[] { "ValueConverter", "Converter" })
                    {
                        if (name.EndsWith(ending, StringComparison.Ordinal) && name.Length > ending.Length)
                        {
                            name = name.Substring(0, name.Length - ending.Length);
                            break;
                        }
                    }
                    try
                    {
                        registry.AddOrOverwrite(name, (IMvxValueConverter)Activator.CreateInstance(type));
                    }
                    catch (Exception exception)
                    {
                        MvxTrace.Warning("Value converter {0} not created: {1}", type.Name, exception.Message);
                    }
                }
            }
        }

        protected virtual IEnumerable<Assembly> ValueConverterAssemblies
        {
            get
            {
                var assemblies = new List<Assembly> { ExecutableAssembly };
                IMvxApplication app;
                if (Mvx.TryResolve(out app))
                {
                    for (var type = app.GetType(); type != null && type != typeof(object); type = type.BaseType)
                        assemblies.Add(type.Assembly);
                }
                return assemblies;
            }
        }

        protected virtual IDictionary<string, string> ViewNamespaceAbbreviations
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Mvx", "MvvmCross.Binding.Droid.Views" }
                };
            }
        }

        protected virtual IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                return new List<Assembly>
                {
                    typeof(Android.Views.View).Assembly,
                    typeof(MvxListView).Assembly,
                    ExecutableAssembly
                };
            }
        }
    }

    /// <summary>
    /// Makes the app's setup (the MvxAndroidSetup subclass with a Context constructor, from the app assembly
    /// first) and initializes it once.
    /// </summary>
    public class MvxAndroidSetupSingleton
    {
        private static readonly object Lock = new object();
        private static MvxAndroidSetupSingleton _instance;
        private readonly Context _applicationContext;

        private MvxAndroidSetupSingleton(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        public MvxAndroidSetup Setup { get; private set; }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (Lock)
                return _instance ?? (_instance = new MvxAndroidSetupSingleton(applicationContext ?? Application.Context));
        }

        public void EnsureInitialized()
        {
            lock (Lock)
            {
                if (Setup != null)
                    return;
                Setup = CreateSetup(_applicationContext);
                Setup.Initialize();
            }
        }

        private static MvxAndroidSetup CreateSetup(Context applicationContext)
        {
            var assemblies = new List<Assembly>();
            if (Application.AppAssembly != null)
                assemblies.Add(Application.AppAssembly);
            assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies().Where(a => !assemblies.Contains(a) && !a.IsDynamic));
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException exception)
                {
                    types = exception.Types.Where(t => t != null).ToArray();
                }
                // This stub takes the first non-abstract MvxAndroidSetup subclass with a (Context)
                // constructor, whatever its name, searching the app assembly before the others.
                // MvvmCross itself looks for a class named Setup.
                var setupType = types.FirstOrDefault(t => !t.IsAbstract && typeof(MvxAndroidSetup).IsAssignableFrom(t)
                                                          && t.GetConstructor(new[] { typeof(Context) }) != null);
                if (setupType != null)
                    return (MvxAndroidSetup)Activator.CreateInstance(setupType, applicationContext);
            }
            throw new InvalidOperationException("No MvxAndroidSetup subclass with a (Context) constructor found");
        }
    }
}
