// Stand-in for MvvmCross (working replacement): fragments and dialog fragments that own a binding context and a view model (from the request in their arguments), and the caching fragment pager adapter.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;

namespace MvvmCross.Droid.Shared.Fragments
{
    public interface IMvxFragmentView : IMvxBindingContextOwner
    {
        object DataContext { get; set; }
        IMvxViewModel ViewModel { get; set; }
        string UniqueImmutableCacheTag { get; }
    }

    /// <summary>
    /// What every MvvmCross fragment does: inflate through its activity, and when it has no data context on
    /// creation take its view model from the view model cache, else the request in its arguments, else the
    /// default request for its view model type.
    /// </summary>
    public class MvxFragmentViewHelper : IMvxLayoutInflaterHolder
    {
        public const string ViewModelRequestBundleKey = "__mvxViewModelRequest";

        private readonly Android.Support.V4.App.Fragment _fragment;

        public MvxFragmentViewHelper(Android.Support.V4.App.Fragment fragment)
        {
            _fragment = fragment;
        }

        public LayoutInflater LayoutInflater
        {
            get { return LayoutInflater.From((Context)_fragment.Activity ?? Android.App.Application.Context); }
        }

        private IMvxFragmentView View
        {
            get { return (IMvxFragmentView)_fragment; }
        }

        public void EnsureViewModel()
        {
            if (View.DataContext != null)
                return;
            var viewModelType = MvxViewModelTypeFinder.FindViewModelType(_fragment.GetType());
            IMvxMultipleViewModelCache cache;
            if (viewModelType != null && Mvx.TryResolve(out cache))
            {
                var cached = cache.GetAndClear(viewModelType, View.UniqueImmutableCacheTag);
                if (cached != null)
                {
                    View.ViewModel = cached;
                    return;
                }
            }
            MvxViewModelRequest request = null;
            var text = _fragment.Arguments?.GetString(ViewModelRequestBundleKey);
            if (!string.IsNullOrEmpty(text))
                request = Mvx.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(text);
            if (request == null && viewModelType != null)
                request = MvxViewModelRequest.GetDefaultRequest(viewModelType);
            if (request != null)
                View.ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }
    }
}

namespace MvvmCross.Droid.Support.V4
{
    public class MvxFragment : Android.Support.V4.App.Fragment, IMvxFragmentView
    {
        private readonly MvxFragmentViewHelper _helper;

        public MvxFragment()
        {
            _helper = new MvxFragmentViewHelper(this);
            BindingContext = new MvxAndroidBindingContext(null, _helper);
        }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            _helper = new MvxFragmentViewHelper(this);
            BindingContext = new MvxAndroidBindingContext(null, _helper);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public event EventHandler DestroyCalled;

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public virtual IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return MvxAndroidBindingContextOwnerExtensions.BindingInflate(this, resourceId, viewGroup);
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return MvxAndroidBindingContextOwnerExtensions.BindingInflate(this, resourceId, viewGroup, attachToRoot);
        }

        public string UniqueImmutableCacheTag
        {
            get { return Tag; }
        }

