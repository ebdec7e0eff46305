/*
 * Drives the debts screen, which has a toolbar with a filter spinner and a burger badge, a
 * TabLayout tied to a ViewPager of per-tab child fragments, a grouping options menu and an inline
 * error panel. OnCreateView binds the views and wires the burger, spinner and tabs; OnViewCreated
 * builds the pager adapter; OnResume brings the tab and spinner back in line with the ViewModel.
 * User actions such as spinner picks, tab taps and menu choices write into the ViewModel, and its
 * PropertyChanged notifications move the spinner, menu, pager and tabs to match. The subscription
 * made in OnViewModelSet is removed in OnDestroy.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.View.Menu;
using Android.Support.V7.Widget;
using Android.Telephony.Data;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using Plugin.Settings;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Common;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.CustomServices.DebtsTabs;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Extensions;
using System;
using System.ComponentModel;
using System.Linq;

namespace SolnoLor.Client.Droid.Views.CustomServices
{
    /// <summary>
    /// Placed in the root activity's content frame, pushed onto the back stack and marked cacheable
    /// for the presenter.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(DebtsViewModel),
    AddToBackStack = true, IsCacheableFragment = true)]
    [Android.Runtime.Register("solnolor.client.droid.views.customServices.DebtsFragment")]
    public class DebtsFragment : BusyCapableMvxFragment<DebtsViewModel>, IMainMenuItem, AdapterView.IOnItemSelectedListener, View.IOnTouchListener, TabLayout.IOnTabSelectedListener
    {
        private const string TAG = nameof(DebtsFragment);

        [BindView(Resource.Id.debts_spinner_filter)]
        protected Spinner DebtsSpinnerView;

        [BindView(Resource.Id.banner_icon)]
        protected ImageView BannerImage;

        [BindView(Resource.Id.debts_tabs)]
        protected TabLayout Tabs;


        private DebtsFilterAdapter _spinnerAdapter;


        [BindView(Resource.Id.pager)]
        protected Android.Support.V4.View.ViewPager DebtsViewPager;

        private DebtsTabAdapter _debtsTabAdapter;

        private MenuItemImpl _groupMenu;

        /// <summary>
        /// Set by a touch on the spinner and consumed by OnItemSelected, so only user picks run a
        /// filter action; programmatic SetSelection calls find it false.
        /// </summary>
        private bool _userSelect;

        private bool _scrollHolded;

        private DebtsListAdapter _adapter;
        private CommonErrorDecor _lastError;

        [BindView(Resource.Id.debts_inc_error)]
        protected LinearLayout ErrorLayout { get; set; }

        [BindView(Resource.Id.fragment_error_title)]
        protected TextView ErrorTitle { get; set; }

        [BindView(Resource.Id.fragment_error_subtitle)]
        protected TextView ErrorMessage { get; set; }

        [BindView(Resource.Id.fragment_error_image)]
        protected ImageView ErrorImage { get; set; }

        [BindView(Resource.Id.fragment_error_btn)]
        protected Button RepeatButton { get; set; }

        [BindView(Resource.Id.toolbar)]
        protected Android.Support.V7.Widget.Toolbar DebtsToolbar { get; set; }

        [BindView(Resource.Id.elevation)]
        protected View ElevationDivider { get; set; }

        [BindView(Resource.Id.burger_container)]
        protected FrameLayout BurgerContainer { get; set; }

        [BindView(Resource.Id.tv_badge)]
        protected TextView Badge { get; set; }

        public override bool ReplaceFragment { get => true; }

        public DebtsFragment()
        {
            RetainInstance = false;
            // HasOptionsMenu makes the host call OnCreateOptionsMenu, which builds the grouping
            // menu.
            HasOptionsMenu = true;
        }

        public Section Section => Section.CustomServices;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            HasOptionsMenu = true;

            var view = this.BindingInflate(Resource.Layout.debts_list, null);
            // Order matters here, because Cheeseknife.Bind fills the BindView members that every
            // helper below reads; SetupSpinnerView attaches its adapter only if the ViewModel is
            // already set.
            Cheeseknife.Bind(this, view);
            OnClickBurger(inflater);
            UpdateBurgerBadge();
            SetupSpinnerView();
            AdditionalPrepares();

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The pager adapter is built here, after the view hierarchy exists, because it needs
            // ChildFragmentManager and the bound ViewPager.
            InitializePageAdapter();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reapplies the ViewModel's open tab and current filter, which can have changed while
            // the fragment was not in front.
            SetCurrentTab();
            UpdateSpinnerViewSelection();
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnViewModelSet()
        {
            global::Android.Util.Log.Debug(TAG, "OnViewModelSet");
            if (ViewModel != null)
            {
                // Paired with the removal in OnDestroy; this handler is how filter, tab, tab-list
                // and grouping-visibility changes reach the widgets.
                ViewModel.PropertyChanged += PropertyChanged;
            }
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= PropertyChanged;
            }
            DebtsViewPager?.ClearOnPageChangeListeners();
            base.OnDestroy();
        }
        private void AdditionalPrepares()
        {
            _adapter = null;
            // AdjustPan makes the window shift instead of resizing when the soft keyboard opens.
            Activity.Window?.SetSoftInputMode(SoftInput.AdjustPan);

            SetupTabs();

            // On API 21 and above the separate divider view is hidden; older versions keep it as
            // laid out.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                ElevationDivider.Visibility = ViewStates.Gone;
            }
        }
        private void UpdateSpinnerViewSelection()
        {
            try
            {
                var g = ViewModel.GetOptionsDebt();

                // Поиск номера опции от текущего типа фильтра
                var index = g.GetIndex(ViewModel.CurrentFilter ?? DebtType.All);
                // A null CurrentFilter counts as All. SetSelection raises OnItemSelected, but
                // _userSelect is false at that point, so the option's action does not run again.
                DebtsSpinnerView.SetSelection(index);

            }
            catch (Java.Lang.Exception e)
            {
                // Only Java exceptions are caught here, and they are just written to the console.
                Console.WriteLine(e);
            }
        }

        private void SetupSpinnerView()
        {
            if (DebtsToolbar != null)
            {
                // The spinner is looked up inside the toolbar, which replaces whatever Cheeseknife
                // bound to this field.
                DebtsSpinnerView = DebtsToolbar.FindViewById<Spinner>(Resource.Id.debts_spinner_filter);
                if (ViewModel != null)
                {
                    _spinnerAdapter = new DebtsFilterAdapter(Activity, ViewModel.GetOptionsDebt());

                    DebtsSpinnerView.Adapter = _spinnerAdapter;
                    // The touch listener sets _userSelect before the spinner handles the tap,
                    // which lets OnItemSelected tell user picks from programmatic ones.
                    DebtsSpinnerView.SetOnTouchListener(this);
                    DebtsSpinnerView.OnItemSelectedListener = this;
                }
            }
        }

        private void InitializePageAdapter()
        {
            if (ViewModel != null && ChildFragmentManager != null)
            {
                _debtsTabAdapter = new DebtsTabAdapter(ChildFragmentManager, ViewModel, DebtsViewPager);
                DebtsViewPager.Adapter = _debtsTabAdapter;
                // The page limit equals the tab count, so the pager keeps every tab page alive
                // rather than only the neighbours of the current one; with 4 tabs, all 4 stay
                // created.
                DebtsViewPager.OffscreenPageLimit = ViewModel.TabsList.Count;
                Tabs.SetupWithViewPager(DebtsViewPager);
                // Clearing drops every tab listener, including the one SetupWithViewPager just
                // attached and the one SetupTabs added. This fragment is then registered once,
                // even when a TabsList change reruns this method. Taps now move the pager only
                // through OnTabSelected setting ViewModel.OpenTab, followed by PropertyChanged
                // calling SetCurrentTab when the ViewModel reports that change.
                Tabs.ClearOnTabSelectedListeners();
                Tabs.AddOnTabSelectedListener(this);
                _debtsTabAdapter.UpdateTabs();
            }
        }

        private void SetCurrentTab()
        {
            if (ViewModel.TabsList != null)
                if (ViewModel.OpenTab != null)
                {
                    // Entries are matched on their Tab value, and FindIndex gives -1 when OpenTab
                    // is not in the list. Smooth scrolling is off, so the pager jumps straight to
                    // the page.
                    var index = ViewModel.TabsList.FindIndex(x => x.Tab == ViewModel.OpenTab);
                    DebtsViewPager.SetCurrentItem(index, false);
                }
        }

        public void OnNothingSelected(AdapterView parent) { }

        public void OnTabReselected(TabLayout.Tab tab) { }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            var viewModel = ViewModel;
            if (viewModel == null)
                return;

            var text = tab?.Text;
            if (text == null)
                return;

            // Matching is by title text, so an entry's Title has to equal the text its tab shows;
            // with duplicate titles the first match wins.
            var cur = ViewModel.TabsList.Find(x => x.Title.Equals(text));
            if (cur == null)
                return;

            // When the ViewModel reports this change, PropertyChanged calls SetCurrentTab and the
            // pager moves to the tapped tab.
            ViewModel.OpenTab = cur.Tab;
        }

        public void OnTabUnselected(TabLayout.Tab tab) { }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            inflater.Inflate(Resource.Menu.debt_grouping, menu);
            // The item is kept so that later filter changes can retitle its submenu.
            _groupMenu = (MenuItemImpl)menu.FindItem(Resource.Id.debt_group1);
            UpdateGroupingMenuItem();
            // The value2 item is checked when IsGrouped is true, and the value1 item otherwise.
            _groupMenu.SubMenu.FindItem(ViewModel.IsGrouped == true ? Resource.Id.debt_group1_value2 : Resource.Id.debt_group1_value1)?.SetChecked(true);

            if (_groupMenu != null)
                _groupMenu.SetVisible(ViewModel?.IsGroupingVisible ?? false);
        }

        private void UpdateGroupingMenuItem()
        {
            if (_groupMenu != null)
            {
                var groupMenu = _groupMenu.SubMenu.FindItem(Resource.Id.debt_group1_value2);
                if (groupMenu == null)
                    return;
                // For example, with CurrentFilter set to Gibdd the item reads Gibdd_GroupingAuto,
                // and with All or any other filter it reads GroupingByDocument.
                groupMenu.SetTitle(ViewModel.CurrentFilter == DebtType.Gibdd ? StringResources.Gibdd_GroupingAuto : StringResources.GroupingByDocument);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // value1 turns grouping off and value2 turns it on; any other item leaves IsGrouped
            // unchanged.
            if (item.ItemId == Resource.Id.debt_group1_value1)
                ViewModel.IsGrouped = false;
            else if (item.ItemId == Resource.Id.debt_group1_value2)
                ViewModel.IsGrouped = true;

            // The checked flag is flipped on every selected item, not only on the grouping values,
            // before the base handling runs.
            item.SetChecked(!item.IsChecked);

            return base.OnOptionsItemSelected(item);
        }

        public override void SetupToolbar()
        {
            base.SetupToolbar();
            // The activity's shared toolbar is hidden and DebtsToolbar becomes the support action
            // bar, so the options menu and home button appear on the fragment's own toolbar.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;

            ParentActivity.SetSupportActionBar(DebtsToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);
            // Home/up is enabled only when the initial navigation request carries
            // NavigationKeys.ID; a missing request or a missing parameter set counts as false.
            ParentActivity.SupportActionBar.SetHomeButtonEnabled(GetInitialRequest()?.ParameterValues?.ContainsKey(NavigationKeys.ID) ?? false);
            ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(GetInitialRequest()?.ParameterValues?.ContainsKey(NavigationKeys.ID) ?? false);
            ParentActivity.SupportActionBar.SetDisplayShowHomeEnabled(GetInitialRequest()?.ParameterValues?.ContainsKey(NavigationKeys.ID) ?? false);

            // Opened with an ID, the screen shows the back arrow and hides the burger; opened
            // without one, it shows the burger.
            if (GetInitialRequest()?.ParameterValues?.ContainsKey(NavigationKeys.ID) ?? false)
            {
                BurgerContainer.Visibility = ViewStates.Gone;
                return;
            }
            
            BurgerContainer.Visibility = ViewStates.Visible;
        }

        public void UpdateBurgerBadge()
        {
            // For example, a TotalCount of 7 shows "7", 100 or more shows "99+", and 0 hides the
            // badge.
            var txt = "99+";
            Utils.SetBooleanVisibility(Badge, ViewModel.BadgeContainer.TotalCount != 0);
            if (ViewModel.BadgeContainer.TotalCount < 100)
            {
                txt = ViewModel.BadgeContainer.TotalCount.ToString();
            }
            Badge.Text = txt;
        }

        public void OnClickBurger(LayoutInflater inflater)
        {
            var parentActivity = ParentActivity as RootView;
            // The wiring is skipped only on a tablet held in landscape; phones and portrait
            // tablets get the burger handler.
            if (!AppCondition.Instance.IsTablet || !AppCondition.Instance.IsLandscape)
            {
                if (ParentActivity is RootView)
                {
                    // The burger toggles the left drawer, opening it when it is closed and closing
                    // it when it is open.
                    BurgerContainer.Click += (sender, e) =>
                    {
                        if (!parentActivity.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                        {
                            parentActivity.DrawerLayout.OpenDrawer((int)GravityFlags.Left);
                        }
                        else
                        {
                            parentActivity.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
                        }
                    };

                    // With DrawerIndicatorEnabled false, the toggle draws no indicator on the
                    // toolbar; it is still added as a drawer listener and synced with the drawer's
                    // current state.
                    var toggle = new CustomActionBarDrawerToggle(
                        ParentActivity,
                        parentActivity.DrawerLayout,
                        DebtsToolbar,
                        Resource.String.navigation_drawer_open,
                        Resource.String.navigation_drawer_close)
                    {
                        DrawerIndicatorEnabled = false
                    };

                    parentActivity.DrawerLayout?.AddDrawerListener(toggle);
                    toggle.SyncState();
                }
            }
        }

        #region BlockingView

        public override void OnHideBlockingPopup(object sender, EventArgs eventArgs)
        {
            base.OnHideBlockingPopup(sender, eventArgs);
            // Hides the error panel once the base popup is dismissed; Java exceptions from the
            // views are logged with their stack trace, not rethrown.
            try
            {
                if (ErrorLayout.Visibility == ViewStates.Visible)
                    ErrorLayout.Visibility = ViewStates.Gone;
            }
            catch (Java.Lang.Exception e)
            {
                Android.Util.Log.Debug(TAG, e.Message + "\r\n" + e.StackTrace);
            }
        }

        public override void ShowBlockingView(object sender, CommonErrorDecor e)
        {
            try
            {
                // The error is stored so that the repeat listener receives this same instance.
                _lastError = e;
                ErrorLayout.Visibility = ViewStates.Visible;
                ErrorTitle.Text = e.Title;
                // A title for which HasValue is false hides the title row.
                ErrorTitle.Visibility = e.Title.HasValue()?ViewStates.Visible:ViewStates.Gone;
                ErrorMessage.Text = e.Message;
                // Error code "1001" loads the oops_no_connection drawable; any other code loads
                // oops_general_error.
                Glide.With(this)
                .Load(e.ErrorCode == "1001"
                ? Resource.Drawable.oops_no_connection
                : Resource.Drawable.oops_general_error)
                .Into(ErrorImage);
                // The repeat button shows only for code "1001" with a non-null OnRepeat. Its
                // listener is given the stored error and HideBlockingView.
                RepeatButton.Visibility = e.ErrorCode == "1001" && e.OnRepeat != null ? ViewStates.Visible : ViewStates.Gone;
                RepeatButton.SetOnClickListener(new ErrorRepeatListener(_lastError, HideBlockingView));
            }
            catch (Java.Lang.Exception exc)
            {
                Android.Util.Log.Debug(nameof(ErrorMessage), exc.Message);
            }
        }

        public override void HideBlockingView()
        {
            try
            {
                // Dismisses the panel directly; the same method is handed to the repeat listener
                // as its hide callback.
                if (ErrorLayout.Visibility == ViewStates.Visible)
                    ErrorLayout.Visibility = ViewStates.Gone;
            }
            catch (Java.Lang.Exception e)
            {
                Android.Util.Log.Debug(TAG, e.Message + "\r\n" + e.StackTrace);
            }
        }
        #endregion

        public bool OnTouch(View v, MotionEvent e)
        {
            _userSelect = true;
            // Returning false leaves the touch to the spinner, so it still opens its dropdown.
            return false;
        }

        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            if (_userSelect)
            {
                // The flag is reset first, so a later programmatic selection does not reuse this
                // touch.
                _userSelect = false;
                try
                {
                    // Runs the Action of the option at the chosen position; any exception is
                    // traced through Mvx and swallowed.
                    _spinnerAdapter.Objects.ElementAt(position).Value.Action();
                }
                catch (Exception exception)
                {
                    Mvx.Trace(exception.Message);
                }
            }
        }

        private void SetupTabs()
        {
            // Registered early, before the pager exists; InitializePageAdapter later clears this
            // listener and adds it again.
            Tabs.AddOnTabSelectedListener(this);
            ((LinearLayout)Tabs.GetChildAt(0)).ShowDividers = ShowDividers.None;
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                switch (e.PropertyName)
                {
                    case nameof(ViewModel.CurrentFilter):
                        // A filter change retitles the grouping item and moves the spinner to the
                        // matching option.
                        UpdateGroupingMenuItem();
                        UpdateSpinnerViewSelection();
                        break;
                    case nameof(ViewModel.OpenTab):
                        SetCurrentTab();
                        break;
                    case nameof(ViewModel.TabsList):
                        // A new TabsList rebuilds the pager adapter and the tab bindings.
                        InitializePageAdapter();
                        break;
                    case nameof(ViewModel.IsGroupingVisible):
                        // Invalidating the menu reruns OnCreateOptionsMenu, which reads
                        // IsGroupingVisible again.
                        ParentActivity?.InvalidateOptionsMenu();
                        break;
                }
            }
        }

    }
}
