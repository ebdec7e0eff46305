/*
 * Shows the debts screen in the root activity's content frame, driven by a debts view model.
 * OnCreateView binds the views, wires the burger and badge, the filter spinner or single title,
 * the recycler and the tabs, then subscribes to the view model's PropertyChanged and OnDataLoaded
 * events; OnDestroy unsubscribes. View model changes reach UpdateTabs, UpdateAdapter and
 * UpdateEmptyContentVisibility, which switch between the list, the empty layout and the error
 * layout. User actions flow back: a spinner pick runs that option's action, a tab pick sets
 * OpenTab, and menu items set IsGrouped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using MvvmCross.Binding.Droid.BindingContext;
using CheeseBind;
using SolnoLor.Entities.Extensions;
using Com.Bumptech.Glide;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Common.ViewModels;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using Android.Support.Design.Widget;
using SolnoLor.Business.Droid.Views.Base;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Views.InputMethods;
using System.ComponentModel;
using SolnoLor.Common.ViewModels.Base;
using Android.Support.V4.Content;
using Android.Support.V7.View.Menu;
using Java.Lang;
using SolnoLor.Business.Droid.Helpers;
using System.Windows.Input;
using Android.Graphics.Drawables;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.Business;
using Android.Support.V4.Widget;
using System.Diagnostics;

namespace SolnoLor.Business.Droid.Views.CustomServices
{
    /// <summary>
    /// Placed in the root view's content_frame and added to the back stack, with the fragment
    /// marked as cacheable.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(DebtsViewModel), AddToBackStack = true, IsCacheableFragment=true)]
	[Register("solnolor.business.droid.views.customServices.DebtsFragment")]
    public class DebtsFragment : BusyCapableMvxFragment<Common.Business.ViewModels.CustomServices.DebtsViewModel_Business>, IMainMenuItem,
        Android.Widget.AdapterView.IOnItemSelectedListener, Android.Views.View.IOnTouchListener,
        TabLayout.IOnTabSelectedListener
    {
        private const string TAG = nameof(DebtsFragment);

        [BindView(Resource.Id.recycler_debts)]
        protected RecyclerView RecyclerView;

        [BindView(Resource.Id.debts_recycler_view_divider)]
        protected LinearLayout RecyclerViewDivider;

        [BindView(Resource.Id.spinner_debts_type)]
        protected Spinner DebtsSpinnerView;

        [BindView(Resource.Id.debts_single_title)]
        protected TextView DebtsSingleTitle;

        [BindView(Resource.Id.coordinator_layout)]
		protected CoordinatorLayout CoordinatorLayout;

        [BindView(Resource.Id.tabs)]
        protected TabLayout Tabs;

        [BindView(Resource.Id.empty_debts_layout)]
        protected View EmptyDebtsLayout;

        [BindView(Resource.Id.EmptypymentDebtMessage)]
        protected TextView EmptypymentDebtMessage;

        [BindView(Resource.Id.error_layout)]
        protected LinearLayout ErrorLayout { get; set; }

        [BindView(Resource.Id.error_title)]
        protected TextView ErrorTitle { get; set; }

        [BindView(Resource.Id.error_message)]
        protected TextView ErrorMessage { get; set; }

        [BindView(Resource.Id.error_image)]
        protected ImageView ErrorImage { get; set; }

        [BindView(Resource.Id.repeat_btn)]
        protected Button RepeatButton { get; set; }

        [BindView(Resource.Id.debts_toolbar)]
        protected Android.Support.V7.Widget.Toolbar DebtsToolbar  { get; set; }

        [BindView(Resource.Id.back_arrow_container)]
        protected FrameLayout BackArrowButton { get; set; }

        [BindView(Resource.Id.burger_container)]
        protected FrameLayout BurgerContainer { get; set; }

        [BindView(Resource.Id.badge)]
        protected TextView Badge { get; set; }

        private DebtsFilterAdapter _spinnerAdapter;
        /// <summary>
        /// Holds the filter from the last CurrentFilter change notification.
        /// </summary>
        private DebtType? _lastFilter;
        /// <summary>
        /// Set by OnTouch on the spinner and cleared by OnItemSelected, so that only a selection
        /// that follows a touch runs an option's action; selections set from code do not.
        /// </summary>
        private bool _userSelect;
        private IMenuItem _menuGroupItem;
        private IMenuItem _menuWithoutGroupItem;
        private DebtsListAdapter _adapter;
        private CommonErrorDecor _lastError;
        /// <summary>
        /// The tabs last added to the TabLayout, keyed by tag; UpdateTabs compares against it to
        /// rebuild tabs only when the tab set really changes.
        /// </summary>
        private Dictionary<string, TabLayout.Tab> _tabs;
        private View _blockView;

        public DebtsFragment()
        {
            // RetainInstance keeps this instance, and its fields, across configuration changes;
            // HasOptionsMenu is needed for OnCreateOptionsMenu to be called.
            RetainInstance = true;
            HasOptionsMenu = true;
        }

        public Common.ViewModels.Common.Section Section => Common.ViewModels.Common.Section.Debts;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // When DestroyCalled fires, the view model is disposed.
            DestroyCalled += DebtsFragment_DestroyCalled;

            // Views must be bound here before any bound field is touched; the burger, badge,
            // spinner and recycler setup below all rely on it.
            View view = this.BindingInflate(Resource.Layout.Debts_Layout, null);
            _blockView = view.FindViewById<View>(Resource.Id.block_view);
            Cheeseknife.Bind(this, view);


            OnClickBurger(inflater);

            UpdateBurgerBadge();

            // On the employee-access event the blocking overlay is shown and the debts toolbar is
            // hidden.
            ViewModel.ShowBlockViewEmployeeAccess += new Action<bool>((b) =>
            {
               
                _blockView.Visibility = ViewStates.Visible;
                DebtsToolbar.Visibility = ViewStates.Gone;
            });

            if (DebtsToolbar != null)
            {
                // The spinner is looked up again inside the toolbar, replacing the instance
                // Cheeseknife bound.
                DebtsSpinnerView = DebtsToolbar.FindViewById<Spinner>(Resource.Id.spinner_debts_type);

                // Two or more filter options show the spinner; exactly one shows its text as a
                // fixed title; with none, both views keep their layout state.
                if (ViewModel != null && ViewModel.GetOptionsDebt().Count > 0)
                {
                    if (ViewModel.GetOptionsDebt().Count > 1)
                    {
                        DebtsSpinnerView.Visibility = ViewStates.Visible;
                        DebtsSingleTitle.Visibility = ViewStates.Gone;

                        // The adapter gets a callback to read the spinner's current position while
                        // rendering items.
                        _spinnerAdapter = new DebtsFilterAdapter(GetCurrentSelectedItemPosition, ViewModel.GetOptionsDebt());
                        DebtsSpinnerView.Adapter = _spinnerAdapter;
                        DebtsSpinnerView.SetOnTouchListener(this);
                        DebtsSpinnerView.OnItemSelectedListener = this;
                        // The spinner is set to the current filter, or to DebtType.Unknown when no
                        // filter is set. _userSelect is false here, so setting the selection does
                        // not run the option's action.
                        DebtsSpinnerView.SetSelection(ViewModel.GetOptionsDebt().GetIndex(ViewModel.CurrentFilter ?? DebtType.Unknown));
                    }
                    else
                    {
                        DebtsSpinnerView.Visibility = ViewStates.Gone;
                        DebtsSingleTitle.Visibility = ViewStates.Visible;
                        DebtsSingleTitle.Text = ViewModel.GetOptionsDebt().First().Value.Text;
                    }

                    // Fewer than two tabs hides the strip. Example: Count 1 gives Gone; a null
                    // TabsList makes the lifted comparison false, giving Visible.
                    Tabs.Visibility = ViewModel?.TabsList?.Count < 2 ? ViewStates.Gone : ViewStates.Visible;
                }
            }

            // Cleared so UpdateAdapter builds a new adapter for the newly inflated RecyclerView;
            // with a retained instance the old adapter would otherwise still be attached to the
            // previous view.
            _adapter = null;
            SetupRecycler(view);
            UpdateEmptyContentVisibility();

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += PropertyChanged;
                ViewModel.OnDataLoaded += OnDataLoaded;
                UpdateAdapter();
            }

            Activity.Window?.SetSoftInputMode(SoftInput.AdjustPan);

            SetupTabs();
            return view;
        }

        private void DebtsFragment_DestroyCalled(object sender, EventArgs e)
        {
            ViewModel?.Dispose();
        }

        /// <summary>
        /// Passed to DebtsFilterAdapter so it can ask which position is currently selected.
        /// </summary>
        private int GetCurrentSelectedItemPosition()
        {
            return DebtsSpinnerView.SelectedItemPosition;
        }

        private void SetupRecycler(View view)
        {
            LinearLayoutManager layoutManager = new LinearLayoutManager(view.Context);
            RecyclerView.SetLayoutManager(layoutManager);
        }

        public void OnNothingSelected(Android.Widget.AdapterView parent) {}

        public void OnTabReselected(TabLayout.Tab tab) { }

        /// <summary>
        /// Tabs are matched by their string tag. Picking the tab already open does nothing; picking
        /// "regional" with no regional debts leaves OpenTab unchanged and calls UpdateTabs instead.
        /// </summary>
        public void OnTabSelected(TabLayout.Tab tab)
        {
            if (ViewModel != null && ViewModel.OpenTab != tab.Tag.ToString())
            {
                if (tab.Tag.ToString() == "regional" && !ViewModel.HasRegionalDebts)
                {
                    // recover previous tab
                    UpdateTabs();
                }
                else
                {
                    ViewModel.OpenTab = tab.Tag.ToString();
                }
            }
        }

        public void OnTabUnselected(TabLayout.Tab tab) { }

        /// <summary>
        /// Message for the empty layout: Gibdd and Fssp filters have their own fixed texts, any
        /// other filter, or none, uses the shared resource string.
        /// </summary>
        public string NoDataText
        {
            get
            {
                switch (ViewModel.CurrentFilter)
                {
                    case DebtType.Gibdd:
                        return "У вас отсутствуют штрафы ГИБДД";
                    case DebtType.Fssp:
                        return "У вас отсутствует судебная задолженность";
                    default:
                        return StringResources.Debts_NoDebts;
                }
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.fragment_debts, menu);
            // The grouping submenu is shown only when IsGroupingVisible is true; with no view
            // model it stays hidden.
            menu.FindItem(Resource.Id.debts_options_menu_group_wrapper)?.SetVisible(ViewModel?.IsGroupingVisible ?? false);

            // The whole group title is tinted with the brand colour and scaled to 0.8. Both menu
            // item fields are captured only in this branch.
            if (menu.FindItem(Resource.Id.debts_options_menu_group) is MenuItemImpl menuGroup)
            {
                var spannableString = new SpannableString(menuGroup.Title);
                spannableString.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(Context, Resource.Color.brand))),
                    0, spannableString.Length(), SpanTypes.ExclusiveExclusive);

                spannableString.SetSpan(new RelativeSizeSpan(0.8f), 0, spannableString.Length(), SpanTypes.ExclusiveExclusive);
                menuGroup.SetTitle(spannableString);

                _menuWithoutGroupItem = menu.FindItem(Resource.Id.debts_menu_group_without);
                _menuGroupItem = menu.FindItem(Resource.Id.debts_menu_group);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The selected item is matched by id against the two items captured in
            // OnCreateOptionsMenu.
            if (item.ItemId == _menuWithoutGroupItem.ItemId)
            {
                ViewModel.IsGrouped = false;
            }
            else if (item.ItemId == _menuGroupItem.ItemId)
            {
                ViewModel.IsGrouped = true;
            }

            UpdateOptionsMenuIcons();

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The check icon goes on whichever of the two items matches IsGrouped; the other gets no
        /// icon.
        /// </summary>
        private void UpdateOptionsMenuIcons()
        {
            var checkIcon = ContextCompat.GetDrawable(Context, Resource.Drawable.ic_check_circle_brand);
            _menuGroupItem.SetIcon(ViewModel.IsGrouped ? checkIcon : null);
            _menuWithoutGroupItem.SetIcon(!ViewModel.IsGrouped ? checkIcon : null);
        }

        public override void SetupToolbar()
        {
            base.SetupToolbar();

            // The activity's own toolbar is hidden and DebtsToolbar becomes the support action
            // bar; its title is turned off because the spinner or single title fills that place.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;

            ParentActivity.SetSupportActionBar(DebtsToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            // A non-empty "Id" parameter in the initial request shows a back arrow instead of the
            // burger; otherwise the burger is shown unless the device is a tablet in landscape.
            var param = GetInitialRequest()?.ParameterValues;
            if (param != null && param.ContainsKey("Id") && !param["Id"].IsNullOrEmpty())
            {
                BackArrowButton.Visibility = ViewStates.Visible;
                BurgerContainer.Visibility = ViewStates.Gone;
                BackArrowButton.Click += (s, e) => ParentActivity.OnBackPressed();
            }
            else
            {
                Utils.SetBooleanVisibility(BurgerContainer, !AppCondition.Instance.IsTablet || !AppCondition.Instance.IsLandscape);
                BackArrowButton.Visibility = ViewStates.Gone;
            }
        }

        public void UpdateBurgerBadge()
        {
            // Example: TotalCount 0 hides the badge; 42 shows "42"; 100 or more keeps "99+".
            var badgeCount = "99+";
            Utils.SetBooleanVisibility(Badge, ViewModel.BadgeContainer.TotalCount != 0);

            if (ViewModel.BadgeContainer.TotalCount < 100)
                badgeCount = ViewModel.BadgeContainer.TotalCount.ToString();

            Badge.Text = badgeCount;
        }

        /// <summary>
        /// On tablets in landscape nothing is wired. Otherwise the burger toggles the left drawer,
        /// and a drawer toggle bound to DebtsToolbar is registered as a drawer listener and synced
        /// to the drawer's current state.
        /// </summary>
        public void OnClickBurger(LayoutInflater inflater)
        {
            var _parentActivityRootView = ParentActivity as RootView;
            if (!AppCondition.Instance.IsTablet || !AppCondition.Instance.IsLandscape)
            {
                if (ParentActivity is RootView)
                {
                    BurgerContainer.Click += (sender, e) =>
                    {
                        if (!_parentActivityRootView.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                        {
                            _parentActivityRootView.DrawerLayout.OpenDrawer((int)GravityFlags.Left);
                        }
                        else
                        {
                            _parentActivityRootView.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
                        }
                    };
                    var toggle = new CustomActionBarDrawerToggle(ParentActivity,
                        _parentActivityRootView.DrawerLayout, DebtsToolbar, Resource.Drawable.ic_burger, Resource.String.menu_close)
                    {
                        DrawerIndicatorEnabled = false
                    };
                    _parentActivityRootView.DrawerLayout?.AddDrawerListener(toggle);
                    toggle.SyncState();
                }
            }
        }

        /// <summary>
        /// After the base handling, the error layout is hidden too; Java exceptions are only
        /// logged.
        /// </summary>
        public override void OnHideBlockingPopup(object sender, EventArgs eventArgs)
        {
            base.OnHideBlockingPopup(sender, eventArgs);

            try
            {
                if (ErrorLayout.Visibility == ViewStates.Visible)
                {
                    ErrorLayout.Visibility = ViewStates.Gone;
                }
            }
            catch (Java.Lang.Exception ex)
            {
                Log.Debug(TAG, ex.Message + "/r/n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Stores the error, then hides the list, divider and empty layout in favour of the error
        /// layout. The title is hidden when it has no value.
        /// </summary>
        public override void ShowBlockingView(object sender, CommonErrorDecor e)
        {
            try
            {
                _lastError = e;

                ErrorLayout.Visibility = ViewStates.Visible;
                RecyclerView.Visibility = ViewStates.Gone;
                RecyclerViewDivider.Visibility = ViewStates.Gone;
                EmptyDebtsLayout.Visibility = ViewStates.Gone;
                ErrorTitle.Text = e.Title;
                ErrorTitle.Visibility = e.Title.HasValue() ? ViewStates.Visible : ViewStates.Gone;
                ErrorMessage.Text = e.Message;
                // Error code "1001" picks the red icon and is also the only code that can show the
                // repeat button, and only when OnRepeat is set.
                Glide.With(this)
                    .Load(e.ErrorCode == "1001" ? Resource.Drawable.ic_circle_close_cross_red : Resource.Drawable.ic_circle_close_cross)
                    .Into(ErrorImage);

                RepeatButton.Visibility = e.ErrorCode == "1001" && e.OnRepeat != null ? ViewStates.Visible : ViewStates.Gone;
                // The repeat listener receives HideBlockingView, which brings back the list once
                // the repeat is triggered.
                RepeatButton.SetOnClickListener(new ErrorRepeatListener(e, HideBlockingView));
            }
            catch (Java.Lang.Exception ex)
            {
                Android.Util.Log.Debug("ErrorMessageView", ex.Message);
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            // Rebuilding the options menu rechecks IsGroupingVisible when the screen comes back.
            ParentActivity?.InvalidateOptionsMenu();
            Tabs.Visibility = ViewModel?.TabsList?.Count < 2 ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Shows the list and divider whatever the data, leaving the empty-state check to
        /// UpdateEmptyContentVisibility.
        /// </summary>
        public override void HideBlockingView()
        {
            try
            {
                if (ErrorLayout.Visibility == ViewStates.Visible)
                {
                    ErrorLayout.Visibility = ViewStates.Gone;
                }
                RecyclerView.Visibility = ViewStates.Visible;
                RecyclerViewDivider.Visibility = ViewStates.Visible;
                EmptyDebtsLayout.Visibility = ViewStates.Gone;
            }
            catch (Java.Lang.Exception ex)
            {
                Log.Debug(TAG, ex.Message + "/r/n" + ex.StackTrace);
            }
        }

        public override void OnViewModelSet()
        {
            Log.Debug(TAG, nameof(OnViewModelSet));
            base.OnViewModelSet();
        }

        /// <summary>
        /// Marks the next spinner selection as the user's; returning false lets the spinner still
        /// handle the touch and open.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            _userSelect = true;
            return false;
        }

        /// <summary>
        /// The flag is reset before running the action, so a later selection from code is ignored.
        /// Any exception from the lookup or the action is swallowed.
        /// </summary>
        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            if (_userSelect)
            {
                _userSelect = false;
                try
                {
                    _spinnerAdapter.Objects.ElementAt(position).Value.Action();
                }
                catch (System.Exception) { }
            }
        }

        private void SetupTabs()
        {
            UpdateTabs();

            // Listener added after the first UpdateTabs; the next line removes dividers from the
            // tab strip, the TabLayout's first child.
            Tabs.AddOnTabSelectedListener(this);
            ((LinearLayout)Tabs.GetChildAt(0)).ShowDividers = ShowDividers.None;
        }

        private void UpdateTabs()
        {
            // Removing the listener while tabs are rebuilt keeps AddTab and Select from feeding
            // back through OnTabSelected into OpenTab.
            if (ViewModel.OpenTab.HasValue())
                Tabs.RemoveOnTabSelectedListener(this);
            
            if (ViewModel?.TabsList != null)
            {
                // When TabsList has a repeated key, the first entry wins.
                var updatedTabs = new Dictionary<string, TabLayout.Tab>();
                foreach (var tabItem in ViewModel.TabsList)
                {
                    var tab = Tabs.NewTab().SetTag(tabItem.Key).SetText(tabItem.Value);

                    if (!updatedTabs.ContainsKey(tabItem.Key))
                        updatedTabs[tabItem.Key] = tab;
                }
                
                // Rebuild when the counts differ, the key sets differ, or the TabLayout's real tab
                // count has drifted. On the first call _tabs is null, the count comparison is true
                // and tabs are built. Example: keys {a,b} against stored {a,b} with two tabs
                // present skips the rebuild, keeping the current selection.
                if (updatedTabs.Count != _tabs?.Count || !updatedTabs.Keys.ToHashSet().SetEquals(_tabs.Keys) || Tabs.TabCount != _tabs?.Count)
                {
                    Tabs.RemoveAllTabs();
                    _tabs = new Dictionary<string, TabLayout.Tab>(updatedTabs);
                    foreach (var tab in _tabs)
                        Tabs.AddTab(tab.Value);

                    // When all debts are regional, the regional tab is forced and OpenTab set. If
                    // that raises a change, the nested UpdateTabs finds the same keys and does not
                    // rebuild again.
                    if (ViewModel.AllRegionalDebts && _tabs.ContainsKey("regional"))
                    {
                        _tabs["regional"].Select();
                        ViewModel.OpenTab = "regional";
                    }
                    else if (ViewModel.OpenTab.HasValue() && _tabs.ContainsKey(ViewModel.OpenTab) && !_tabs[ViewModel.OpenTab].IsSelected)
                        _tabs[ViewModel.OpenTab].Select();
                }
            }

            // Same rule as elsewhere: fewer than two tabs hides the strip; the listener is
            // attached again at the end.
            Tabs.Visibility = ViewModel.TabsList.Count < 2 ? ViewStates.Gone : ViewStates.Visible;
            Tabs.AddOnTabSelectedListener(this);
        }

        /// <summary>
        /// Tab list or open tab changes redo tabs, list and empty state; a filter change moves the
        /// spinner and refreshes the list; data or grouping changes refresh the list; grouping
        /// visibility rebuilds the menu.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                switch (e.PropertyName)
                {
                    case nameof(ViewModel.TabsList):
                    case nameof(ViewModel.OpenTab):
                        UpdateTabs();
                        UpdateAdapter();
                        UpdateEmptyContentVisibility();
                        break;
                    case nameof(ViewModel.CurrentFilter):
                        try
                        {
                            _lastFilter = ViewModel.CurrentFilter;
                            // The spinner follows the new filter, DebtType.Unknown when none;
                            // _userSelect is normally false here, so the option's action is not
                            // run again.
                            DebtsSpinnerView.SetSelection(ViewModel.GetOptionsDebt().GetIndex(ViewModel.CurrentFilter ?? DebtType.Unknown));
                            Tabs.Visibility = ViewModel?.TabsList?.Count < 2 ? ViewStates.Gone : ViewStates.Visible;
                        }
                        catch (Java.Lang.Exception ex)
                        {
                            System.Console.WriteLine(ex);
                        }

                        UpdateAdapter();
                        break;
                    case nameof(ViewModel.Debts):
                    case nameof(ViewModel.IsGrouped):
                        UpdateAdapter();
                        break;
                    case nameof(ViewModel.IsGroupingVisible):
                        ParentActivity?.InvalidateOptionsMenu();
                        break;
                }

            }
        }

        /// <summary>
        /// Unsubscribing stops the view model from calling back into this fragment after it is
        /// destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= PropertyChanged;
                ViewModel.OnDataLoaded -= OnDataLoaded;
            }
            base.OnDestroy();
        }

        private void OnDataLoaded(object sender, EventArgs e)
        {
            UpdateAdapter();
        }

        /// <summary>
        /// The adapter and its header decoration are created together once per inflated view, so
        /// decorations are not stacked on later calls.
        /// </summary>
        private void UpdateAdapter()
        {
            if (_adapter == null)
            {
                _adapter = new DebtsListAdapter(Context, ViewModel as Common.Business.ViewModels.CustomServices.DebtsViewModel_Business, RecyclerView);
                RecyclerView.AddItemDecoration(new HeaderItemDecoration(RecyclerView, _adapter));
                RecyclerView.SetAdapter(_adapter);
            }

            // Grouped fines are used only for the Gibdd filter with grouping on; every other case
            // shows the flat Debts list.
            if (ViewModel.CurrentFilter == DebtType.Gibdd && ViewModel.IsGrouped)
            {
                _adapter.SetItems(ViewModel.FinesGroups);
            }
            else
            {
                _adapter.SetItems(ViewModel.Debts);
            }

            UpdateEmptyContentVisibility();
        }

        private void UpdateEmptyContentVisibility()
        {
            if (ViewModel == null) return;

            // For Gibdd the check looks at FinesGroups even when not grouped. Example: two groups
            // that are both empty count as empty.
            bool debtsEmpty = ViewModel.CurrentFilter == DebtType.Gibdd
                                ? (ViewModel?.FinesGroups == null ||
                                   !ViewModel.FinesGroups.Any(g => g.Any()))
                                : (ViewModel.Debts == null || !ViewModel.Debts.Any());

            // The empty layout appears only once data is loaded, so an empty list during loading
            // still shows the recycler.
            if (ViewModel.IsDataLoaded && debtsEmpty)
            {
                RecyclerView.Visibility = ViewStates.Gone;
                RecyclerViewDivider.Visibility = ViewStates.Gone;
                EmptyDebtsLayout.Visibility = ViewStates.Visible;
                EmptypymentDebtMessage.Text = NoDataText;
            }
            else
            {
                RecyclerView.Visibility = ViewStates.Visible;
                RecyclerViewDivider.Visibility = ViewStates.Visible;
                EmptyDebtsLayout.Visibility = ViewStates.Gone;
            }
        }
    }
}
