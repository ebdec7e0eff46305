// Stand-in for MvvmCross (working replacement): activities that own a binding context and a view model (from the request in their intent), the splash screen, the caching fragment host activity and the view model caches.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Shared.Presenter;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Droid.Views
{
    public interface IMvxAndroidView : IMvxBindingContextOwner
    {
        object DataContext { get; set; }
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxSingleViewModelCache
    {
        void Cache(IMvxViewModel toCache, Bundle bundle);
        IMvxViewModel GetAndClear(Bundle bundle);
    }

    public class MvxSingleViewModelCache : IMvxSingleViewModelCache
    {
        private const string BundleCacheKey = "__mvxVMCacheKey";
        private int _counter;
        private IMvxViewModel _current;

        public void Cache(IMvxViewModel toCache, Bundle bundle)
        {
            _current = toCache;
            _counter++;
            if (toCache != null)
                bundle.PutInt(BundleCacheKey, _counter);
        }

        public IMvxViewModel GetAndClear(Bundle bundle)
        {
            var cached = _current;
            _current = null;
            return bundle != null && bundle.GetInt(BundleCacheKey) == _counter ? cached : null;
        }
    }

    /// <summary>
    /// What every MvvmCross activity does: ensure the setup ran, report itself to the top-activity tracker,
    /// load its view model (saved-state cache, else the request in its intent, else the default request for
    /// its view model type) and call the view model's lifecycle.
    /// </summary>
    public class MvxActivityViewHelper : IMvxLayoutInflaterHolder
    {
        private readonly Activity _activity;

        public MvxActivityViewHelper(Activity activity)
        {
            _activity = activity;
        }

        public LayoutInflater LayoutInflater
        {
            get { return _activity.LayoutInflater; }
        }

        private IMvxAndroidView View
        {
            get { return (IMvxAndroidView)_activity; }
        }

        public void OnCreate(Bundle savedInstanceState, bool loadViewModel = true)
        {
            MvxAndroidActivityTracker.Instance.OnActivityCreated(_activity, savedInstanceState);
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(_activity.ApplicationContext).EnsureInitialized();
            if (loadViewModel && View.ViewModel == null)
            {
                var viewModel = LoadViewModel(savedInstanceState);
                if (viewModel != null)
                    View.ViewModel = viewModel;
            }
            View.ViewModel?.ViewCreated();
        }

        private IMvxViewModel LoadViewModel(Bundle savedInstanceState)
        {
            IMvxSingleViewModelCache cache;
            if (savedInstanceState != null && Mvx.TryResolve(out cache))
            {
                var cached = cache.GetAndClear(savedInstanceState);
                if (cached != null)
                    return cached;
            }
            var request = MvxIntentRequests.Get(_activity.Intent);
            if (request == null)
            {
                var viewModelType = MvxViewModelTypeFinder.FindViewModelType(_activity.GetType());
                if (viewModelType == null)
                    return null;
                request = MvxViewModelRequest.GetDefaultRequest(viewModelType);
            }
            // No saved state reaches the loader here, only null. MvvmCross instead rebuilds the
            // view model's saved state from the instance bundle and passes it to the loader.
            return Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }

        public void OnStart()
        {
            View.ViewModel?.ViewAppearing();
        }

        public void OnResume()
        {
            MvxAndroidActivityTracker.Instance.OnActivityResumed(_activity);
            MvxViewRequests.Appeared(View.ViewModel?.GetType());
            View.ViewModel?.ViewAppeared();
        }

        public void OnPause()
        {
            View.ViewModel?.ViewDisappearing();
        }

        public void OnStop()
        {
            View.ViewModel?.ViewDisappeared();
        }

        public void OnSaveInstanceState(Bundle outState)
        {
            IMvxSingleViewModelCache cache;
            // Only the view model instance is cached here; no saved-state bundle of the view model
            // is written into outState, unlike MvvmCross. So when the cache no longer holds it, as
            // after the process is recreated, the view model is reloaded from its intent request
            // alone.
            if (View.ViewModel != null && Mvx.TryResolve(out cache))
                cache.Cache(View.ViewModel, outState);
        }

        public void OnDestroy()
        {
            View.ViewModel?.ViewDestroy();
            View.BindingContext?.ClearAllBindings();
            MvxAndroidActivityTracker.Instance.OnActivityDestroyed(_activity);
        }
    }

    public class MvxActivity : Activity, IMvxAndroidView
    {
        private readonly MvxActivityViewHelper _helper;

        protected MvxActivity()
        {
            _helper = new MvxActivityViewHelper(this);
            BindingContext = new MvxAndroidBindingContext(this, _helper);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual bool LoadsViewModel
        {
            get { return true; }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return MvxAndroidBindingContextOwnerExtensions.BindingInflate(this, resourceId, viewGroup);
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return MvxAndroidBindingContextOwnerExtensions.BindingInflate(this, resourceId, viewGroup, attachToRoot);
        }

        public override void SetContentView(int layoutResID)
        {
            SetContentView(this.BindingInflate(layoutResID, null));
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            _helper.OnCreate(bundle, LoadsViewModel);
        }

        protected override void OnStart()
        {
            base.OnStart();
            _helper.OnStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            _helper.OnResume();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            MvvmCross.Platform.Droid.Platform.MvxAndroidTask.OnResult(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnPause()
        {
            _helper.OnPause();
            base.OnPause();
        }

        protected override void OnStop()
        {
            _helper.OnStop();
            base.OnStop();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            _helper.OnSaveInstanceState(outState);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnDestroy()
        {
            _helper.OnDestroy();
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Shows its layout, runs the setup once, then (on first resume) the app's IMvxAppStart.
    /// </summary>
    public abstract class MvxSplashScreenActivity : MvxActivity
    {
        protected const int NoContent = 0;

        private bool _started;
        private readonly int _resourceId;

        protected MvxSplashScreenActivity(int resourceId = NoContent)
        {
            _resourceId = resourceId;
        }

        protected override bool LoadsViewModel
        {
            get { return false; }
        }

        public override void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null));
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_resourceId != NoContent)
                SetContentView(_resourceId);
        }

        /// <summary>
        /// Setup already ran synchronously in base.OnCreate, so the first resume navigates straight
        /// away. The MvvmCross splash screen instead starts setup in the background from OnResume
        /// and navigates only once that setup completes.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (_started)
                return;
            _started = true;
            TriggerFirstNavigate();
        }

        protected virtual void TriggerFirstNavigate()
        {
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    public class MvxAppCompatActivity : Android.Support.V7.App.AppCompatActivity, IMvxAndroidView
    {
        private readonly MvxActivityViewHelper _helper;

        protected MvxAppCompatActivity()
        {
            _helper = new MvxActivityViewHelper(this);
            BindingContext = new MvxAndroidBindingContext(this, _helper);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return MvxAndroidBindingContextOwnerExtensions.BindingInflate(this, resourceId, viewGroup);
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return MvxAndroidBindingContextOwnerExtensions.BindingInflate(this, resourceId, viewGroup, attachToRoot);
        }

        public override void SetContentView(int layoutResID)
        {
            SetContentView(this.BindingInflate(layoutResID, null));
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            _helper.OnCreate(bundle);
        }

        protected override void OnStart()
        {
            base.OnStart();
            _helper.OnStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            _helper.OnResume();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            MvvmCross.Platform.Droid.Platform.MvxAndroidTask.OnResult(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnPause()
        {
            _helper.OnPause();
            base.OnPause();
        }

        protected override void OnStop()
        {
            _helper.OnStop();
            base.OnStop();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            _helper.OnSaveInstanceState(outState);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnDestroy()
        {
            _helper.OnDestroy();
            base.OnDestroy();
        }
    }

    /// <summary>
    /// A fragment host: shows fragment requests (from the presenter, or carried in its intent) in the
    /// container their [MvxFragment] names, keeping one cache entry per fragment tag (the view model's full name).
    /// </summary>
    public class MvxCachingFragmentCompatActivity : MvxAppCompatActivity, IMvxFragmentHost
    {
        public const string ViewModelRequestBundleKey = "__mvxViewModelRequest";

        public enum FragmentReplaceMode
        {
            NoReplace,
            ReplaceFragment,
            ReplaceFragmentAndViewModel
        }

        private readonly MvxFragmentCacheConfiguration _fragmentCacheConfiguration = new MvxFragmentCacheConfiguration();

        protected IFragmentCacheConfiguration FragmentCacheConfiguration
        {
            get { return _fragmentCacheConfiguration; }
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Only the first creation shows the intent's request. This stub keeps no fragment
            // cache in the saved state, so after recreation no tag is registered. MvvmCross
            // instead saves and restores its fragment cache configuration through the state
            // bundle.
            if (savedInstanceState == null)
                ShowFragmentRequestFrom(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            ShowFragmentRequestFrom(intent);
        }

        private void ShowFragmentRequestFrom(Intent intent)
        {
            var text = intent?.GetStringExtra(ViewModelRequestBundleKey);
            if (string.IsNullOrEmpty(text))
                return;
            var request = Mvx.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(text);
            if (request != null)
                Mvx.Resolve<IMvxAndroidViewPresenter>().Show(request);
        }

        protected virtual string GetFragmentTag(MvxViewModelRequest request, Bundle bundle, Type fragmentType)
        {
            return request.ViewModelType.FullName;
        }

        public virtual bool Show(MvxViewModelRequest request, Bundle bundle, Type fragmentType, MvxFragmentAttribute fragmentAttribute)
        {
            MvxViewRequests.Requested(request?.ViewModelType);
            var tag = GetFragmentTag(request, bundle, fragmentType);
            FragmentCacheConfiguration.RegisterFragmentToCache(tag, fragmentType, request.ViewModelType, fragmentAttribute.AddToBackStack);
            ShowFragment(tag, fragmentAttribute.FragmentContentId, bundle);
            return true;
        }

        protected virtual void ShowFragment(string tag, int contentId, Bundle bundle, bool forceAddToBackStack = false, bool forceReplaceFragment = false)
        {
            IMvxCachedFragmentInfo info;
            if (!FragmentCacheConfiguration.TryGetValue(tag, out info))
                throw new MvxException("Could not find tag: {0} in cache, you need to register it first.", tag);
            IMvxCachedFragmentInfo currentInfo = null;
            var current = SupportFragmentManager.FindFragmentById(contentId);
            if (current != null)
                FragmentCacheConfiguration.TryGetValue(current.Tag, out currentInfo);
            var mode = forceReplaceFragment ? FragmentReplaceMode.ReplaceFragmentAndViewModel : ShouldReplaceCurrentFragment(info, currentInfo, bundle);
            if (mode == FragmentReplaceMode.NoReplace)
            {
                // The fragment asked for is the one already shown.
                MvxViewRequests.Appeared(info.ViewModelType);
                return;
            }

            var transaction = SupportFragmentManager.BeginTransaction();
            OnBeforeFragmentChanging(info, transaction);
            info.ContentId = contentId;
            var cached = info.CachedFragment as Android.Support.V4.App.Fragment;
            if (cached != null && mode == FragmentReplaceMode.ReplaceFragment)
            {
                cached.Arguments?.Clear();
                if (cached.Arguments == null)
                    cached.Arguments = new Bundle();
                cached.Arguments.PutAll(bundle);
            }
            else
            {
                Mvx.GetSingleton<IMvxMultipleViewModelCache>().GetAndClear(info.ViewModelType, tag);
                info.CachedFragment = Android.Support.V4.App.Fragment.Instantiate(this, FragmentJavaName(info.FragmentType), bundle) as IMvxFragmentView;
                OnFragmentCreated(info, transaction);
            }

            var dialog = info.CachedFragment as Android.Support.V4.App.DialogFragment;
            if (dialog != null)
            {
                dialog.Show(SupportFragmentManager, info.Tag);
                return;
            }
            transaction.Replace(contentId, (Android.Support.V4.App.Fragment)info.CachedFragment, info.Tag);
            if ((current != null && info.AddToBackStack) || forceAddToBackStack)
                transaction.AddToBackStack(info.Tag);
            OnFragmentChanging(info, transaction);
            transaction.CommitAllowingStateLoss();
            SupportFragmentManager.ExecutePendingTransactions();
            OnFragmentChanged(info);
        }

        /// <summary>
        /// The same fragment with the same request stays; anything else gets a new fragment and view model.
        /// </summary>
        protected virtual FragmentReplaceMode ShouldReplaceCurrentFragment(IMvxCachedFragmentInfo newFragment, IMvxCachedFragmentInfo currentFragment, Bundle replacementBundle)
        {
            var current = currentFragment?.CachedFragment as Android.Support.V4.App.Fragment;
            if (current == null || currentFragment.Tag != newFragment.Tag)
                return FragmentReplaceMode.ReplaceFragmentAndViewModel;
            var oldRequest = current.Arguments?.GetString(ViewModelRequestBundleKey);
            var newRequest = replacementBundle?.GetString(ViewModelRequestBundleKey);
            return oldRequest == newRequest ? FragmentReplaceMode.NoReplace : FragmentReplaceMode.ReplaceFragmentAndViewModel;
        }

        protected virtual string FragmentJavaName(Type fragmentType)
        {
            return fragmentType.FullName;
        }

        protected virtual string GetTagFromFragment(Android.Support.V4.App.Fragment fragment)
        {
            return (fragment as IMvxFragmentView)?.UniqueImmutableCacheTag;
        }

        protected virtual void OnBeforeFragmentChanging(IMvxCachedFragmentInfo fragmentInfo, Android.Support.V4.App.FragmentTransaction transaction)
        {
        }

        protected virtual void OnFragmentChanging(IMvxCachedFragmentInfo fragmentInfo, Android.Support.V4.App.FragmentTransaction transaction)
        {
        }

        protected virtual void OnFragmentChanged(IMvxCachedFragmentInfo fragmentInfo)
        {
        }

        protected virtual void OnFragmentCreated(IMvxCachedFragmentInfo fragmentInfo, Android.Support.V4.App.FragmentTransaction transaction)
        {
        }

        /// <summary>
        /// Closes the fragment showing the view model: its back stack entry is popped (with those above it),
        /// a dialog is dismissed. False when no fragment shows it.
        /// </summary>
        public virtual bool Close(IMvxViewModel viewModel)
        {
            var fragments = SupportFragmentManager.Fragments;
            var fragment = fragments.LastOrDefault(f => (f as IMvxFragmentView)?.ViewModel == viewModel)
                           ?? fragments.LastOrDefault(f => (f as IMvxFragmentView)?.ViewModel?.GetType() == viewModel.GetType());
            if (fragment == null)
                return false;
            var dialog = fragment as Android.Support.V4.App.DialogFragment;
            if (dialog != null)
            {
                dialog.Dismiss();
                return true;
            }
            var manager = SupportFragmentManager;
            for (var i = manager.BackStackEntryCount - 1; i >= 0; i--)
            {
                if (manager.GetBackStackEntryAt(i).Name == fragment.Tag)
                {
                    manager.PopBackStackImmediate(fragment.Tag, 1);
                    return true;
                }
            }
            return true;
        }
    }
}

namespace MvvmCross.Droid.Shared.Caching
{
    public interface IMvxMultipleViewModelCache
    {
        void Cache(IMvxViewModel toCache, string viewModelTag = "singleInstanceCache");
        IMvxViewModel GetAndClear(Type viewModelType, string viewModelTag = "singleInstanceCache");
    }

    public class MvxMultipleViewModelCache : IMvxMultipleViewModelCache
    {
        private readonly Dictionary<string, IMvxViewModel> _cache = new Dictionary<string, IMvxViewModel>();

        private static string Key(Type viewModelType, string tag)
        {
            return viewModelType?.FullName + "|" + tag;
        }

        public void Cache(IMvxViewModel toCache, string viewModelTag = "singleInstanceCache")
        {
            if (toCache != null)
                _cache[Key(toCache.GetType(), viewModelTag)] = toCache;
        }

        public IMvxViewModel GetAndClear(Type viewModelType, string viewModelTag = "singleInstanceCache")
        {
            var key = Key(viewModelType, viewModelTag);
            IMvxViewModel viewModel;
            if (!_cache.TryGetValue(key, out viewModel))
                return null;
            _cache.Remove(key);
            return viewModel;
        }
    }

    public interface IMvxCachedFragmentInfo
    {
        string Tag { get; }
        Type FragmentType { get; }
        Type ViewModelType { get; }
        IMvxFragmentView CachedFragment { get; set; }
        int ContentId { get; set; }
        bool AddToBackStack { get; set; }
    }

    public interface IFragmentCacheConfiguration
    {
        bool RegisterFragmentToCache(string tag, Type fragmentType, Type viewModelType, bool addToBackstack = false);
        bool TryGetValue(string tag, out IMvxCachedFragmentInfo fragmentInfo);
    }

    public class MvxCachedFragmentInfo : IMvxCachedFragmentInfo
    {
        public MvxCachedFragmentInfo(string tag, Type fragmentType, Type viewModelType, bool addToBackStack)
        {
            Tag = tag;
            FragmentType = fragmentType;
            ViewModelType = viewModelType;
            AddToBackStack = addToBackStack;
        }

        public string Tag { get; private set; }
        public Type FragmentType { get; private set; }
        public Type ViewModelType { get; private set; }
        public IMvxFragmentView CachedFragment { get; set; }
        public int ContentId { get; set; }
        public bool AddToBackStack { get; set; }
    }

    public class MvxFragmentCacheConfiguration : IFragmentCacheConfiguration
    {
        private readonly Dictionary<string, IMvxCachedFragmentInfo> _infos = new Dictionary<string, IMvxCachedFragmentInfo>();

        public bool RegisterFragmentToCache(string tag, Type fragmentType, Type viewModelType, bool addToBackstack = false)
        {
            if (_infos.ContainsKey(tag))
                return false;
            _infos[tag] = new MvxCachedFragmentInfo(tag, fragmentType, viewModelType, addToBackstack);
            return true;
        }

        public bool TryGetValue(string tag, out IMvxCachedFragmentInfo fragmentInfo)
        {
            fragmentInfo = null;
            return tag != null && _infos.TryGetValue(tag, out fragmentInfo);
        }
    }
}
