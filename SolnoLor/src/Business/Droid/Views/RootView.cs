/*
 * Main single-top activity that shows screens as fragments in content_frame, with a side drawer
 * listing the RootViewModel_Business menu items through a RecyclerView adapter. OnCreate binds
 * views, builds the action bar and menu list, then subscribes to the view model. From then on,
 * menu items, the first menu row, the organisations panel and the burger badge follow its property
 * changes, and OnDestroy removes those subscriptions. OnResume sets up the drawer, which is locked
 * open on landscape tablets and otherwise opened through the burger view. PrepareActionBar and
 * OnBackPressed both check the current fragment: one picks burger or Up arrow, the other picks a
 * section switch, a jump to the home screen, or the default Back.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Business.Droid.Views.Service;
using SolnoLor.Common;
using SolnoLor.Common.Business.ViewModels;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Utilities.Interfaces;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// SingleTop sends a new intent for this activity to the existing instance when it is already
    /// on top, instead of creating another one.
    /// </summary>
    [Android.App.Activity(Name = "solnolor.business.droid.views.RootView", LaunchMode = LaunchMode.SingleTop, Theme = "@style/AppTheme.NoActionBar")]
    public class RootView : BusyCapableView
    {
        private const string TAG = nameof(RootView);

        /// <summary>
        /// While true, OnBackPressed ignores the hardware Back key entirely.
        /// </summary>
        public bool BlockHardwareBackPressed { get; set; }

        /// <summary>
        /// Set to true only in SetNavigationDrawer when the drawer is locked open; Show and OnStop
        /// then leave the drawer as it is.
        /// </summary>
        private bool _isDrawerLocked = false;

        public View Burger => _burger;

        public DrawerLayout DrawerLayout => _drawerLayout;

        public RootViewModel_Business RootVM => ViewModel as RootViewModel_Business;

        /// <summary>
        /// Does nothing while RootVM is null.
        /// </summary>
        public void UpdateBurgerBadge()
        {
            // Counts of 100 and above keep this text: 42 shows as "42" and 150 as "99+".
            var countString = "99+";
            if (RootVM != null)
            {
                var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
                // The badge is hidden when the total is 0 or when ServicesView is the current
                // screen.
                Utils.SetBooleanVisibility(_badge, RootVM.BadgeContainer.TotalCount != 0 && !(currentFragment is ServicesView));
                if (RootVM.BadgeContainer.TotalCount < 100)
                {
                    countString = RootVM.BadgeContainer.TotalCount.ToString();
                }
                _badge.Text = countString;
            }
            
        }

        [BindView(Resource.Id.drawer_layout)]
        private DrawerLayout _drawerLayout;
        [BindView(Resource.Id.toolbar)]
        private Toolbar _toolbar;
        [BindView(Resource.Id.recyclerView)]
        private RecyclerView _recyclerView;
        [BindView(Resource.Id.ivBurger)]
        private View _burger;
        [BindView(Resource.Id.badge)]
        private TextView _badge;
        [BindView(Resource.Id.titleAsLogo)]
        private View _titleAsLogo;
        [BindView(Resource.Id.orgs_link_container)]
        private View _bottomPanel;

        private RootMenuRecyclerAdapter _rootMenuRecyclerAdapter = null;
        private CustomActionBarDrawerToggle _drawerToggle;

        /// <summary>
        /// Closes the drawer before every navigation unless it is locked open.
        /// </summary>
        public override bool Show(MvxViewModelRequest request, Bundle bundle, Type fragmentType, MvxFragmentAttribute fragmentAttribute)
        {
            if (!_isDrawerLocked)
            {
                _drawerLayout?.CloseDrawers();
            }

            return base.Show(request, bundle, fragmentType, fragmentAttribute);
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Every setup step is inside this try, so an exception is only traced and the
            // remaining steps are skipped, for example the view model subscriptions.
            try
            {
                SetContentView(Resource.Layout.view_root);
                Cheeseknife.Bind(this);
                Toolbar = FindViewById<Toolbar>(Resource.Id.root_toolbar);
                ToolbarTitle = FindViewById<TextView>(Resource.Id.toolbar_title);

                // Needs the views bound and Toolbar and ToolbarTitle assigned first.
                PrepareActionBar();

                if (RootVM != null)
                {
                    RootVM.ViewLoaded();
                    RootVM.Activated();
                }

                Window.SetSoftInputMode(SoftInput.StateHidden);


                AppCondition.HadLogged = true;

                ShowBlockingPopup = false;
                // The adapter must exist before the subscriptions below, because
                // RootVM_PropertyChanged uses _rootMenuRecyclerAdapter.
                PrepareRecyclerView();

                if (RootVM != null)
                {
                    RootVM.PropertyChanged += RootVM_PropertyChanged;
                    RootVM.BadgeContainer.PropertyChanged += RootVMBadgeContaner_PropertyChanged;

                    if (RootVM.MenuItems != null)
                    {
                        _rootMenuRecyclerAdapter.SetItems(RootVM.MenuItems);
                    }

                    // Falls back to MyApplications when no section has been selected yet.
                    RootVM.SelectMenuBySection(RootVM.SelectedSection == Section.None ? Section.MyApplications : RootVM.SelectedSection, false, null);
                }

                // Resets the stored feed filter to 0 and an empty string each time the activity is
                // created.
                ClearPreferences();
            }
            catch (Exception e)
            {
                Mvx.Trace(e.ToString());
            }
        }

        void ClearPreferences()
        {
            try
            {
                // GetPreferences with Private mode opens this activity's own preferences file.
                var editor = this.GetPreferences(FileCreationMode.Private).Edit();

                editor.PutInt("feedFilter", 0);
                editor.PutString("feedFilterStr", "");

                // Commit writes synchronously; any exception is logged, not thrown.
                editor.Commit();
            }
            catch (Exception e)
            {
                Log.Error("RootView.ClearPreferences", e.Message);
            }
        }


        /// <summary>
        /// Only TotalCount changes are acted on; other badge properties are ignored.
        /// </summary>
        private void RootVMBadgeContaner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(BadgeContainer.TotalCount):
                    UpdateBurgerBadge();
                    break;
            }

        }

        /// <summary>
        /// Any exception from a handler below is logged at debug level with its stack trace only.
        /// </summary>
        private void RootVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                switch (e.PropertyName)
                {
                    // The new list replaces the adapter's items, and the whole list is redrawn.
                    case nameof(RootVM.MenuItems):
                        if (RootVM.MenuItems != null)
                        {
                            _rootMenuRecyclerAdapter.SetItems(RootVM.MenuItems);
                            _rootMenuRecyclerAdapter.NotifyDataSetChanged();

                            // Once items exist, a screen is selected if none was chosen yet.
                            if (RootVM.SelectedSection == Section.None)
                                RootVM.SelectMenuBySection(Section.MyApplications, false, null);
                        }

                        break;
                    // Both properties only refresh the first menu row, which is redrawn through
                    // NotifyItemChanged(0).
                    case nameof(RootVM.PdDecor):
                    case nameof(RootVM.OrganisationName):
                        if (RootVM != null)
                        {
                            // An empty adapter has no row 0 to notify.
                            if (_rootMenuRecyclerAdapter.ItemCount > 0)
                            {
                                _rootMenuRecyclerAdapter.NotifyItemChanged(0);
                            }

                            // A null PdDecor is reported as a failed personal data load.
                            if (RootVM.PdDecor == null)
                                Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.PersonalDataLoadFailed);
                        }
                        break;
                    // The bottom panel is hidden for 0 or 1 organisations and shown for 2 or more.
                    case nameof(RootVM.OrgranisationsCount):
                        if (RootVM != null)
                            _bottomPanel.Visibility = RootVM.OrgranisationsCount <= 1
                                ? ViewStates.Gone
                                : ViewStates.Visible;
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, ex.StackTrace);
            }
        }


        public void SetNavigationDrawer()
        {
            // On a landscape tablet the drawer stays permanently open with a transparent scrim, so
            // the content is not dimmed.
            if (AppCondition.Instance.IsTablet && AppCondition.Instance.IsLandscape)
            {
                _drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedOpen);
                _drawerLayout.SetScrimColor((int) Color.Transparent);
                _isDrawerLocked = true;
            }
            else
            {
                // Locked closed stops swipe gestures, while OpenDrawer from code, as used by the
                // burger click below, still opens it.
                _drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
            }

            if (!_isDrawerLocked)
            {
                _drawerToggle = new CustomActionBarDrawerToggle(
                    this,
                    _drawerLayout,
                    _toolbar,
                    Resource.String.openDrawer,
                    Resource.String.closeDrawer);

                // The toggle's own indicator is turned off; the custom _burger view toggles the
                // drawer instead.
                _drawerToggle.DrawerIndicatorEnabled = false;

                // The toggle listens to drawer events, and SyncState aligns it with the drawer's
                // current state.
                _drawerLayout.AddDrawerListener(_drawerToggle);
                _drawerToggle.SyncState();

                // Hides the soft keyboard whenever the drawer finishes opening.
                _drawerToggle.DrawerOpened += (s, e) => { HideKeyboard(); };

                // Each burger click toggles the left drawer: it opens when closed and closes when
                // open.
                _burger.Click += (sender, e) =>
                {
                    if (!_drawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                    {
                        _drawerLayout.OpenDrawer((int)GravityFlags.Left);
                    }

                    else
                    {
                        _drawerLayout.CloseDrawer((int)GravityFlags.Left);
                    }
                };
            }
        }

        private void PrepareRecyclerView()
        {
            var layoutManager = new LinearLayoutManager(this);
            _recyclerView.SetLayoutManager(layoutManager);
            // The adapter is given RootVM directly; its items are supplied later through SetItems.
            _rootMenuRecyclerAdapter = new RootMenuRecyclerAdapter(RootVM);
            _recyclerView.SetAdapter(_rootMenuRecyclerAdapter);
        }

        protected override void OnDestroy()
        {
            Log.Debug(TAG, "OnDestroy");
            // Mirrors the subscriptions from OnCreate; BadgeContainer is null-checked before
            // unsubscribing.
            if (RootVM != null)
            {
                RootVM.PropertyChanged -= RootVM_PropertyChanged;
                if (RootVM.BadgeContainer != null)
                {
                    RootVM.BadgeContainer.PropertyChanged -= RootVMBadgeContaner_PropertyChanged;
                }
            }
            base.OnDestroy();
        }

        /// <summary>
        /// The text title and the logo are shown alternately: true shows the logo and hides
        /// ToolbarTitle.
        /// </summary>
        public void SetTitleAsLogoEnabled(bool value)
        {
            var view = ToolbarTitle;
            if (view != null)
                Utils.SetBooleanVisibility(view, !value);
            var logoView = _titleAsLogo;
            if (logoView == null) return;
            Utils.SetBooleanVisibility(logoView, value);
            
        }

        public override void PrepareActionBar()
        {
            CreateToolbar();
            // The fragment currently in content_frame decides the toolbar layout and the title.
            var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);

            bool isServicesView = currentFragment is ServicesView;

            SetTitleAsLogoEnabled(isServicesView);

            var fragment = currentFragment as IBaseFragment;

            // true, если экран открылся из главного меню с переданным аргументом
            bool isFragmentOpenedFromMainMenu = fragment?.GetInitialRequest()?.ParameterValues != null && fragment.GetInitialRequest().ParameterValues.ContainsKey("Id") && fragment.GetInitialRequest().ParameterValues["Id"] != null;

            // Since && binds tighter than ||, this is true for a main menu screen opened with a
            // non-null Id, or for ServicesView.
            if (currentFragment is IMainMenuItem && isFragmentOpenedFromMainMenu || currentFragment is ServicesView)
            {
                // On landscape tablets the drawer is locked open, so neither the burger nor a home
                // button is shown.
                if (AppCondition.Instance.IsTablet && AppCondition.Instance.IsLandscape)
                {
                    Utils.SetBooleanVisibility(_burger, false);
                    SupportActionBar.SetHomeButtonEnabled(false);
                    SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                    SupportActionBar.SetDisplayShowHomeEnabled(false);
                }
                else
                {
                    Utils.SetBooleanVisibility(_burger, true);
                    // The badge is kept hidden on ServicesView, matching UpdateBurgerBadge.
                    Utils.SetBooleanVisibility(_badge, !(currentFragment is ServicesView));
                    SupportActionBar.SetHomeButtonEnabled(false);
                    SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                    SupportActionBar.SetDisplayShowHomeEnabled(false);
                }
            }
            else
            {
                // All other screens show the Up arrow instead of the burger.
                Utils.SetBooleanVisibility(_burger, false);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
            }

            // ServicesView shows the logo, so only other IBaseFragment screens set their own
            // title.
            if (currentFragment is IBaseFragment && !isServicesView)
            {
                (currentFragment as IBaseFragment).PrepareTitle();
            }
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // On first creation OnPostCreate runs before OnResume, so _drawerToggle is still null
            // and this call is skipped.
            _drawerToggle?.SyncState();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The drawer mode is worked out again on every resume from AppCondition's current
            // tablet and landscape flags.
            SetNavigationDrawer();
        }

        protected override void OnStop()
        {
            base.OnStop();
            // An unlocked drawer is closed when the activity leaves the screen.
            if (!_isDrawerLocked)
            {
                _drawerLayout?.CloseDrawers();
            }
        }


        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            var fm = SupportFragmentManager;
            // Back stack entries are matched by whether their name contains the KndDetailViewModel
            // type name.
            const string fragmentNameToPop = nameof(SolnoLor.Common.Business.ViewModels.Knd.KndDetailViewModel);
            if (BackStackContainFragmentWithName(fragmentNameToPop))
            {
                // Pops from the top until the top entry matches: a stack of [A, KndDetail, B, C]
                // loses C and B, which leaves KndDetail on top.
                while (fm.BackStackEntryCount > 0 &&
                    !fm.GetBackStackEntryAt(fm.BackStackEntryCount - 1).Name.Contains(fragmentNameToPop))
                {
                    fm.PopBackStackImmediate();
                }
            }
            // The drawer toggle receives the new configuration after the back stack has been
            // trimmed.
            _drawerToggle?.OnConfigurationChanged(newConfig);
        }

        //for debug
        private void PrintBackStack()
        {
            // Logs entries from the top of the back stack down to the bottom.
            for (int i = SupportFragmentManager.BackStackEntryCount - 1; i >= 0; i--)
            {
                var fragment = SupportFragmentManager.GetBackStackEntryAt(i);
                Log.Debug("FFFFFFFF", $"name: {fragment.Name} id: {fragment.Id} : {fragment.ToString()}");
            }
        }
        private bool BackStackContainFragmentWithName(string name)
        {
            for (int i = 0; i < SupportFragmentManager.BackStackEntryCount; i++)
            {
                var fragment = SupportFragmentManager.GetBackStackEntryAt(i);
                // The match is a substring match, not an equality check.
                if (fragment.Name.Contains(name))
                    return true;
            }
            return false;
        }
        public override void OnBackPressed()
        {
            // Back does nothing at all while BlockHardwareBackPressed is set.
            if (BlockHardwareBackPressed)
                return;
            var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            // Only fragments that are both IBaseFragment and MvxFragment get the special handling
            // below; any other fragment gets the default Back.
            if (currentFragment is IBaseFragment && currentFragment is MvxFragment)
            {
                var fragment = currentFragment as IBaseFragment;
                // true, если экран открылся из главного меню с переданным аргументом
                bool isFragmentOpenedFromMainMenu = fragment.GetInitialRequest()?.ParameterValues != null && fragment.GetInitialRequest().ParameterValues.ContainsKey("Id") && fragment.GetInitialRequest().ParameterValues["Id"] != null;
                var mvxFragment = currentFragment as MvxFragment;

                // Login, pincode, tutorial and services screens count as starting screens, so Back
                // never pops them.
                bool isStartingFragment = mvxFragment.ViewModel is ServicesViewModel
                || mvxFragment.ViewModel is LoginViewModel
                || mvxFragment.ViewModel is UserPincodeViewModel
                || mvxFragment.ViewModel is FirstUsageTutorialViewModel;

                // если найдено что приложение на домашнем/заявках и приложения открыты в корне без бэкстека, просто переключаемся на нужный таб меню
                if (currentFragment is IMainMenuItem && isFragmentOpenedFromMainMenu && !(currentFragment is ServicesView))
                {
                    // From another main menu screen opened with an Id, Back switches to the
                    // MyApplications section instead of popping the back stack.
                    RootVM.SelectMenuBySection(Section.MyApplications, false, null);
                    return;
                }
                else if ((currentFragment is IMainMenuItem && isFragmentOpenedFromMainMenu) || isStartingFragment)
                {
                    // Reached for ServicesView opened from the main menu or for a starting screen;
                    // it opens the device home screen as a new task without finishing this
                    // activity.
                    Intent nextIntent = new Intent(Intent.ActionMain);
                    nextIntent.AddCategory(Intent.CategoryHome);
                    nextIntent.SetFlags(ActivityFlags.NewTask);
                    StartActivity(nextIntent);
                    return;
                }
            }
            // Every other case gets the default Back handling, which pops the back stack or
            // finishes the activity.
            base.OnBackPressed();
        }
    }
}