        public virtual void OnViewModelSet()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _helper.EnsureViewModel();
            ViewModel?.ViewCreated();
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            MvxViewRequests.Appeared(ViewModel?.GetType());
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext.ClearAllBindings();
        }

        public override void OnDestroy()
        {
            ViewModel?.ViewDestroy();
            DestroyCalled?.Invoke(this, EventArgs.Empty);
            base.OnDestroy();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment
        where TViewModel : class, IMvxViewModel
    {
        public MvxFragment()
        {
        }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get { return base.ViewModel as TViewModel; }
            set { base.ViewModel = value; }
        }
    }

    public class MvxDialogFragment : Android.Support.V4.App.DialogFragment, IMvxFragmentView
    {
        private readonly MvxFragmentViewHelper _helper;

        public MvxDialogFragment()
        {
            _helper = new MvxFragmentViewHelper(this);
            BindingContext = new MvxAndroidBindingContext(null, _helper);
        }

        protected MvxDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            _helper = new MvxFragmentViewHelper(this);
            BindingContext = new MvxAndroidBindingContext(null, _helper);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public event EventHandler DestroyCalled;

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public virtual IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return MvxAndroidBindingContextOwnerExtensions.BindingInflate(this, resourceId, viewGroup);
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return MvxAndroidBindingContextOwnerExtensions.BindingInflate(this, resourceId, viewGroup, attachToRoot);
        }

        public string UniqueImmutableCacheTag
        {
            get { return Tag; }
        }

        public virtual void OnViewModelSet()
        {
        }

        /// <summary>
        /// Makes sure the dialog has its view model before it inflates its view.
        /// </summary>
        public void EnsureBindingContextSet(Bundle savedInstanceState)
        {
            _helper.EnsureViewModel();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _helper.EnsureViewModel();
            ViewModel?.ViewCreated();
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            MvxViewRequests.Appeared(ViewModel?.GetType());
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext.ClearAllBindings();
        }

        public override void OnDestroy()
        {
            ViewModel?.ViewDestroy();
            DestroyCalled?.Invoke(this, EventArgs.Empty);
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Pages made from FragmentInfos: each page's fragment gets the info's view model (or one loaded for its type).
    /// </summary>
    public class MvxCachingFragmentStatePagerAdapter : Android.Support.V4.App.FragmentStatePagerAdapter
    {
        private readonly Context _context;

        public MvxCachingFragmentStatePagerAdapter(Context context, Android.Support.V4.App.FragmentManager fragmentManager, IEnumerable<FragmentInfo> fragments)
            : base(fragmentManager)
        {
            _context = context;
            Fragments = fragments;
        }

        public IEnumerable<FragmentInfo> Fragments { get; private set; }

        public override int Count
        {
            get { return Fragments.Count(); }
        }

        /// <summary>
        /// Each call makes a new fragment and sets its view model from the info. This stub never
        /// reuses a fragment and never reads the info's Tag, unlike MvvmCross's caching adapter,
        /// which looks up and keeps its fragments by that tag.
        /// </summary>
        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            var info = Fragments.ElementAt(position);
            var fragment = Android.Support.V4.App.Fragment.Instantiate(_context, info.FragmentType.FullName);
            var view = fragment as IMvxFragmentView;
            if (view != null)
            {
                view.ViewModel = info.ViewModel
                                 ?? (info.ViewModelType == null ? null : Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(
                                     new MvxViewModelRequest(info.ViewModelType, new MvxBundle(ToStrings(info.ParameterValuesObject)), null), null));
            }
            return fragment;
        }

        private static IDictionary<string, string> ToStrings(object parameters)
        {
            var values = new Dictionary<string, string>();
            if (parameters == null)
                return values;
            foreach (var property in parameters.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var value = property.GetValue(parameters);
                if (value != null)
                    values[property.Name] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            return values;
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(Fragments.ElementAt(position).Title ?? string.Empty);
        }

        public class FragmentInfo
        {
            public FragmentInfo(string title, Type fragmentType, IMvxViewModel viewModel)
                : this(title, null, fragmentType, viewModel)
            {
            }

            public FragmentInfo(string title, string tag, Type fragmentType, IMvxViewModel viewModel)
            {
                Title = title;
                Tag = tag ?? title;
                FragmentType = fragmentType;
                ViewModel = viewModel;
                ViewModelType = viewModel?.GetType();
            }

            public FragmentInfo(string title, string tag, Type fragmentType, Type viewModelType, object parameterValuesObject = null)
            {
                Title = title;
                Tag = tag ?? title;
                FragmentType = fragmentType;
                ViewModelType = viewModelType;
                ParameterValuesObject = parameterValuesObject;
            }

            public string Title { get; set; }
            public string Tag { get; set; }
            public object ParameterValuesObject { get; set; }
            public Type FragmentType { get; set; }
            public Type ViewModelType { get; set; }
            public IMvxViewModel ViewModel { get; set; }
        }
    }
}
