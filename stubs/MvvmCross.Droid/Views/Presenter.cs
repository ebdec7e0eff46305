// Stand-in for MvvmCross (working replacement): the Android view presenter (activities by intent), the [MvxFragment] attribute, fragment host registration and the fragments presenter.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Droid.Shared.Attributes
{
    /// <summary>
    /// Declares that a fragment is shown inside the activity of ParentActivityViewModelType, in its view FragmentContentId.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class MvxFragmentAttribute : Attribute
    {
        public MvxFragmentAttribute(Type parentActivityViewModelType, int fragmentContentId, bool addToBackStack = false, bool isCacheableFragment = true)
        {
            ParentActivityViewModelType = parentActivityViewModelType;
            FragmentContentId = fragmentContentId;
            AddToBackStack = addToBackStack;
            IsCacheableFragment = isCacheableFragment;
        }

        public Type ParentActivityViewModelType { get; private set; }

        public int FragmentContentId { get; private set; }

        public bool AddToBackStack { get; set; }

        public bool IsCacheableFragment { get; set; }

        public Type ViewModelType { get; set; }
    }
}

namespace MvvmCross.Droid.Shared.Presenter
{
    public interface IMvxFragmentHost
    {
        bool Show(MvxViewModelRequest request, Bundle bundle, Type fragmentType, MvxFragmentAttribute fragmentAttribute);
        bool Close(IMvxViewModel viewModel);
    }

    /// <summary>
    /// The navigation table: for each fragment view model, its fragment type and [MvxFragment] attributes (one per host).
    /// </summary>
    public class FragmentHostRegistrationSettings
    {
        private readonly IEnumerable<Assembly> _assemblies;
        private Dictionary<Type, KeyValuePair<Type, MvxFragmentAttribute[]>> _fragments;

        public FragmentHostRegistrationSettings(IEnumerable<Assembly> assembliesToLookup)
        {
            _assemblies = assembliesToLookup;
        }

        private Dictionary<Type, KeyValuePair<Type, MvxFragmentAttribute[]>> Fragments
        {
            get
            {
                if (_fragments != null)
                    return _fragments;
                var fragments = new Dictionary<Type, KeyValuePair<Type, MvxFragmentAttribute[]>>();
                var assemblies = _assemblies.ToList();
                if (Application.AppAssembly != null && !assemblies.Contains(Application.AppAssembly))
                    assemblies.Add(Application.AppAssembly);
                foreach (var assembly in assemblies.Where(a => a != null).Distinct())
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
                    foreach (var type in types.Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(IMvxFragmentView).IsAssignableFrom(t)))
                    {
                        var attributes = type.GetCustomAttributes<MvxFragmentAttribute>(false).ToArray();
                        if (attributes.Length == 0)
                            continue;
                        var viewModelType = attributes.Select(a => a.ViewModelType).FirstOrDefault(t => t != null)
                                            ?? MvxViewModelTypeFinder.FindViewModelType(type);
                        if (viewModelType != null && !fragments.ContainsKey(viewModelType))
                            fragments[viewModelType] = new KeyValuePair<Type, MvxFragmentAttribute[]>(type, attributes);
                    }
                }
                return _fragments = fragments;
            }
        }

        /// <summary>
        /// A view model that the locator made in place of the one requested (a subclass, as the Business
        /// app's _Business view models) counts as the registered one it stands for.
        /// </summary>
        public bool IsTypeRegisteredAsFragment(Type viewModelType)
        {
            for (var type = viewModelType; type != null; type = type.BaseType)
            {
                if (Fragments.ContainsKey(type))
                    return true;
            }
            return false;
        }

        private static Type CurrentHostViewModelType()
        {
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (!(activity is IMvxFragmentHost))
                return null;
            var view = activity as IMvxAndroidView;
            return view?.ViewModel?.GetType() ?? (activity == null ? null : MvxViewModelTypeFinder.FindViewModelType(activity.GetType()));
        }

        /// <summary>
        /// True when the top activity is a fragment host whose view model is one the fragment names as its host.
        /// </summary>
        public bool IsActualHostValid(Type forViewModelType)
        {
            return GetMvxFragmentAttributeAssociatedWithCurrentHost(forViewModelType) != null;
        }

        public Type GetFragmentHostViewModelType(Type forViewModelType)
        {
            return Fragments[forViewModelType].Value[0].ParentActivityViewModelType;
        }

        public Type GetFragmentTypeAssociatedWith(Type viewModelType)
        {
            return Fragments[viewModelType].Key;
        }

        public MvxFragmentAttribute GetMvxFragmentAttributeAssociatedWithCurrentHost(Type fragmentViewModelType)
        {
            var hostViewModelType = CurrentHostViewModelType();
            KeyValuePair<Type, MvxFragmentAttribute[]> entry;
            if (hostViewModelType == null || !Fragments.TryGetValue(fragmentViewModelType, out entry))
                return null;
            return entry.Value.FirstOrDefault(a => a.ParentActivityViewModelType == hostViewModelType)
                   ?? entry.Value.FirstOrDefault(a => a.ParentActivityViewModelType.IsAssignableFrom(hostViewModelType));
        }
    }
}

