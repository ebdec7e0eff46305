/*
 * Hosts a tabbed list screen with its own toolbar: a TabLayout and a ViewPager whose pages are
 * KndListItemsFragment instances, one per entry in the view model's Tabs, plus a search box and a
 * filter icon in the options menu. Tab and page selection are kept in step through the listener
 * callbacks, with the view model's SelectedTab as the shared position. Search text flows from the
 * SearchView through _searchQuery into the pager adapter's SearchQuery. View-model notifications
 * retitle tabs, push a query into the search box and restyle the filter icon. Tab and page
 * listeners are attached in OnStart and removed in OnStop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang.Reflect;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Entities.KND;
using SearchView = Android.Support.V7.Widget.SearchView;
using static Android.App.ActionBar;
using Color = Android.Graphics.Color;

namespace SolnoLor.Business.Droid.Views.Knd
{
    [MvxFragment(typeof(RootViewModel),Resource.Id.content_frame, false, ViewModelType = typeof(KndTabListViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.knd.KndTabListView")]
    public class KndListView :
        BusyCapableMvxFragment<KndTabListViewModel>,
        IMainMenuItem, View.IOnTouchListener, TabLayout.IOnTabSelectedListener,
        ViewPager.IOnPageChangeListener, MenuItemCompat.IOnActionExpandListener
    {
        private String TAG = "KndListView";

        private SearchView _searchView;
        private IMenuItem _filter;
        private IMenuItem _searchMenuItem;
        /// <summary>
        /// Holds the query last applied to the pager adapter or submitted; OnChangeQuery falls back
        /// to it when the box is cleared.
        /// </summary>
        private string _searchQuery;

        public Section Section { get { return Section.kndListView; } }

        [BindView(Resource.Id.burger_container)]
        protected FrameLayout BurgerContainer { get; set; }

        [BindView(Resource.Id.knd_toolbar)]
        protected Android.Support.V7.Widget.Toolbar KndToolbar { get; set; }

        [BindView(Resource.Id.toolbar_title)]
        protected TextView ToolbarTitle { get; set; }

        [BindView(Resource.Id.back_arrow)]
        protected FrameLayout BackArrowButton { get; set; }

        [BindView(Resource.Id.menu_badge)]
        protected TextView Badge { get; set; }

        [BindView(Resource.Id.knd_tabs)]
        protected TabLayout Tabs;

        [BindView(Resource.Id.knd_view_pager)]
        protected ViewPager ViewPager;

        private KndTabAdapter _tabAdapter;

        /// <summary>
        /// One entry per tab, in Tabs order, so a page index equals the tab index used by
        /// OnTabSelected and OnPageSelected.
        /// </summary>
        private readonly List<MvxCachingFragmentStatePagerAdapter.FragmentInfo> _fragmentsInfo = new List<MvxCachingFragmentStatePagerAdapter.FragmentInfo>();

        public KndListView()
        {
            // No instance is kept across configuration changes. HasOptionsMenu is needed for
            // OnCreateOptionsMenu to run, which builds the search and filter items.
            RetainInstance = false;
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.view_knd_list, null);
            Cheeseknife.Bind(this, view);

            // Burger wiring and Setup use the bound views, so both run only after
            // Cheeseknife.Bind.
            OnClickBurger();
            Setup();

            ViewModel.PropertyChanged += OnPropertyChanged;
            return view;
        }

        public override void OnDestroyView()
        {
            if (IsRemoving)
            {
                
                ViewModel.OnLeaveScreen();
            }
            else
            {
                ViewModel.OnAndroidScreenRotate();
            }
            // Pairs with the subscription in OnCreateView, so a rebuilt view does not receive
            // duplicate notifications.
            ViewModel.PropertyChanged -= OnPropertyChanged;
            base.OnDestroyView();
        }

        public override void SetupToolbar()
        {
            // The activity's shared toolbar is hidden and this fragment's KndToolbar becomes the
            // action bar, so the options menu is inflated into it.
            ParentActivity.Toolbar.Visibility = ViewStates.Invisible;
            ParentActivity.IsShowCustomToolbar = true;

            ParentActivity.SetSupportActionBar(KndToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            var requestArgs = GetInitialRequest()?.ParameterValues;
            // When the initial request carries a non-empty Id, a back arrow replaces the burger
            // and goes back through the activity. Otherwise the burger shows, except on a
            // landscape tablet.
            if (requestArgs != null && requestArgs.ContainsKey("Id") && !requestArgs["Id"].IsNullOrEmpty())
            {
                BackArrowButton.Visibility = ViewStates.Visible;
                BurgerContainer.Visibility = ViewStates.Gone;
                BackArrowButton.Click += (object s, EventArgs e) =>
                {
                    ParentActivity.OnBackPressed();
                };
            }
            else
            {
                Utils.SetBooleanVisibility(BurgerContainer, !AppCondition.Instance.IsTablet || !AppCondition.Instance.IsLandscape);
                BackArrowButton.Visibility = ViewStates.Gone;
            }
            ToolbarTitle.Text = GetPageTitle();
        }

        public void UpdateBurgerBadge()
        {
            // Zero hides the badge. Counts below 100 show as digits and larger ones are capped;
            // for example, 42 shows "42" and 150 shows "99+".
            var count = "99+";
            Utils.SetBooleanVisibility(Badge, ViewModel.BadgeContainer.TotalCount != 0);
            if (ViewModel.BadgeContainer.TotalCount < 100)
            {
                count = ViewModel.BadgeContainer.TotalCount.ToString();
            }
            Badge.Text = count;
        }

        private void OnClickBurger()
        {
            var activity = ParentActivity as RootView;

            // On a landscape tablet, or when the host is not RootView, nothing is wired; the cast
            // result above is only used past this check.
            if((AppCondition.Instance.IsTablet && AppCondition.Instance.IsLandscape) || !(ParentActivity is RootView))
                return;

            BurgerContainer.Click += (object sender, EventArgs e) =>
            {
                if (!activity.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                {
                    activity.DrawerLayout.OpenDrawer((int)GravityFlags.Left);
                    return;
                }
                activity.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
            };

            // The toggle only keeps drawer state in sync; its own indicator is disabled because
            // the custom burger container acts as the button.
            var toggle = new CustomActionBarDrawerToggle(ParentActivity, activity.DrawerLayout, KndToolbar, Resource.String.drawer_open,
                Resource.String.navigation_drawer_close) { DrawerIndicatorEnabled = false };

            activity.DrawerLayout?.AddDrawerListener(toggle);
            toggle.SyncState();

        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.knd_dash_bar_menu, menu);

            _searchMenuItem = menu.FindItem(Resource.Id.action_search);
            _searchView = (SearchView)_searchMenuItem.ActionView;
            _searchView.QueryHint = Resources.GetString(Resource.String.kndTab_search);
            _searchView.QueryTextSubmit += OnQuerySubmit;
            _searchView.SetIconifiedByDefault(true);
            _searchView.Iconified = true;
            // An unlimited maximum width lets the expanded search field span the whole toolbar.
            _searchView.MaxWidth = Int32.MaxValue;
            _searchView.QueryTextChange += OnChangeQuery;

            try
            {
                // Reads SearchView's private hint-icon field by reflection and shrinks its bounds
                // to zero, so no icon is drawn inside the query hint. Any exception is swallowed
                // so the menu is still built.
                var searchHintIconField = _searchView.Class.GetDeclaredField("mSearchHintIcon");                
                searchHintIconField.Accessible = true;
                ((Drawable)searchHintIconField.Get(_searchView)).SetBounds(0, 0, 0, 0);
            }
            catch (Exception)
            {
            }
            // Routes expand and collapse to this class, where a collapse with an active query is
            // handled specially.
            MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);

            _filter = menu.FindItem(Resource.Id.action_filter);

            // _filter exists only from here on, so the icon state is applied now; earlier
            // FilterIconState notifications returned early in UpdateFilterState.
            UpdateFilterState();
            ViewModel.AfterSearchViewCreated();
        }

        private void OnChangeQuery(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // The view model always gets a query: clearing the box hands it the last applied
            // _searchQuery instead of an empty string.
            if (string.IsNullOrEmpty(e.NewText))
            {
                ViewModel.SearchQuery = _searchQuery;
            }
            else
            {
                ViewModel.SearchQuery = e.NewText;
            }

            // Only queries of two or more characters reach the adapter; shorter text clears it
            // once and then stops. Trace: "ab" sets the adapter to "ab"; deleting to "a" sets it
            // to empty; deleting to "" finds _searchQuery already empty and returns.
            if (string.IsNullOrEmpty(e.NewText) || e.NewText.Length < 2)
            {
                if (string.IsNullOrEmpty(_searchQuery))
                {
                    return;
                }
                _searchQuery = string.Empty;
            }
            else
            {
                _searchQuery = e.NewText;
            }
            _tabAdapter.SearchQuery = _searchQuery;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {            
            if (item.ItemId == Resource.Id.action_filter)
            {
                // The filter command receives the text currently in the search box.
                ViewModel.ShowFilterCommand.Execute(_searchView.Query);
                return true;
            }
            
            return base.OnOptionsItemSelected(item);
        }

        private void SetupSearchViewUnderline()
        {
            var bar = _searchView.FindViewById(Resource.Id.search_plate);
            bar.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, Resource.Color.white)));
            bar.FindViewById<ImageView>(Resource.Id.search_mag_icon).Drawable.SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
        }

        private void OnQuerySubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            // Marking the event handled stops the SearchView's default submit handling. The query
            // is stored even when the view model or adapter is not ready yet.
            e.Handled = true;
            _searchQuery = e.Query;

            if (ViewModel == null || _tabAdapter == null)
            {
                return;
            }

            _tabAdapter.SearchQuery = _searchQuery;
            HideKeyboard();
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Returning true reports every touch as consumed.
            return true;
        }

        public override void OnStop()
        {
            base.OnStop();
            // Detaches the query handler and the tab and page listeners; OnStart attaches the tab
            // and page listeners again.
            _searchView.QueryTextChange -= OnChangeQuery;
            Tabs.RemoveOnTabSelectedListener(this);
            ViewPager.RemoveOnPageChangeListener(this);
            HideKeyboard();
        }

        private void Setup()
        {
            UpdateBurgerBadge();
            SetupTabs();
            SetupPager();
        }

        private void SetupTabs()
        {
            UpdateTabs();
        }

        public override void OnStart()
        {
            base.OnStart();
            // The pager is moved to the selected tab before the listeners are attached, so this
            // initial jump does not run OnPageSelected.
            var currentTab = ViewModel.Tabs.FindIndex(x => x.KndType == ViewModel.SelectedTab);
            ViewPager.SetCurrentItem(currentTab, true);
            Tabs.AddOnTabSelectedListener(this);
            ViewPager.AddOnPageChangeListener(this);
        }

        private void UpdateTabs()
        {
            // The first call creates tabs tagged with their KndType text. Later calls reuse tabs
            // by index and only change titles, so Tabs must keep its count and order.
            var isEmpty = Tabs.TabCount == 0;

            for (int i = 0; i < ViewModel.Tabs.Count; i++)
            {
                var item = ViewModel.Tabs[i];
                var title = item.Name;
                if (item.CountRecords > 0)
                {
                    // For example, a tab with 5 records reads "Name (5)"; a count of zero or less
                    // shows the bare name.
                    title += $" ({item.CountRecords})";
                }

                var tab = isEmpty ? Tabs.NewTab().SetTag(item.KndType.ToString()) : Tabs.GetTabAt(i);
                tab.SetText(title);
                if (isEmpty)
                {
                    Tabs.AddTab(tab);
                }
                if (item.KndType == ViewModel.SelectedTab)
                {
                    tab.Select();
                }
            }
        }

        private void SetupPager()
        {
            // Cleared first so a repeated setup does not double the pages.
            _fragmentsInfo.Clear();
            foreach (var item in ViewModel.Tabs)
            {
                var viewModel = ViewModel.ViewModelForList(item.KndType);
                // Each page hosts a KndListItemsFragment bound to that tab's own list view model.
                // The type name serves as the title, and "tag_" plus the type name as the fragment
                // tag.
                var info = new MvxCachingFragmentStatePagerAdapter.FragmentInfo(viewModel.Type.ToString(), "tag_" + viewModel.Type.ToString(), typeof(Fragment.KndListItemsFragment), viewModel);
                _fragmentsInfo.Add(info);
            }

            _tabAdapter = new KndTabAdapter(this.Activity, this.ChildFragmentManager, _fragmentsInfo);
            ViewPager.Adapter = _tabAdapter;
        }

        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            string tag = tab.Tag.ToString();
            // Tags hold the KndType text, so the page is found in Tabs by type rather than by the
            // tab's position in the strip.
            int pos = ViewModel.Tabs.FindIndex(x => x.KndType.ToString().Equals(tag));
            ViewPager.SetCurrentItem(pos, true);
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageSelected(int position)
        {
            var tab = Tabs.GetTabAt(position);
            // A fixed mapping from page index to type: 0, 1 and 2 become APP2, APP3 and Precept.
            // Any other position leaves SelectedTab unchanged but still selects its tab.
            switch (position)
            {
                case 0:
                    ViewModel.SelectedTab = KndType.APP2;
                    break;
                case 1:
                    ViewModel.SelectedTab = KndType.APP3;
                    break;
                case 2:
                    ViewModel.SelectedTab = KndType.Precept;
                    break;
            }
            tab.Select();
        }

        public bool OnMenuItemActionCollapse(IMenuItem item)
        {            
            // With an active query, the first collapse is refused: the text is put back in the
            // box, _searchQuery is cleared, and returning false keeps the view open. A second
            // collapse then finds it empty, clears the adapter query, refreshes and collapses.
            if (!string.IsNullOrWhiteSpace(_searchQuery))
            {
                _searchView.SetQuery(_searchQuery, false);
                _searchQuery = string.Empty;
                HideKeyboardWithDelay();
                return false;
            }

            _searchQuery = string.Empty;

            _tabAdapter.SearchQuery = _searchQuery;
            ViewModel.RefreshCommand.Execute();            
            return true;
        }

        private async void HideKeyboardWithDelay()
        {
            // A short wait lets the collapse handling finish before the keyboard is hidden; the
            // method is async void because nothing awaits it.
            await System.Threading.Tasks.Task.Delay(200);
            HideKeyboard();
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            return true;
        }

        public void OnPropertyChanged(object o, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(KndTabListViewModel.Tabs):
                    UpdateTabs();
                    break;
                case nameof(ViewModel.SearchQuery):
                    // An empty query from the view model is ignored, so it never changes the box.
                    // A non-empty one expands search and shows the text.
                    if (string.IsNullOrEmpty(ViewModel.SearchQuery))
                        break;

                    _searchMenuItem.ExpandActionView();
                    _searchView.Iconified = false;

                    // OnChangeQuery writes each keystroke into the view model, which comes back
                    // here. Skipping SetQuery when the text already matches avoids rewriting the
                    // box and hiding the keyboard while the user types.
                    if (_searchView.Query != ViewModel.SearchQuery)
                    {
                        _searchView.SetQuery(ViewModel.SearchQuery, false);
                        HideKeyboard();
                    }
                    break;
                case nameof(KndTabListViewModel.FilterIconState):
                    UpdateFilterState();
                    break;
            }
        }

        private void UpdateFilterState()
        {
            // The menu item may not exist yet; OnCreateOptionsMenu applies the state once it does.
            if (_filter == null)
            {
                return;
            }
            switch (ViewModel.FilterIconState)
            {
                case FilterIconState.Blocked:
                    var drawable = ContextCompat.GetDrawable(Context, Resource.Drawable.ic_filterlist);
                    // Mutate gives this drawable its own state, so the tint does not spread to
                    // other uses of ic_filterlist.
                    drawable.Mutate()
                        .SetColorFilter(new Color(ContextCompat.GetColor(Context, Resource.Color.toolbar_text_color)), PorterDuff.Mode.SrcAtop);
                    _filter.SetIcon(drawable);
                    _filter.SetEnabled(false);
                    break;
                case FilterIconState.Normal:
                default:
                    _filter.SetIcon(ContextCompat.GetDrawable(Context, Resource.Drawable.ic_filterlist));
                    _filter.SetEnabled(true);
                    break;
                case FilterIconState.Active:
                    _filter.SetIcon(ContextCompat.GetDrawable(Context, Resource.Drawable.ic_filterlist_circled_positive));
                    _filter.SetEnabled(true);
                    break;
            }
        }

        private void OnBackArrowClicked(object s, EventArgs e)
        {
            this.ParentActivity.OnBackPressed(); 
        }
    }
}
