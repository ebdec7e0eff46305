/*
 * Base for MvvmCross fragments whose view model is a BusyCapableViewModel, tying the fragment
 * lifecycle to that view model. OnStart subscribes to busy, blocking-popup and no-network events
 * and calls ViewLoaded once, OnResume and OnPause call Activated and Deactivated, OnStop
 * unsubscribes, and OnDestroy calls ViewUnloaded and resets the once-only flag. Loading and error
 * display are forwarded to the hosting BusyCapableView, which owns the snackbar and error overlay.
 * Back navigation from the host arrives in OnBackPressed and runs the view model's GoBackCommand.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;

using Android.Support.V7.App;
using Android.Support.V4.Content;

using XmlStrings = SolnoLor.Common.StringResources;
using SolnoLor.Common.ViewModels.Base;
using Android.Content;
using MvvmCross.Platform.UI;
using MvvmCross.Platform.Droid.Platform;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using Android.Util;
using SolnoLor.Common.ViewModels.Common;
using Android.Support.V4.App;
using SolnoLor.Business.Droid.Views.Interface;
using Android.Graphics;
using Android.Net;
using SolnoLor.Entities.Extensions;
using CheeseBind;
using Com.Bumptech.Glide;
using Java.Lang;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Interfaces;
using Android.Support.V7.Widget;
using Plugin.Permissions;
using Android.Support.Design.Widget;
using SolnoLor.Business.Droid.Extensions;

namespace SolnoLor.Business.Droid.Views.Base
{
    public abstract partial class BusyCapableMvxFragment<TViewModel> : MvxFragment<TViewModel>, IBaseFragment,
        View.IOnFocusChangeListener
        where TViewModel : BusyCapableViewModel
    {
        private const string TAG = nameof(BusyCapableMvxFragment<TViewModel>);

        protected bool ShortTitlePadding { get; set; } = false;
        /// <summary>
        /// Snackbar text sent to the host when OnResume finds the view model already busy;
        /// subclasses override the getter to change it.
        /// </summary>
        public virtual string LoadingText
        {
            get { return "Обновление..."; }
        }

        /// <summary>
        /// Raised first in OnPause, before the blocking view is hidden and Deactivated is called.
        /// </summary>
        public event System.EventHandler OnFragmentPause;

        /// <summary>
        /// Raised last in OnResume, after Activated has run and after the host's loading snackbar
        /// has been matched to IsBusy.
        /// </summary>
        public event System.EventHandler OnFragmentResume;

        public virtual bool ReplaceFragment
        {
            get { return false; }
        }

        /// <summary>
        /// While attached, this is the hosting activity; once detached, Activity is null and
        /// AppCondition's current activity is used instead. The result is null when that activity
        /// is not a BusyCapableView, which is why the forwarding helpers below check it.
        /// </summary>
        public BusyCapableView ParentActivity
        {
            get
            {
                if (Activity == null)
                {
                    return AppCondition.Instance.CurrentActivity as BusyCapableView;
                }

                return Activity as BusyCapableView;
            }
        }

        public virtual bool ToolbarVisible
        {
            get
            {
                return true;
            }
        }

        public Android.Support.V7.App.ActionBar ActionBar
        {
            get { return ((AppCompatActivity)(ParentActivity)).SupportActionBar; }
        }

        private Snackbar snackbar;

        public Android.Support.V7.App.ActionBar _actionBar;

        /// <summary>
        /// Set by the first OnStart that has a view model and cleared only in OnDestroy, so
        /// ViewLoaded runs once per creation even across repeated start and stop cycles.
        /// </summary>
        protected bool _initialized = false;

        protected bool _pageTitleCapitalizeFirst = true;

        protected bool CanGoBackFromErrorView = true;

        public bool IsInitialized
        {
            get { return _initialized; }
        }

        /// <summary>
        /// The host's OnBackPressed calls this for the fragment in content_frame. Returning true
        /// tells the host the press is handled, so it skips its own base back handling unless a
        /// subclass returns false.
        /// </summary>
        public virtual bool OnBackPressed()
        {
            ViewModel.GoBackCommand.Execute(null);
            return true;
        }


        /// <summary>
        /// The host rebuilds its toolbar before this view is inflated. PrepareActionBar then asks
        /// whichever fragment is in content_frame for ToolbarVisible and its title.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ParentActivity.PrepareActionBar();
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnAttach(Android.Content.Context context)
        {
            // Any failure here, such as the context not being an MvxAppCompatActivity or having no
            // support action bar, is logged and swallowed so base.OnAttach still runs.
            try
            {
                _actionBar = ((AppCompatActivity)(Context as MvxAppCompatActivity)).SupportActionBar;
                if (ViewModel != null)
                {
                    var viewModel = ViewModel;
                    if (viewModel != null && !string.IsNullOrEmpty(viewModel.PageTitle.CapitalizeFirst()))
                    {
                        _actionBar.Title = viewModel.PageTitle.CapitalizeFirst();
                    }
                }
                Activity.SupportInvalidateOptionsMenu();
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.StackTrace);
            }
            base.OnAttach(context);
        }

        /// <summary>
        /// The host calls this when the toolbar is visible. The title goes into the host's
        /// ToolbarTitle view because CreateToolbar turns off the action bar's own title.
        /// </summary>
        public void PrepareTitle()
        {
            if (ActionBar != null && ParentActivity != null)
            {
                Android.Text.SpannableString s = new Android.Text.SpannableString(GetPageTitle());


                ParentActivity.ToolbarTitle.TextFormatted = s;
                var tv = ActionBar.CustomView?.FindViewById<TextView>(Resource.Id.toolbar_title);
            }
        }

        public virtual string GetPageTitle()
        {
            try
            {
                var title = ViewModel == null || ViewModel.PageTitle == null ? "..." : ViewModel.PageTitle;
                if (ViewModel != null)
                {
                    // A title already in all capitals is kept as it is; otherwise CapitalizeFirst
                    // is applied when _pageTitleCapitalizeFirst is set. For example, PageTitle
                    // "NEWS" equals "NEWS".ToUpper() and is returned unchanged, while "news" takes
                    // the CapitalizeFirst branch. A null view model or PageTitle gives "...".
                    if (ViewModel.PageTitle == title.ToUpper() || !_pageTitleCapitalizeFirst)
                    {
                        title = ViewModel == null || ViewModel.PageTitle == null ? "..." : ViewModel.PageTitle;
                    }
                    else if (_pageTitleCapitalizeFirst)
                    {
                        title = ViewModel == null || ViewModel.PageTitle == null ? "..." : ViewModel.PageTitle.CapitalizeFirst();
                    }
                }
                return title;
            }
            catch (System.Exception) { }
            return "...";
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // The up arrow and the close button both call the host's OnBackPressed, which routes
            // back to this fragment's OnBackPressed just as the hardware back key does.
            if (id == global::Android.Resource.Id.Home || id == Resource.Id.btnClose)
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

        /// <summary>
        /// Rebuilds the MvvmCross navigation request stored in the arguments. An absent Arguments
        /// bundle, or any failure in resolving the serializer or deserializing, gives null.
        /// </summary>
        public MvxViewModelRequest GetInitialRequest()
        {
            try
            {
                IMvxNavigationSerializer serializer = Mvx.Resolve<IMvxNavigationSerializer>();
                if (serializer != null && Arguments != null)
                {
                    var reqText = this.Arguments.GetString("__mvxViewModelRequest");
                    return serializer.Serializer.DeserializeObject<MvxViewModelRequest>(reqText);
                }
            }
            catch { }

            return null;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var layout = view.FindViewById<Android.Support.Design.Widget.CoordinatorLayout>(Resource.Id.mainContent);

            // The fragment's mainContent CoordinatorLayout becomes the shared snackbar anchor. A
            // layout without one stores null, since FindViewById returns null when the id is
            // absent.
            AppCondition.Instance.CurrentSnackBarLayout = layout;
        }

        public override void OnStart()
        {
            base.OnStart();

            HideBlockingView();

            if (ViewModel != null)
            {
                // These subscriptions are paired with the removals in OnStop, so that restarts do
                // not add duplicate handlers.
                ViewModel.OnBusyStart += this.ShowLoadingIndicator;
                ViewModel.OnBusyEnd += this.HideLoadingIndicator;
                ViewModel.OnShowBlockingPopup += ShowBlockingView;
                ViewModel.NoNetworkConnection += NoNetworkConnection;
                ViewModel.OnHideBlockingPopup += OnHideBlockingPopup;


                if (!_initialized)
                {
                    ViewModel.ViewLoaded();
                }

                _initialized = true;
            }

            // A fragment that is a main menu item writes its section into the RootView's view
            // model and refreshes the burger badge. This keeps the root's selected section in step
            // with the visible fragment.
            var m = this as IMainMenuItem;

            if (m != null)
            {
                var selectedSection = m.Section;
                if (Activity is RootView)
                {
                    var rv = Activity as RootView;
                    if (rv.RootVM != null)
                    {
                        rv.RootVM.SelectedSection = selectedSection;
                    }

                    rv.UpdateBurgerBadge();
                }
            }

            SetupToolbar();
        }

        /// <summary>
        /// Empty hook subscribed to OnHideBlockingPopup; subclasses override it to react when the
        /// view model closes the popup.
        /// </summary>
        public virtual void OnHideBlockingPopup(object sender, EventArgs eventArgs)
        {
        }

        public virtual void SetupToolbar()
        {
        }

        public override void OnResume()
        {
            base.OnResume();
            AppCondition.Instance.LastActivityResumeTime = System.DateTime.Now;
            Activity.InvalidateOptionsMenu();

            if (ViewModel != null)
            {
                if (ParentActivity != null)
                {
                    // On resume, the host's snackbar is set from the current IsBusy value rather
                    // than waiting for a busy event: busy shows it with LoadingText, idle
                    // dismisses it.
                    if (ViewModel.IsBusy)
                    {
                        ParentActivity.ShowLoadingIndicator(this, new StringEventArgs { Value = LoadingText });
                    }
                    else
                    {
                        ParentActivity.HideLoadingIndicator(this, new System.EventArgs());
                    }
                }
                ViewModel.Activated();
                if (ViewModel.IsBusy)
                {
                    ShowLoadingIndicator(this, new StringEventArgs());
                }
                else
                {
                    HideLoadingIndicator(this, new StringEventArgs());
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

            // Teardown needs both the host and the view model to be present. It removes every
            // handler OnStart added, plus the background busy handlers, and hides the host's error
            // overlay.
            if (ParentActivity != null && ViewModel != null)
            {
                ParentActivity.HideBlockingView();

                ViewModel.OnBusyStart -= this.ShowLoadingIndicator;
                ViewModel.OnBackgroundBusyStart -= this.ShowLoadingIndicator;
                ViewModel.OnBusyEnd -= this.HideLoadingIndicator;
                ViewModel.OnBackgroundBusyEnd -= this.HideLoadingIndicator;
                ViewModel.OnShowBlockingPopup -= ShowBlockingView;
                ViewModel.OnHideBlockingPopup -= OnHideBlockingPopup;
                ViewModel.NoNetworkConnection -= this.NoNetworkConnection;
                ViewModel.Deactivated();
            }
        }

        public override void OnDestroy()
        {
            _initialized = false;
            if (ViewModel != null)
            {
                ViewModel.ViewUnloaded();
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Both blocking-view methods only forward to the host and do nothing without a
        /// BusyCapableView host.
        /// </summary>
        public virtual void ShowBlockingView(object sender, CommonErrorDecor e)
        {
            if (ParentActivity != null)
            {
                ParentActivity.ShowBlockingView(sender, e);
            }
        }

        public virtual void HideBlockingView()
        {
            if (ParentActivity != null)
            {
                ParentActivity.HideBlockingView();
            }
        }

        /// <summary>
        /// Hides the keyboard for whichever view holds focus in the host; nothing happens with no
        /// host or no focused view.
        /// </summary>
        public void HideKeyboard()
        {
            if (ParentActivity != null)
            {
                var view = ParentActivity.CurrentFocus;
                if (view != null)
                {
                    HideKeyboard(view);
                }
            }
        }

        public void HideKeyboard(View view)
        {
            if (view != null)
            {
                try
                {
                    InputMethodManager imm = Activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
                    if (imm != null)
                    {
                        imm.HideSoftInputFromWindow(view.WindowToken, 0);
                    }
                }
                catch (System.Exception ex)
                {
                    Android.Util.Log.Debug(TAG, ex.StackTrace);
                }
            }
        }

        public void ShowKeyboard(View view)
        {
            if (view != null)
            {
                try
                {
                    InputMethodManager imm = Activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
                    if (imm != null)
                    {
                        // Implicit marks the request as not made directly by the user, so the
                        // system may close the keyboard again on its own.
                        imm.ShowSoftInput(view, ShowFlags.Implicit);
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

        public void HideLoadingIndicator(object sender, EventArgs e)
        {
            if (ParentActivity != null)
            {
                ParentActivity.HideLoadingIndicator(sender, e);
            }
        }

        /// <summary>
        /// Without a network connection the title is shown in a snackbar over this screen.
        /// </summary>
        public void NoNetworkConnection(object sender, string title)
        {
            // View is null before OnCreateView and after the view is destroyed; the message is
            // then dropped.
            if (View != null)
            {
                Snackbar.Make(View, title, Snackbar.LengthLong).Show();
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Clearing after base drops every item added so far, so the menu stays empty unless a
            // subclass adds items after calling this.
            menu.Clear();
        }

        public void OnFocusChange(View v, bool hasFocus)
        {
            if (v == null)
            {
                return;
            }
            // Losing focus hides the keyboard through the host's focused view, while gaining focus
            // on a MaskedEditText makes it recompute its input type.
            if (!hasFocus)
            {
                this.HideKeyboard();
                return;
            }

            var input = v as MaskedEditText;
            input?.InvalidateInputType();
        }

        public virtual void SetTransitionAnimation(Android.Support.V4.App.FragmentTransaction ft)
        {
        }

        public void ChangeStatusBarColor(int colorId)
        {
            try
            {
                // Window.SetStatusBarColor exists only from API 21, so older devices skip it. The
                // colour resource is resolved through ContextCompat, and any failure is logged.
                if ((int)Android.OS.Build.VERSION.SdkInt >= 21 && ParentActivity != null)
                {
                    ParentActivity.Window.SetStatusBarColor(IntToColor(ContextCompat.GetColor(ParentActivity, colorId)));
                }
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.StackTrace);
            }
        }

        public void ChangeStatusBarColorToDefault()
        {
            ChangeStatusBarColor(Resource.Color.blue_status_dark_tint);
        }

        public Android.Graphics.Color IntToColor(int color)
        {
            // Rebuilds the colour from its red, green and blue channels only, so alpha is dropped
            // and the result is opaque. For example, 0x80FF0000 gives red 255, green 0 and blue 0,
            // which is fully opaque red.
            return Android.Graphics.Color.Rgb(Android.Graphics.Color.GetRedComponent(color), Android.Graphics.Color.GetGreenComponent(color), Android.Graphics.Color.GetBlueComponent(color));
        }
    }
}