namespace MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter
    {
        void Show(MvxViewModelRequest request);
        void ChangePresentation(MvxPresentationHint hint);
        void Close(IMvxViewModel viewModel);
    }

    /// <summary>
    /// Requests travelling in intents: kept here under an id written into the intent's extras.
    /// </summary>
    public static class MvxIntentRequests
    {
        public const string ExtraKey = "MvxLaunchData";

        private static readonly Dictionary<string, MvxViewModelRequest> Requests = new Dictionary<string, MvxViewModelRequest>();

        /// <summary>
        /// Only a fresh id goes into the intent's extra, and the request itself stays in this
        /// process-wide dictionary. MvvmCross instead writes the serialized request into this
        /// extra.
        /// </summary>
        public static void Put(Intent intent, MvxViewModelRequest request)
        {
            var id = Guid.NewGuid().ToString("N");
            lock (Requests)
                Requests[id] = request;
            intent.PutExtra(ExtraKey, id);
        }

        public static MvxViewModelRequest Get(Intent intent)
        {
            var id = intent?.GetStringExtra(ExtraKey);
            MvxViewModelRequest request = null;
            if (id != null)
            {
                lock (Requests)
                    Requests.TryGetValue(id, out request);
            }
            return request;
        }
    }

    /// <summary>
    /// Shows a view model by starting its activity; closes it by finishing that activity.
    /// </summary>
    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        private readonly List<Assembly> _androidViewAssemblies;

        public MvxAndroidViewPresenter()
            : this(null)
        {
        }

        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            _androidViewAssemblies = (androidViewAssemblies ?? Enumerable.Empty<Assembly>()).ToList();
        }

        protected Activity Activity
        {
            get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; }
        }

        public virtual void Show(MvxViewModelRequest request)
        {
            Show(CreateIntentForRequest(request));
        }

        /// <summary>
        /// With no top activity, this stub starts the activity from the application context as a
        /// new task. MvvmCross's presenter instead logs a warning and shows nothing.
        /// </summary>
        protected virtual void Show(Intent intent)
        {
            var activity = Activity;
            if (activity != null)
            {
                activity.StartActivity(intent);
                return;
            }
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }

        protected Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            var assemblies = _androidViewAssemblies.ToList();
            if (Application.AppAssembly != null)
                assemblies.Add(Application.AppAssembly);
            IMvxAndroidGlobals globals;
            if (Mvx.TryResolve(out globals))
                assemblies.Add(globals.ExecutableAssembly);
            var activityType = MvxViewModelTypeFinder.FindActivityType(request.ViewModelType, assemblies);
            if (activityType == null)
            {
                MvxTrace.Failure("No view found for view model {0}", request.ViewModelType?.Name);
                throw new MvxException("View type not found for {0}", request.ViewModelType?.FullName);
            }
            var intent = new Intent(Application.Context, activityType);
            MvxIntentRequests.Put(intent, request);
            intent.AddFlags(ActivityFlags.NewTask);
            return intent;
        }

        /// <summary>
        /// Hints other than a close hint are dropped silently here, where MvvmCross logs a warning
        /// that the hint was ignored.
        /// </summary>
        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
            var close = hint as MvxClosePresentationHint;
            if (close != null)
                Close(close.ViewModelToClose);
        }

        /// <summary>
        /// Finishes the live activity showing the view model.
        /// </summary>
        public virtual void Close(IMvxViewModel viewModel)
        {
            // This stub finishes the most recently tracked activity that shows this view model and
            // is not already finishing, wherever it is in the stack. MvvmCross's presenter looks
            // only at the current top activity and ignores the close when that activity's view
            // model is a different one.
            var activity = MvxAndroidActivityTracker.Instance.Activities
                .LastOrDefault(a => (a as IMvxAndroidView)?.ViewModel == viewModel && !a.IsFinishing);
            if (activity == null)
            {
                MvxTrace.Warning("No activity shows {0} to close", viewModel?.GetType().Name);
                return;
            }
            activity.Finish();
        }
    }
}
