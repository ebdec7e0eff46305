/*
 * Abstract base for fragments whose view model is a BusyCapableViewModel: it relays the view
 * model's busy, blocking-popup, no-network and permission-popup events to the host BusyCapableView
 * activity, which owns the loading indicator and the blocking view. Handlers are attached in
 * OnStart and detached in OnStop. ViewLoaded runs once per creation, guarded by _initialized,
 * which OnDestroy clears. Activated runs in OnResume and Deactivated in OnPause and again in
 * OnStop. It also sets the toolbar title from PageTitle, sends the home and menu buttons to the
 * activity's back handling, publishes its snackbar layout through AppCondition, and hides the
 * keyboard when focus is lost.
 */
using Android.OS;
using Android.Views;
using SolnoLor.Common.ViewModels.Base;
using MvvmCross.Platform.WeakSubscription;
using SolnoLor.Common.ViewModels.Interfaces;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Android.Support.V4.App;
using MvvmCross.Droid.Support.V4;
using System;
using Java.Lang;
using Android.Content;
using Android.Widget;
using static Android.Widget.TextView;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Client.Droid.Views.Interface;
using Android.Support.V7.App;
using MvvmCross.Droid.Support.V7.AppCompat;
using System.Diagnostics;
using Android.Text;
using Android.Support.Design.Widget;
using Android.Util;
using SolnoLor.Common.Services;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Base
{
    public abstract partial class BusyCapableMvxFragment<TViewModel> : MvxFragment<TViewModel>, IBaseFragment, View.IOnFocusChangeListener where TViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// nameof on a constructed generic type gives the bare name, so the log tag is
        /// "BusyCapableMvxFragment" for every subclass.
        /// </summary>
        private const string TAG = nameof(BusyCapableMvxFragment<BusyCapableViewModel>);

        protected bool ShortTitlePadding { get; set; } = false;

        /// <summary>
        /// Passed to the activity's loading indicator in OnResume when the view model is already
        /// busy; subclasses may override it.
        /// </summary>
        public virtual string LoadingText => "Обновление...";

        /// <summary>
        /// Raised first thing in OnPause, before the blocking view is hidden and the view model
        /// deactivated.
        /// </summary>
        public event System.EventHandler OnFragmentPause;
        /// <summary>
        /// Raised last in OnResume, after the view model has been activated and the indicator
        /// synced.
        /// </summary>
        public event System.EventHandler OnFragmentResume;
        public virtual bool ReplaceFragment => false;

        public virtual bool DisableActivitySaveInstanceState => false;

        /// <summary>
        /// Falls back to AppCondition's current activity when this fragment has no Activity, so
        /// handlers that fire while detached can still reach a host; null if that activity is not a
        /// BusyCapableView.
        /// </summary>
        public BusyCapableView ParentActivity => (Activity == null) ? AppCondition.Instance.CurrentActivity as BusyCapableView : Activity as BusyCapableView;

        public virtual bool ToolbarVisible => true;


        protected bool _pageTitleCapitalizeFirst = true;

        protected bool CanGoBackFromErrorView = true;

        /// <summary>
        /// Back handling goes to the view model's GoBackCommand, and returning true reports the
        /// press as consumed.
        /// </summary>
        public virtual bool OnBackPressed()
        {
            ViewModel.GoBackCommand.Execute(null);
            return true;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Requires a BusyCapableView host, because the action bar is prepared before the base
            // builds the view.
            ParentActivity.PrepareActionBar();
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        private Snackbar snackbar;

        public override void OnAttach(Context context)
        {
            try
            {
                // Requires the context to be an MvxAppCompatActivity; any exception in this block
                // is only logged, and base.OnAttach still runs because it sits outside the try.
                _actionBar = (Context as MvxAppCompatActivity).SupportActionBar;
                if (ViewModel != null)
                {
                    var vm = ViewModel;

                    // The title is replaced only when the capitalized PageTitle is non-empty;
                    // otherwise the existing action bar title stays.
                    if (vm != null && !string.IsNullOrEmpty(Utils.CapitalizeFirst(vm.PageTitle)))
                        _actionBar.Title = Utils.CapitalizeFirst(vm.PageTitle);
                }
                this.Activity.SupportInvalidateOptionsMenu();
            }
            catch (System.Exception ex)
            {
                Log.Debug(TAG, ex.StackTrace);
            }

            base.OnAttach(context);

        }


        public void PrepareTitle()
        {
            if (ActionBar != null && ParentActivity != null)
            {
                // The title text comes from GetPageTitle and is written to the activity's toolbar
                // title, not to the action bar's own title.
                var title = new SpannableString(GetPageTitle());
                ParentActivity.ToolbarTitle.TextFormatted = title;
                ActionBar.CustomView?.FindViewById<TextView>(Resource.Id.MainTitleTextView);
            }
        }

        public virtual string GetPageTitle()
        {
            try
            {
                // Yields "..." when there is no view model or no PageTitle. A title that equals
                // its own upper case, such as "REPORT", is kept unchanged, as is any title when
                // _pageTitleCapitalizeFirst is false; other titles go through
                // Utils.CapitalizeFirst. Any exception also yields "...".
                string title = ViewModel == null || ViewModel.PageTitle == null ? "..." : ViewModel.PageTitle;

                if (ViewModel != null)
                {
                    if ((ViewModel.PageTitle == title.ToUpper()) || !_pageTitleCapitalizeFirst)
                        title = ViewModel == null || ViewModel.PageTitle == null ? "..." : (ViewModel.PageTitle);
                    else if (_pageTitleCapitalizeFirst)
                        title = ViewModel == null || ViewModel.PageTitle == null ? "..." : Utils.CapitalizeFirst(ViewModel.PageTitle);
                }

                return title;
            }
            catch (System.Exception)
            {
            }

            return "...";
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // Both the up arrow and MenuButton go to the activity's back handling, and the click
            // is marked as handled.
            if (id == Android.Resource.Id.Home || id == Resource.Id.MenuButton)
            {
                ParentActivity.OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
        }

        public MvxViewModelRequest GetInitialRequest()
        {
            try
            {
                // Reads the serialized MvxViewModelRequest stored in Arguments under
                // "__mvxViewModelRequest". It returns null when there are no arguments or no
                // serializer, and also when resolving or deserializing throws, since the exception
                // is swallowed.
                var serializer = Mvx.Resolve<IMvxNavigationSerializer>();
                if (serializer != null && Arguments != null)
                {
                    var request = Arguments.GetString("__mvxViewModelRequest");
                    return serializer.Serializer.DeserializeObject<MvxViewModelRequest>(request);
                }
            }
            catch
            {
            }
            return null;
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Makes this view's SnackbarLayout the app-wide current one; the value is null if the
            // layout lacks that id, and the next fragment's view overwrites it.
            CoordinatorLayout SnackbarLayout = view.FindViewById<CoordinatorLayout>(Resource.Id.SnackbarLayout);
            AppCondition.Instance.CurrentSnackBarLayout = SnackbarLayout;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Clears any blocking view left on the host before this fragment's handlers are
            // attached.
            HideBlockingView();

            if (ViewModel != null)
            {
                ViewModel.OnBusyStart += ShowLoadingIndicator;
                ViewModel.OnBusyEnd += HideLoadingIndicator;
                ViewModel.OnShowBlockingPopup += ShowBlockingView;
                ViewModel.NoNetworkConnection += NoNetworkConnection;
                ViewModel.OnHideBlockingPopup += OnHideBlockingPopup;
                ViewModel.HandlePermissionPopupVisibility += HandlePermissionPopupVisibility;
                // ViewLoaded runs only on the first start after creation; later starts, such as
                // after returning from the background, only re-attach handlers.
                if (!_initialized)
                    ViewModel.ViewLoaded();
                _initialized = true;
            }

            // Main-menu fragments mark their section as selected on the RootView's view model and
            // refresh the burger badge.
            if (this is IMainMenuItem item)
            {
                Section section = item.Section;

                if (Activity is RootView)
                {
                    RootView rootView = Activity as RootView;

                    if (rootView.RootVM != null)
                    {
                        rootView.RootVM.SelectedSection = section;
                    }

                    rootView.UpdateBurgerBadge();
                }
            }

            // Runs after the view model hooks so overrides see a started fragment.
            SetupToolbar();
        }

        private void HandlePermissionPopupVisibility(object sender, bool e)
        {
            // Silently dropped when no BusyCapableView host can be found.
            ParentActivity?.HandlePermissionPopupVisibility(sender, e);
        }

        /// <summary>
        /// Empty hook that subclasses override to react when the view model hides its blocking
        /// popup.
        /// </summary>
        public virtual void OnHideBlockingPopup(object sender, EventArgs eventArgs) { }

        public bool IsInitialized { get { return _initialized; } }

        /// <summary>
        /// Cleared in OnDestroy so that the next creation triggers ViewLoaded again.
        /// </summary>
        protected bool _initialized = false;

        /// <summary>
        /// Set in OnAttach from the attaching activity; the ActionBar property below reads it fresh
        /// instead.
        /// </summary>
        public Android.Support.V7.App.ActionBar _actionBar;

        /// <summary>
        /// Looked up from ParentActivity on every access, so it follows the current host.
        /// </summary>
        public Android.Support.V7.App.ActionBar ActionBar
        {
            get
            {
                return (ParentActivity as AppCompatActivity).SupportActionBar;
            }
        }

        /// <summary>
        /// By default swaps the home-as-up icon for the notification drawable; subclasses override
        /// it to customise the toolbar.
        /// </summary>
        public virtual void SetupToolbar()
        {
            (ParentActivity as AppCompatActivity)?.SupportActionBar?.SetHomeAsUpIndicator(Resource.Drawable.notification);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Stamps the resume time into the shared AppCondition state.
            AppCondition.Instance.LastActivityResumeTime = System.DateTime.Now;
            Activity.InvalidateOptionsMenu();

            if (ViewModel != null)
            {
                // Handlers are detached between OnStop and OnStart, so busy changes in that window
                // are missed; the indicator is synced with IsBusy here using LoadingText.
                if (ParentActivity != null)
                {
                    if (ViewModel.IsBusy)
                        ParentActivity.ShowLoadingIndicator(this, new StringEventArgs { Value = LoadingText });
                    else
                        ParentActivity.HideLoadingIndicator(this, new System.EventArgs());
                }

                ViewModel.Activated();

                // Rechecked after Activated, which may change IsBusy, and sent through this
                // fragment's own handlers, which again forward to the activity but with empty
                // arguments instead of LoadingText.
                if (ViewModel.IsBusy)
                    ShowLoadingIndicator(this, new StringEventArgs());
                else
                    HideLoadingIndicator(this, new StringEventArgs());

                // When a notification-permission blocking popup is showing but push notifications
                // are enabled by the time of resume, the popup is closed through
                // HideRequirePermDialogCommand.
                if (ViewModel.IsPermissionBlockingPopupVisible
                    && ViewModel.ComposedPermissionDecor != null && ViewModel.ComposedPermissionDecor.Entity.Type == Common.Helpers.PermissionType.Notification
                    && Mvx.Resolve<IPushDataService>().IsPushNotificationEnable)
                {
                    ViewModel.HideRequirePermDialogCommand.Execute(null);
                }
            }
            if (OnFragmentResume != null)
            {
                OnFragmentResume(this, new System.EventArgs());
            }
        }

        public override void OnPause()
        {
            if (OnFragmentPause != null)
            {
                // Subscribers hear about the pause before the view model is deactivated.
                OnFragmentPause(this, new System.EventArgs());
            }

            HideBlockingView();

            if (ViewModel != null)
            {
                ViewModel.Deactivated();
            }

            base.OnPause();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Detaches the handlers only when both the host and the view model exist, and
            // deactivates the view model a second time after OnPause.
            if (ParentActivity != null && ViewModel != null)
            {
                ParentActivity.HideBlockingView();

                ViewModel.OnBusyStart -= ShowLoadingIndicator;
                ViewModel.OnBackgroundBusyStart -= ShowLoadingIndicator;
                ViewModel.OnBusyEnd -= HideLoadingIndicator;
                ViewModel.OnBackgroundBusyEnd -= HideLoadingIndicator;
                ViewModel.OnShowBlockingPopup -= ShowBlockingView;
                ViewModel.OnHideBlockingPopup -= OnHideBlockingPopup;
                ViewModel.NoNetworkConnection -= NoNetworkConnection;
                ViewModel.HandlePermissionPopupVisibility -= HandlePermissionPopupVisibility;
                ViewModel.Deactivated();
            }
        }

        public override void OnDestroy()
        {
            // Reset before ViewUnloaded so that a recreated fragment loads its view model again.
            _initialized = false;

            if (ViewModel != null)
            {
                ViewModel.ViewUnloaded();
            }

            base.OnDestroy();
        }

        /// <summary>
        /// Покажем блокирующую ошибку
        /// </summary>
        public virtual void ShowBlockingView(object sender, CommonErrorDecor e)
        {
            // Blocking errors are drawn by the host activity; nothing happens without one.
            if (ParentActivity != null) ParentActivity.ShowBlockingView(sender, e);
        }

        /// <summary>
        /// Спрячем блокирующую ошибку
        /// </summary>
        public virtual void HideBlockingView()
        {
            if (ParentActivity != null) ParentActivity.HideBlockingView();
        }

        public void HideKeyboard()
        {
            if (ParentActivity != null)
            {
                // Uses the activity's currently focused view for its window token; does nothing
                // when nothing has focus.
                View v = ParentActivity.CurrentFocus;
                if (v != null)
                {
                    HideKeyboard(v);
                }
            }
        }

        public void HideKeyboard(View view)
        {
            if (view != null)
            {
                try
                {
                    var inputMethodManager = Activity.GetSystemService(Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
                    if (inputMethodManager != null)
                    {
                        // Flag 0 requests no special hide behaviour; failures, such as having no
                        // Activity, are only logged.
                        inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
                    }
                }
                catch (System.Exception ex)
                {
                    Android.Util.Log.Debug(TAG, ex.StackTrace);
                }
            }
        }

        public void ShowLoadingIndicator(object sender, StringEventArgs e)
        {
            if (ParentActivity != null)
            {
                ParentActivity.ShowLoadingIndicator(sender, e);
            }
        }

        public void HideLoadingIndicator(object sender, System.EventArgs e)
        {
            if (ParentActivity != null)
            {
                ParentActivity.HideLoadingIndicator(sender, e);
            }
        }

        /// <summary>
        /// The view model's no-connection message, shown in a snackbar over this fragment's view.
        /// </summary>
        public void NoNetworkConnection(object sender, string title)
        {
            if (View != null)
            {
                // Anchored to this fragment's root view with a long duration; nothing is shown
                // before the view exists or after it is destroyed.
                snackbar = Snackbar.Make(View, title, Snackbar.LengthLong);
                snackbar.Show();
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, Android.Views.MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Clearing after the base call empties the shared menu, removing items that the
            // activity or other fragments added.
            menu.Clear();
        }

        public void OnFocusChange(View v, bool hasFocus)
        {
            if (v == null)
            {
                return;
            }

            if (!hasFocus)
            {
                HideKeyboard();
            }
            else
            {
                // Gaining focus on a MaskedEditText refreshes its input type; any loss of focus
                // hides the keyboard using whichever view the activity now reports as focused.
                if ((v as Extensions.MaskedEditText) is Extensions.MaskedEditText maskedEditText)
                {
                    maskedEditText.InvalidateInputType();
                }
            }
        }

        /// <summary>
        /// No-op default; subclasses override it to set animations on the transaction.
        /// </summary>
        public virtual void SetTransitionAnimation(FragmentTransaction ft)
        {
            return;
        }

        /// <summary>
        /// No-op default; subclasses override it to prepare before a transition.
        /// </summary>
        public virtual void PrepareFragmentBeforeTransition()
        {
            return;
        }
    }
}
