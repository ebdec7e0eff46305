/*
 * A base activity for the app's screens that adds shared busy, error and permission behaviour on
 * top of CustomCachingAppCompatActivity. It shows loading text in an indefinite snackbar, a
 * blocking error layout with an optional retry button, and a permission explanation panel whose
 * buttons call the requesting view model's commands. Runtime permission requests become awaitable
 * tasks through a TaskCompletionSource that OnRequestPermissionsResult completes. It also sets up
 * the toolbar for the fragment in content_frame, hides the keyboard when fields lose focus, and
 * lets that fragment handle the back button first. Connection and permission button handlers are
 * attached in OnResume and removed in OnPause and OnStop.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Com.Bumptech.Glide;
using CheeseBind;
using Plugin.CurrentActivity;
using Plugin.Permissions;
using Masquarade;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Navigation;
using SolnoLor.Client.Droid.Plugins;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.TargetPlatform;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Hardware.Fingerprints;

namespace SolnoLor.Client.Droid.Views.Base
{
    public class BusyCapableView : CustomCachingAppCompatActivity, View.IOnFocusChangeListener, View.IOnClickListener
    {
        protected bool CanGoBackFromErrorView = true;

        public TextView ToolbarTitle { get; set; }

        public virtual string LoadingText => "Обновление...";

        /// <summary>
        /// Each RequestPermissionsAsync call on API levels above IceCreamSandwich replaces this
        /// with a fresh source; OnRequestPermissionsResult completes the current one with
        /// TrySetResult, so a second result for the same source is ignored.
        /// </summary>
        private TaskCompletionSource<PermissionResult> _permissionRequestCompletionSource = new TaskCompletionSource<PermissionResult>();

        public bool ShowBlockingPopup { get; set; } = true;

        /// <summary>
        /// Null when the bound view model is not a BusyCapableViewModel; GetPageTitle and
        /// OnCreatePanelMenu expect it to be set.
        /// </summary>
        public BusyCapableViewModel BusyCapableViewModel => ViewModel as BusyCapableViewModel;

        public Android.Support.V7.Widget.Toolbar Toolbar { get; set; }

        /// <summary>
        /// When true, CreateToolbar installs Toolbar as the action bar even if one already exists.
        /// </summary>
        public bool IsShowCustomToolbar { get; set; }

        /// <summary>
        /// Subscribed to the AppCondition connection event only between OnResume and OnPause; it
        /// takes no action on a state change.
        /// </summary>
        public void ConnectionStateChanged(object sender, NetworkInfo.DetailedState e)
        {
        }

        private View _errorView;
        [BindView(Resource.Id.errorLayout)]
        public LinearLayout ErrorLayout { get; set; }

        [BindView(Resource.Id.errorTitle)]
        protected TextView ErrorTitle { get; set; }

        [BindView(Resource.Id.errorMessage)]
        protected TextView ErrorMessage { get; set; }

        [BindView(Resource.Id.errorImageView)]
        protected ImageView ErrorImage { get; set; }

        [BindView(Resource.Id.errorRepeatButton)]
        protected Button RepeatButton { get; set; }

        [BindView(Resource.Id.permissionViewGroup)]
        public View PermissionLayout { get; set; }

        [BindView(Resource.Id.permissionTitle)]
        protected TextView PermissionTitle { get; set; }

        [BindView(Resource.Id.permissionDescription)]
        protected TextView PermissionDescription { get; set; }

        [BindView(Resource.Id.permissionImage)]
        protected ImageView PermissionImage { get; set; }

        [BindView(Resource.Id.permissionCancelButton)]
        protected Button PermissionCancelButton { get; set; }

        [BindView(Resource.Id.permissionOkButton)]
        protected Button PermissionOkButton { get; set; }

        [BindView(Resource.Id.verifyBlockingDialog)]
        protected RelativeLayout VerifyBlockedDialog { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Registers this activity with the CurrentActivity plugin, so code that goes through
            // CrossCurrentActivity reaches the screen being created.
            CrossCurrentActivity.Current.Activity = this;

            // For a MAIN and LAUNCHER intent that reaches an activity which is not its task's
            // root, the activity finishes and returns before the theme and orientation are set.
            if (!IsTaskRoot)
            {
                // App was somehow started not from the launch activity.
                var intentAction = Intent.Action;
                if (Intent.HasCategory(Intent.CategoryLauncher) &&
                    !string.IsNullOrEmpty(Intent.Action) && intentAction == Intent.ActionMain)
                {
                    // Finish and proceed to normal app launch
                    Finish();
                    return;
                }
            }

            SetTheme(Resource.Style.TealAppTheme);

            // Tablets keep free rotation; every other device is locked to portrait.
            if (!AppCondition.Instance.IsTablet)
            {
                //Запрещаем ротацию для всех экранов приложения
                RequestedOrientation = ScreenOrientation.Portrait;
            }

            if (snackbar != null)
            {
                snackbar.Dismiss();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Paired with the unsubscribe in OnPause, so the handler is attached only while the
            // screen is in the foreground.
            AppCondition.Instance.ConnectionStateChanged += ConnectionStateChanged;
            // Cleared here so IsBackPressed only describes back presses made since the screen last
            // resumed.
            IsBackPressed = false;

            // The null checks cover layouts without a permission panel, and HasOnClickListeners
            // keeps a handler from being attached a second time while one is still present; OnStop
            // detaches them.
            if (PermissionOkButton != null &&
                !PermissionOkButton.HasOnClickListeners)
            {
                PermissionOkButton.Click += PermissionOkButtonOnClick;
            }

            if (PermissionCancelButton != null &&
                !PermissionCancelButton.HasOnClickListeners)
            {
                PermissionCancelButton.Click += PermissionCancelButtonOnClick;
            }
        }

        protected override void OnStop()
        {
            base.OnStop();

            if (PermissionOkButton != null)
            {
                PermissionOkButton.Click -= PermissionOkButtonOnClick;
            }

            if (PermissionCancelButton != null)
            {
                PermissionCancelButton.Click -= PermissionCancelButtonOnClick;
            }
        }

        protected override void OnPause()
        {
            // Hides the keyboard for whichever view has focus before the screen leaves the
            // foreground.
            HideKeyboard();
            AppCondition.Instance.ConnectionStateChanged -= ConnectionStateChanged;
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Installs the toolbar if needed, then shows or hides the action bar according to the
        /// fragment currently in content_frame; a fragment that is not an IBaseFragment leaves the
        /// action bar unchanged.
        /// </summary>
        public virtual void PrepareActionBar()
        {
            CreateToolbar();
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);

            if (fragment is IBaseFragment)
            {
                if ((fragment as IBaseFragment).ToolbarVisible)
                {
                    SupportActionBar.Show();
                    (fragment as IBaseFragment).PrepareTitle();
                }
                else
                {
                    SupportActionBar?.Hide();
                }
            }
        }

        /// <summary>
        /// Makes Toolbar the support action bar when none exists yet or a custom toolbar is
        /// requested, and returns without change if no Toolbar was assigned. The navigation click
        /// comes back to OnClick, the up arrow is enabled, and the built-in title and logo are
        /// turned off.
        /// </summary>
        protected void CreateToolbar()
        {
            if (SupportActionBar == null || IsShowCustomToolbar)
            {
                if (Toolbar == null)
                {
                    return;
                }

                Toolbar.Visibility = ViewStates.Visible;
                Toolbar.SetNavigationOnClickListener(this);
                SetSupportActionBar(Toolbar);

                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
                SupportActionBar.SetShowHideAnimationEnabled(false);
                SupportActionBar.SetDisplayUseLogoEnabled(false);
                SupportActionBar.SetDisplayShowTitleEnabled(false);
            }
        }

        /// <summary>
        /// Receives the toolbar navigation click set up in CreateToolbar and treats every click as
        /// a back press.
        /// </summary>
        public void OnClick(View v)
        {
            OnBackPressed();
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Returns a PermissionResult for the given permissions and asks the system only for those
        /// not yet granted. At or below IceCreamSandwich every permission counts as granted; if
        /// nothing is missing, granted is returned at once; otherwise the system dialog is shown
        /// and the result that OnRequestPermissionsResult delivers is awaited. For example, asking
        /// for location and camera with camera already granted requests only location.
        /// </summary>
        public async Task<PermissionResult> RequestPermissionsAsync(int request_code, string[] permissions, string title)
        {
            if (Build.VERSION.SdkInt > BuildVersionCodes.IceCreamSandwich)
            {
                _permissionRequestCompletionSource = new TaskCompletionSource<PermissionResult>();

                var list_permissions_to_request = new List<string>();

                foreach (var permission in permissions)
                {
                    if (ContextCompat.CheckSelfPermission(this, permission) != (int)Permission.Granted)
                    {
                        list_permissions_to_request.Add(permission);
                    }
                }

                if (list_permissions_to_request.Any())
                {
                    // Only a single permission that needs a rationale gets a snackbar with a link
                    // to app settings. The system dialog is not shown in that case, so a not-granted
                    // result is returned at once.
                    if (list_permissions_to_request.Count == 1 &&
                        ShouldShowRequestPermissionRationale(list_permissions_to_request[0]))
                    {
                        var openSettingsListener = new OpenAppSettingsClickListener();

                        //Отображение снэка
                        AppCondition.Instance.ShowSnack(title, Color.White, 0, "РАЗРЕШИТЬ", openSettingsListener);
                        return new PermissionResult(request_code, false);
                    }
                    else
                    {
                        RequestPermissions(list_permissions_to_request.ToArray(), request_code);
                    }
                }
                else return new PermissionResult(request_code, true);
            }
            else return new PermissionResult(request_code, permissions, new[] { Permission.Granted });

            // Reached only after RequestPermissions was called; it resolves when
            // OnRequestPermissionsResult sets the result on the current source.
            return await _permissionRequestCompletionSource.Task;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Forwarded to the Permissions plugin first, so requests made through that plugin also
            // get their result.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // Completes the pending source whatever its request code is.
            _permissionRequestCompletionSource.TrySetResult(new PermissionResult(requestCode, permissions, grantResults));

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Uses the view model's PageTitle, passed through Utils.CapitalizeFirst when
        /// _pageTitleCapitalizeFirst is set, and falls back to "..." when the title is null, empty
        /// or whitespace.
        /// </summary>
        protected virtual string GetPageTitle()
        {
            string pageTitle = "...";
            if (!string.IsNullOrWhiteSpace(BusyCapableViewModel.PageTitle))
            {
                if (_pageTitleCapitalizeFirst)
                {
                    pageTitle = Utils.CapitalizeFirst(BusyCapableViewModel.PageTitle);
                }
                else
                {
                    pageTitle = BusyCapableViewModel.PageTitle;
                }
            }
            return pageTitle;
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            Log.Debug(TAG, "viewModel set");
        }

        /// <summary>
        /// Shows or hides the permission panel for a fragment's view model. It does nothing when
        /// the layout has no panel or the sender is not a BusyCapableViewModel; otherwise it
        /// remembers that view model for the OK and Cancel buttons and, when showing, fills the
        /// title, description, button text and icon from ComposedPermissionDecor.
        /// </summary>
        public void HandlePermissionPopupVisibility(object fragmentViewModel, bool e)
        {
            if (PermissionLayout is null)
            {
                return;
            }

            if (fragmentViewModel is BusyCapableViewModel viewModel)
            {
                // Stored even when hiding, so the buttons keep targeting the last view model that
                // called.
                _fragmentViewModel = viewModel;
            }
            else
            {
                return;
            }

            PermissionLayout.SetBooleanVisibility(e);

            if (e)
            {
                var data = viewModel.ComposedPermissionDecor;
                var permments = data.Entity;

                PermissionTitle.Text = data.Header;
                PermissionDescription.Text = data.Description;
                PermissionOkButton.Text = data.OkButtonText;

                try
                {
                    // Biometrics permissions get the biometrics icon and every other type gets the
                    // geo icon; a failed image load is only logged, and the rest of the panel is
                    // still set up.
                    Glide
                        .With(this)
                        .Load((permments.Type == PermissionType.Biometrics) ? Resource.Drawable.IconPermBiometrics : Resource.Drawable.IconPermGeo)
                        .Into(PermissionImage);
                }
                catch (Exception ex)
                {
                    Log.Error("BusyCapableView load image exception", ex.Message);
                }

                if (AppCondition.Instance.IsTablet)
                {
                    // Планшеты иногда растягивает
                    var cancelButtonParams = PermissionCancelButton.LayoutParameters;
                    cancelButtonParams.Width = Resources.GetDimensionPixelSize(Resource.Dimension.permission_button_small_width);
                    PermissionCancelButton.LayoutParameters = cancelButtonParams;
                    PermissionOkButton.LayoutParameters = cancelButtonParams;
                }
            }
        }

        /// <summary>
        /// Cancel and OK forward to this view model's hide and show commands; until a panel has
        /// been handled it is null and clicks do nothing.
        /// </summary>
        private BusyCapableViewModel _fragmentViewModel;
        private void PermissionCancelButtonOnClick(object sender, EventArgs e)
        {
            _fragmentViewModel?.HideRequirePermDialogCommand.Execute(null);
        }

        private void PermissionOkButtonOnClick(object sender, EventArgs e)
        {
            _fragmentViewModel?.ShowRequirePermDialogCommand.Execute(null);
        }

        /// <summary>
        ///     Добавляет в меню кнопку "Пропустить", если этот экран можно пропустить.
        /// </summary>
        public override bool OnCreatePanelMenu(int featureId, IMenu menu)
        {
            if (BusyCapableViewModel.CanSkip)
            {
                var menuItem = menu.Add(StringResources.Skip);
                menuItem.SetIcon(Resource.Drawable.ic_skip);
                menuItem.SetShowAsAction(ShowAsAction.Always);
            }
            return base.OnCreatePanelMenu(featureId, menu);
        }

        /// <summary>
        /// Hides the framework ActionBar, not the SupportActionBar that PrepareActionBar uses.
        /// </summary>
        protected void HideActionBar()
        {
            if (ActionBar != null)
            {
                ActionBar.Hide();
            }
        }

        /// <summary>
        /// Holds the most recent loading snackbar; HideLoadingIndicator dismisses only the one
        /// referenced here.
        /// </summary>
        private Snackbar snackbar;

        /// <summary>
        /// The loading text stays in a snackbar until HideLoadingIndicator dismisses it.
        /// </summary>
        public virtual void ShowLoadingIndicator(object sender, SolnoLor.Common.ViewModels.Interfaces.StringEventArgs e)
        {
            // Anchored to the content root, with the event's Value as the text and no timeout.
            snackbar = Snackbar.Make(FindViewById(Android.Resource.Id.Content), e.Value, Snackbar.LengthIndefinite);
            snackbar.Show();
        }

        /// <summary>
        /// This screen as a plain activity, for helpers that take an Activity or a Context.
        /// </summary>
        public Android.App.Activity ToActivity()
        {
            return this;
        }

        public virtual void HideLoadingIndicator(object sender, System.EventArgs e)
        {
            Log.Debug("Snack", "Event Hided Fired");
            // Null until a loading indicator has been shown; the field is kept after Dismiss, so a
            // later hide calls Dismiss on the same snackbar again.
            if (snackbar != null)
            {
                snackbar.Dismiss();
            }
        }


        private bool _errorViewIsShown;
        private CommonErrorDecor _lastError;
        /// <summary>
        /// Fills and shows the error layout from a CommonErrorDecor and keeps it in _lastError.
        /// Error code "1001" picks no_connection_icon and, when OnRepeat is set, shows a retry
        /// button wired to ErrorRepeatListener; any other code gets service_unavailable_icon and no
        /// retry. A title without a value hides the title view. Any exception is logged at debug
        /// level and can leave the view partly filled.
        /// </summary>
        public void ShowBlockingView(object sender, CommonErrorDecor e)
        {
            try
            {
                _lastError = e;
                ErrorLayout.Visibility = ViewStates.Visible;
                ErrorTitle.Text = e.Title;
                ErrorTitle.Visibility = e.Title.HasValue() ? ViewStates.Visible : ViewStates.Gone;
                ErrorMessage.Text = e.Message;
                Glide
                   .With(this)
                   .Load((e.ErrorCode == "1001") ? Resource.Drawable.no_connection_icon : Resource.Drawable.service_unavailable_icon)
                   .Into(ErrorImage);

                RepeatButton.Visibility = e.ErrorCode == "1001" && e.OnRepeat != null ? ViewStates.Visible : ViewStates.Gone;
                if (RepeatButton.Visibility == ViewStates.Visible)
                {
                    RepeatButton.SetOnClickListener(new ErrorRepeatListener(e, this));
                }
            }
            catch (Exception ex)
            {
                Log.Debug("ErrorMessageView", ex.Message);
            }
        }

        private const string LABEL_COPY = "Копировать";

        /// <summary>
        /// Both the home arrow and the close_page item act as back; other items go to the base
        /// handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                case Resource.Id.close_page:
                    OnBackPressed();
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Hides the error layout only and keeps _lastError; exceptions are logged with their stack
        /// trace.
        /// </summary>
        public void HideBlockingView()
        {
            try
            {
                if (ErrorLayout.Visibility == ViewStates.Visible)
                {
                    ErrorLayout.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the soft keyboard for view only when it is attached to a window, meaning a
        /// non-null WindowToken; a null view is ignored and failures are logged.
        /// </summary>
        public void ShowKeyboard(View view)
        {
            if (view != null)
            {
                try
                {
                    var mgr = GetSystemService(InputMethodService) as InputMethodManager;

                    if (mgr != null && view.WindowToken != null)
                    {
                         mgr.ShowSoftInput(view, 0);
                    }
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Debug(TAG, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Hides the keyboard through the window token of view; a null view is ignored and failures
        /// are logged.
        /// </summary>
        public void HideKeyboard(View view)
        {
            if (view != null)
            {
                try
                {
                    var mgr = GetSystemService(InputMethodService) as InputMethodManager;

                    if (mgr != null)
                    {
                        mgr.HideSoftInputFromWindow(view.WindowToken, 0);
                    }
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Debug(TAG, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Uses the currently focused view, so with nothing focused no action is taken; any
        /// exception is swallowed without logging.
        /// </summary>
        public void HideKeyboard()
        {
            try
            {
                var currentFocus = CurrentFocus;
                HideKeyboard(currentFocus);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forces a managed garbage collection before the base handling when the system reports low
        /// memory.
        /// </summary>
        public override void OnLowMemory()
        {
            Log.Info("MEMORY", "Low Memory");
            System.GC.Collect();
            base.OnLowMemory();
        }

        /// <summary>
        /// Losing focus hides the keyboard for that view; gaining focus on a MaskedEditText
        /// refreshes its input type through InvalidateInputType.
        /// </summary>
        public void OnFocusChange(View v, bool hasFocus)
        {
            if (v == null)
            {
                return;
            }

            if (!hasFocus)
            {
                HideKeyboard(v);
            }
            else
            {
                if (v is MaskedEditText mask)
                {
                    mask.InvalidateInputType();
                }
            }
        }

        private string TAG = nameof(BusyCapableView);
        protected bool _pageTitleCapitalizeFirst = true;

        /// <summary>
        /// Set by OnBackPressed and cleared in OnResume, so it tells subclasses whether back was
        /// pressed since the screen resumed.
        /// </summary>
        protected bool IsBackPressed;

        /// <summary>
        /// When true, OnBackPressed only records the press, and neither the fragment nor the base
        /// activity handles it.
        /// </summary>
        private bool _normalGoBack = false;
        public bool NormalGoBack
        {
            get => _normalGoBack;
            set
            {
                _normalGoBack = value;
            }
        }

        /// <summary>
        /// The fragment in content_frame gets the first chance: if it is an IBaseFragment whose
        /// OnBackPressed returns true, the press is consumed; otherwise the activity's default back
        /// handling runs.
        /// </summary>
        public override void OnBackPressed()
        {
            IsBackPressed = true;

            if (_normalGoBack)
            {
                return;
            }

            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            if (fragment is IBaseFragment && (fragment as IBaseFragment).OnBackPressed())
            {
                return;
            }

            base.OnBackPressed();
        }
    }
}
