/*
 * Base activity for screens whose view model is a BusyCapableViewModel and whose content fragment
 * sits in content_frame. It owns the UI that hosted fragments forward to: the support toolbar set
 * up by CreateToolbar and prepared for the current fragment in PrepareActionBar, an indefinite
 * snackbar serving as the loading indicator, and an error overlay filled by ShowBlockingView. Back
 * presses reach the content fragment first. Runtime permission requests are turned into a Task by
 * a TaskCompletionSource that OnRequestPermissionsResult completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Content.PM;

using MvvmCross.Droid.Support.V4;

using CheeseBind;

using Com.Bumptech.Glide;
using Java.Lang;

using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Entities.Extensions;
using SolnoLor.SAL;
using SolnoLor.Utilities;

using XmlStrings = SolnoLor.Common.StringResources;
using Android.Support.V7.App;
using StringResources = SolnoLor.Common.StringResources;
using Color = Android.Graphics.Color;
using Android.Content;
using Android.Support.V4.Content;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.ViewModels.Common;
using Android.Graphics;
using Android.Support.V4.App;
using System.Collections.Generic;
using Plugin.Permissions;
using System.Threading.Tasks;
using Android.Support.V7.Widget;
using Android.Util;
namespace SolnoLor.Business.Droid.Views.Base
{
    public class BusyCapableView : Navigation.CustomCachingAppCompatActivity, View.IOnFocusChangeListener, View.IOnClickListener
    {
        private string TAG = nameof(BusyCapableView);

        /// <summary>
        /// Replaced at the start of each RequestPermissionsAsync call on API above 15.
        /// OnRequestPermissionsResult completes whichever source is current, without comparing
        /// request codes.
        /// </summary>
        private TaskCompletionSource<PermissionResult> _permissionRequestCompletionSource = new TaskCompletionSource<PermissionResult>();

        public TextView ToolbarTitle { get; set; }

        public bool ShowBlockingPopup { get; set; } = true;

        public virtual string LoadingText
        {
            get { return "Обновление..."; }
        }

        public BusyCapableViewModel BusyCapableViewModel
        {
            get { return ViewModel as BusyCapableViewModel; }
        }

        public Android.Support.V7.Widget.Toolbar Toolbar { get; set; }

        /// <summary>
        /// Makes CreateToolbar install Toolbar even when an action bar already exists.
        /// </summary>
        public bool IsShowCustomToolbar { get; set; }

        View _errorView;

        /// <summary>
        /// Set by OnBackPressed and cleared on every resume, so it tells whether a back press
        /// happened since the activity last came to the foreground.
        /// </summary>
        protected bool IsBackPressed;

        private Android.Support.Design.Widget.Snackbar snackbar;

        private bool _errorViewIsShown;

        private CommonErrorDecor _lastError;

        /// <summary>
        /// Error overlay views filled by the BindView attributes. The blocking-view methods catch
        /// and log the exception thrown while any of them is still null.
        /// </summary>
        [BindView(Resource.Id.linnerLayoutErrorMessage)]
        public LinearLayout ErrorLayout { get; set; }

        [BindView(Resource.Id.textViewErrorMessageTitle)]
        protected TextView ErrorTitle { get; set; }

        [BindView(Resource.Id.textViewErrorMessage)]
        protected TextView ErrorMessage { get; set; }

        [BindView(Resource.Id.imageViewErrorImage)]
        protected ImageView ErrorImage { get; set; }

        [BindView(Resource.Id.buttonRepeat)]
        protected Button RepeatButton { get; set; }

        const string LABEL_COPY = "Копировать";

        protected bool CanGoBackFromErrorView = true;

        /// <summary>
        /// When true, OnBackPressed consumes the press without asking the fragment or calling the
        /// base handler.
        /// </summary>
        bool _normalGoBack = false;
        public bool NormalGoBack
        {
            get { return _normalGoBack; }
            set { _normalGoBack = value; }
        }

        protected bool _pageTitleCapitalizeFirst = true;

        public void ConnectionStateChanged(object sender, NetworkInfo.DetailedState e)
        {
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A launcher MAIN intent reaching an activity that is not the task root means the
            // app's task already exists, so this extra copy finishes and the existing task is
            // shown instead.
            if (!IsTaskRoot)
            {
                if (Intent.HasCategory(Intent.CategoryLauncher) &&
                    !string.IsNullOrEmpty(Intent.Action) &&
                    Intent.Action == Intent.ActionMain)
                {
                    Finish();
                    return;
                }
            }

            SetTheme(Resource.Style.AppTheme);

            // Phones are locked to portrait; tablets keep the system's orientation handling.
            if (!AppCondition.Instance.IsTablet)
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }

            if (snackbar != null)
            {
                snackbar.Dismiss();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Subscribed on resume and removed on pause, so the shared AppCondition singleton
            // holds no handler into this activity while it is in the background.
            AppCondition.Instance.ConnectionStateChanged += this.ConnectionStateChanged;
            IsBackPressed = false;
        }

        protected override void OnPause()
        {
            HideKeyboard();

            AppCondition.Instance.ConnectionStateChanged -= this.ConnectionStateChanged;
            base.OnPause();
        }

        /// <summary>
        /// BusyCapableMvxFragment calls this from OnCreateView. After the toolbar is in place, the
        /// fragment in content_frame decides through ToolbarVisible whether the action bar is shown
        /// with its title prepared, or hidden; a fragment that is not an IBaseFragment leaves the
        /// bar as it is.
        /// </summary>
        public virtual void PrepareActionBar()
        {
            CreateToolbar();
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            if (fragment is IBaseFragment)
            {
                var clientVisible = (fragment as IBaseFragment).ToolbarVisible;
                if (clientVisible)
                {
                    SupportActionBar.Show();
                    (fragment as IBaseFragment).PrepareTitle();
                }
                else
                    SupportActionBar?.Hide();
            }
        }

        protected void CreateToolbar()
        {
            // The Toolbar is installed only when there is no action bar yet or IsShowCustomToolbar
            // forces it, and only if a subclass has assigned Toolbar. Clicks on its navigation
            // icon go to OnClick, which treats them as a back press.
            if (this.SupportActionBar == null || IsShowCustomToolbar)
            {
                if (Toolbar == null) return;
                Toolbar.Visibility = ViewStates.Visible;
                Toolbar.SetNavigationOnClickListener(this);
                SetSupportActionBar(Toolbar);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
                SupportActionBar.SetShowHideAnimationEnabled(false);
                SupportActionBar.SetDisplayUseLogoEnabled(false);
                // The built-in title is off because the fragment's PrepareTitle writes into
                // ToolbarTitle instead.
                SupportActionBar.SetDisplayShowTitleEnabled(false);
            }
        }

        public void OnClick(View v)
        {
            OnBackPressed();
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Returns at once when nothing needs to be asked or the snackbar is shown; otherwise it
        /// waits until OnRequestPermissionsResult completes the task.
        /// </summary>
        public async Task<PermissionResult> RequestPermissionsAsync(int request_code, string[] permissions, string title)
        {
            // For example, asking for two permissions with the first already granted leaves one in
            // perms. If the system says a rationale should be shown for it, the snackbar path
            // returns a result whose Success is false; otherwise the system dialog opens and the
            // awaited task carries its answer.
            if ((int)Android.OS.Build.VERSION.SdkInt > 15)
            {
                _permissionRequestCompletionSource = new TaskCompletionSource<PermissionResult>();

                var perms = new List<string>();

                foreach (var perm in permissions)
                {
                    if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, perm) != Permission.Granted)
                    {
                        perms.Add(perm);
                    }
                }

                if (perms.Any())
                {
                    if (perms.Count == 1 && ShouldShowRequestPermissionRationale(perms[0]))
                    {
                        OpenAppSettingsClickListener listener = new OpenAppSettingsClickListener();
                        AppCondition.Instance.ShowSnack(title, Color.White, 0, "РАЗРЕШИТЬ", listener);
                        return new PermissionResult(request_code, false);
                    }
                    else
                    {
                        this.RequestPermissions(perms.ToArray(), request_code);
                    }

                }
                else
                {
                    // When everything is already granted, the result has EverythingOk set, so
                    // Success is true and no dialog is shown.
                    return new PermissionResult(request_code, true);
                }
            }
            else
            {
                // Below API 16 a single Granted entry is returned whatever was asked for, so
                // AllGranted and Success are true.
                return new PermissionResult(request_code, permissions, new Permission[] { Permission.Granted });
            }

            // In the snackbar case the system dialog is never shown, so that case returns a
            // not-granted result at once instead of waiting here.
            return await _permissionRequestCompletionSource.Task;
        }

        /// <summary>
        /// Async void because it overrides a void callback. The Plugin.Permissions implementation
        /// is given the result first. After a 100 ms pause the pending task is completed unless
        /// something has already completed it, and TrySetResult keeps a late second call from
        /// throwing.
        /// </summary>
        public async override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            await Task.Delay(100);
            if (!_permissionRequestCompletionSource.Task.IsCompleted)
            {
                _permissionRequestCompletionSource.TrySetResult(new PermissionResult(requestCode, permissions, grantResults));
            }
        }

        protected virtual string GetPageTitle()
        {
            var title = "...";
            // Null or whitespace titles give "..."; otherwise the flag chooses between
            // CapitalizeFirst and the raw title.
            if (!string.IsNullOrWhiteSpace(BusyCapableViewModel.PageTitle))
            {
                if (_pageTitleCapitalizeFirst)
                {
                    title = BusyCapableViewModel.PageTitle.CapitalizeFirst();
                }
                else
                {
                    title = BusyCapableViewModel.PageTitle;
                }
            }
            return title;
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            Log.Debug(TAG, "viewModel set");
        }

        public override bool OnCreatePanelMenu(int featureId, IMenu menu)
        {
            // With CanSkip set, a Skip item with the skip icon is added before base runs and is
            // always shown as a toolbar action.
            if (BusyCapableViewModel.CanSkip)
            {
                var skipMenuItem = menu.Add(XmlStrings.Skip);
                skipMenuItem.SetIcon(Resource.Drawable.skip);
                skipMenuItem.SetShowAsAction(ShowAsAction.Always);
            }
            return base.OnCreatePanelMenu(featureId, menu);
        }

        protected void HideActionBar()
        {
            if (this.ActionBar != null)
            {
                this.ActionBar.Hide();
            }
        }

        /// <summary>
        /// The loading text stays in a snackbar until HideLoadingIndicator dismisses it.
        /// </summary>
        public virtual void ShowLoadingIndicator(object sender, StringEventArgs e)
        {
            // Each call builds a new snackbar over the window's content view and keeps only that
            // latest one in the field, which is the one HideLoadingIndicator dismisses.
            snackbar = Android.Support.Design.Widget.Snackbar.Make(FindViewById(Android.Resource.Id.Content), e.Value, Android.Support.Design.Widget.Snackbar.LengthIndefinite);
            snackbar.Show();
        }

        /// <summary>
        /// This screen as a plain activity, for helpers that take an Activity or a Context.
        /// </summary>
        public Android.App.Activity ToActivity()
        {
            return this;
        }

        public virtual void HideLoadingIndicator(object sender, EventArgs e)
        {
            Android.Util.Log.Debug("Snack", "Event Hided Fired");
            // Null until the first ShowLoadingIndicator call, so hiding before any show does
            // nothing.
            if (snackbar != null)
            {
                snackbar.Dismiss();
            }
        }

        public void ShowBlockingView(object sender, CommonErrorDecor e)
        {
            try
            {
                _lastError = e;
                ErrorLayout.Visibility = ViewStates.Visible;
                ErrorTitle.Text = e.Title;
                // The title row collapses when HasValue is false for the title, leaving only the
                // message.
                ErrorTitle.Visibility = e.Title.HasValue() ? ViewStates.Visible : ViewStates.Gone;
                ErrorMessage.Text = e.Message;
                // ErrorCode "1001" selects the error mipmap and lets the Repeat button appear when
                // OnRepeat is set; any other code shows ic_error and hides the button. For
                // example, "1001" with a null OnRepeat shows the error image but no button.
                Glide.With(this).Load(e.ErrorCode == "1001" ? Resource.Mipmap.error : Resource.Mipmap.ic_error).Into(ErrorImage);
                RepeatButton.Visibility = e.ErrorCode == "1001" && e.OnRepeat != null ? ViewStates.Visible : ViewStates.Gone;
                // The listener is replaced on each call and receives this error and this activity,
                // so Repeat acts on the error now shown.
                RepeatButton.SetOnClickListener(new ErrorRepeatListener(e, this));
            }
            catch(System.Exception ex)
            {
                Log.Debug("ErrorMessageView", ex.Message);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // The up arrow and close button go through OnBackPressed below, so the content
            // fragment gets first say, as with the hardware back key.
            if (id == global::Android.Resource.Id.Home || id == Resource.Id.btnClose)
            {
                this.OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public void HideBlockingView()
        {
            try
            {
                // Only a visible overlay is changed; an unbound ErrorLayout throws, and the
                // exception is logged.
                if (ErrorLayout.Visibility == ViewStates.Visible)
                {
                    ErrorLayout.Visibility = ViewStates.Gone;
                }
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.Message + "/r/n" + ex.StackTrace);
            }
        }

        public void ShowKeyboard(View view)
        {
            if (view != null)
            {
                try
                {
                    var imm = GetSystemService(Context.InputMethodService) as InputMethodManager;
                    // A view with no window token is not attached to a window, so no keyboard
                    // request is made for it.
                    if (imm != null && view.WindowToken != null)
                    {
                        imm.ShowSoftInput(view, 0);
                    }
                }
                catch (System.Exception ex)
                {
                    Android.Util.Log.Debug(TAG, ex.StackTrace);
                }
            }
        }

        public void HideKeyboard(View view)
        {
            if (view != null)
            {
                try
                {
                    var imm = GetSystemService(Context.InputMethodService) as InputMethodManager;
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

        public void HideKeyboard()
        {
            try
            {
                // CurrentFocus may be null, which the overload ignores; anything else thrown is
                // swallowed.
                var view = this.CurrentFocus;
                HideKeyboard(view);
            }
            catch { }
        }

        public override void OnLowMemory()
        {
            Android.Util.Log.Info("MEMORY", "Low Memory");
            System.GC.Collect();
            base.OnLowMemory();
        }

        public void OnFocusChange(View v, bool hasFocus)
        {
            if (v == null)
            {
                return;
            }
            if (!hasFocus)
            {
                // Unlike the fragment's handler, this hides the keyboard through the view that
                // lost focus rather than the current focus.
                this.HideKeyboard(v);
                return;
            }

            var input = v as MaskedEditText;
            input?.InvalidateInputType();
        }

        public override void OnBackPressed()
        {
            IsBackPressed = true;
            if (_normalGoBack)
            {
                return;
            }
            // The fragment in content_frame gets the press first. BusyCapableMvxFragment returns
            // true by default, so base.OnBackPressed is reached only for a fragment that is not an
            // IBaseFragment or one whose OnBackPressed returns false.
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            if (fragment is IBaseFragment)
            {
                var bFrag = (IBaseFragment)fragment;
                if(bFrag.OnBackPressed())
                {
                    return;
                }
            }
            
            base.OnBackPressed();
        }

    }
}
