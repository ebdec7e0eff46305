/*
 * Hosts a Services screen with its own toolbar, a burger button for the navigation drawer, a feed
 * badge and a tab bar over a ViewPager. The services page is always present, and a situations page
 * is added when ViewModel.Tabs is non-empty. OnCreateView binds the views with Cheeseknife, then
 * Setup builds the burger, badge, tabs and pager. The pager pages get fresh child view models
 * whose services are resolved from the Mvx container. Tab taps move the pager, and pager swipes
 * update SelectedTab and the tab strip. Both listeners are attached in OnStart and removed in
 * OnStop.
 */
using System;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.Services;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Utilities.Interfaces;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace SolnoLor.Business.Droid.Views.Catalog
{
    /// <summary>
    /// Declares that this fragment is shown in content_frame under a RootViewModel host, added to
    /// the back stack and cacheable, with ServicesTabListViewModel as its view model.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame,
        AddToBackStack = true,
        IsCacheableFragment = true,
        ViewModelType = typeof(ServicesTabListViewModel))]
    [Register("solnolor.business.droid.views.catalog.ServicesTabListView")]
    public class ServicesTabListView :
        BusyCapableMvxFragment<ServicesTabListViewModel>,
        TabLayout.IOnTabSelectedListener,
        ViewPager.IOnPageChangeListener,
        IMainMenuItem
    {
        #region fields
        private ServicesTabAdapter _tabAdapter;
        /// <summary>
        /// Built in SetupPager on each view creation; OnPageSelected also uses it to close an
        /// active search.
        /// </summary>
        private LifeSituationsCatalogViewModel _situationsCatalogViewModel;
        private OnlineServicesCatalogViewModel_Business _servicesCatalogViewModel;
        #endregion

        #region properties
        [BindView(Resource.Id.IndexTabLayout)]
        protected TabLayout Tabs;

        [BindView(Resource.Id.TabServices_ItemContainer)]
        protected FrameLayout BurgerContainer { get; set; }

        [BindView(Resource.Id.tabServices_toolbar)]
        protected Toolbar FragmentToolbar { get; set; }

        [BindView(Resource.Id.ToolbarTitle)]
        protected TextView ToolbarTitle { get; set; }

        [BindView(Resource.Id.NotificationsBadge)]
        protected TextView Badge { get; set; }

        [BindView(Resource.Id.TabsViewPager)]
        protected ViewPager ViewPager;
        #endregion



        #region override

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The fragment instance survives configuration changes, but its view and Setup still
            // run again each time.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = this.BindingInflate(Resource.Layout.ServicesTabListView, null);
            // Must run before Setup, which reads the BindView members.
            Cheeseknife.Bind(this, view);
            Setup();
            // Rebuilds the tabs whenever the view model reports a change to Tabs.
            ViewModel.PropertyChanged += UpdateTabsViewModel;
            return view;
        }


        private void Setup()
        {
            OnClickBurger();
            UpdateBurgerBadge();
            UpdateTabs();
            SetupPager();
        }

        private void UpdateBurgerBadge()
        {
            // Examples: a FeedCount of 5 shows "5", 150 shows "99+", and 0 hides the badge.
            string badgeText = "99+";


            Utils.SetBooleanVisibility(Badge, ViewModel.BadgeContainer.FeedCount != 0);
            if (ViewModel.BadgeContainer.FeedCount < 100 && ViewModel.BadgeContainer.FeedCount != null)
                badgeText = ViewModel.BadgeContainer.FeedCount.ToString();
            Badge.Text = badgeText;
        }

        private void OnClickBurger()
        {
            var parent = ParentActivity as RootView;

            // The && binds tighter than ||, so this returns for tablet landscape or any
            // non-RootView host; past this check, parent is not null.
            if (AppCondition.Instance.IsTablet && AppCondition.Instance.IsLandscape || !(ParentActivity is RootView))
            {
                //не показываем бургер на альбоме планшета
                return;
            }

            // Toggles the left drawer: it opens when closed and closes when open.
            BurgerContainer.Click += (sender, e) =>
            {
                if (!parent.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                    parent.DrawerLayout.OpenDrawer((int)GravityFlags.Left);
                else
                    parent.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
            };

            // The toggle is registered as a drawer listener with its indicator disabled, and is
            // then synced to the drawer's state.
            var toggle = new CustomActionBarDrawerToggle(this.ParentActivity, parent.DrawerLayout, FragmentToolbar, Resource.String.open_drawer, Resource.String.close_drawer)
            {
                DrawerIndicatorEnabled = false
            };

            parent.DrawerLayout?.AddDrawerListener(toggle);

            toggle.SyncState();

            // Posted, so it runs after the current UI pass and leaves the screen with the drawer
            // closed.
            parent.DrawerLayout.Post(() =>
            {
                if (parent.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                {
                    parent.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
                }
            });
        }

        private void UpdateTabs()
        {
            // Cleared first, so rebuilding on a Tabs change never duplicates tabs; each tag holds
            // TabType for OnTabSelected to look up.
            Tabs.RemoveAllTabs();
            foreach (var tabEntry in ViewModel.Tabs)
            {
                var tab = Tabs.NewTab().SetTag(tabEntry.TabType);
                var tabTitle = tabEntry.Name;
                tab.SetText(tabTitle);
                Tabs.AddTab(tab);

                // Selection here does not move the pager during Setup, because the tab listener is
                // added only in OnStart.
                if (tabEntry.TabType == ViewModel.SelectedTab)
                {
                    tab.Select();
                }
            }
        }

        private void SetupPager()
        {
            // Resolved from the Mvx IoC container; new child view models are made on every call,
            // so rebuilt pages do not share the previous instances.
            IServiceContentProvider serviceContentProvider = Mvx.Resolve<IServiceContentProvider>();
            ICatalogContentProvider catalogContentProvider = Mvx.Resolve<ICatalogContentProvider>();
            IOrganizationsContentProvider organizationsContentProvider = Mvx.Resolve<IOrganizationsContentProvider>();
            ICommonObjectsService commonObjectsService = Mvx.Resolve<ICommonObjectsService>();
            IMetrica metrica = Mvx.Resolve<IMetrica>();
            _servicesCatalogViewModel = new OnlineServicesCatalogViewModel_Business(serviceContentProvider, metrica, commonObjectsService, organizationsContentProvider);
            _situationsCatalogViewModel = new LifeSituationsCatalogViewModel(catalogContentProvider, organizationsContentProvider, commonObjectsService, metrica);

            var tabs = new System.Collections.Generic.List<MvxCachingFragmentStatePagerAdapter.FragmentInfo>();
            // Services is always page 0 and situations page 1, matching the position test in
            // OnPageSelected; with no Tabs, the tab bar is hidden and only one page exists.
            var hasSituationsTab = ViewModel.Tabs.Count > 0;
            Utils.SetBooleanVisibility(Tabs, hasSituationsTab);
            var tabServices = new MvxCachingFragmentStatePagerAdapter.FragmentInfo("TAB_SERVICES", typeof(OnlineServicesCatalogFragment), _servicesCatalogViewModel);
            tabs.Add(tabServices);
            if (hasSituationsTab)
            {
                var tabSituations = new MvxCachingFragmentStatePagerAdapter.FragmentInfo(
                    "TAB_SITUATIONS",
                    typeof(LifeSituationsCatalogFragment),
                    _situationsCatalogViewModel);

                tabs.Add(tabSituations);
            }

            // Uses ChildFragmentManager because the pages are fragments nested inside this one.
            _tabAdapter = new ServicesTabAdapter(Context, ChildFragmentManager, tabs);

            ViewPager.Adapter = _tabAdapter;
        }

        public override void SetupToolbar()
        {
            // Hides the activity toolbar and makes the fragment's toolbar the support action bar,
            // with the title shown in ToolbarTitle instead.
            ParentActivity.Toolbar.Visibility = global::Android.Views.ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;
            ((AppCompatActivity)ParentActivity).SetSupportActionBar(FragmentToolbar);
            ((AppCompatActivity)ParentActivity).SupportActionBar.SetDisplayShowTitleEnabled(false);

            // Uses the same tablet-landscape rule as OnClickBurger, so the burger is hidden
            // exactly when no click handler was attached.
            Utils.SetBooleanVisibility(BurgerContainer, !AppCondition.Instance.IsTablet || !AppCondition.Instance.IsLandscape);

            ToolbarTitle.Text = GetPageTitle();
        }

        public global::SolnoLor.Common.ViewModels.Common.Section Section
        {
            get
            {
                return global::SolnoLor.Common.ViewModels.Common.Section.Services;
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            // FindIndex returns -1 when no tab matches SelectedTab.
            int index = ViewModel.Tabs.FindIndex(x => x.TabType == ViewModel.SelectedTab);
            ViewPager.SetCurrentItem(index, true);

            // Added after the pager is positioned, so that initial move does not call
            // OnPageSelected here.
            Tabs.AddOnTabSelectedListener(this);
            ViewPager.AddOnPageChangeListener(this);
        }

        public override void OnStop()
        {
            base.OnStop();
            Tabs.RemoveOnTabSelectedListener(this);
            ViewPager.RemoveOnPageChangeListener(this);
            // Closes any keyboard the situations search opened when the screen stops.
            HideKeyboard();
        }


        #endregion

        #region TabsHandler
        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // The tag is the TabType set in UpdateTabs; its index in ViewModel.Tabs becomes the
            // pager position.
            var tag = tab.Tag.ToString();
            int currentIndex = ViewModel.Tabs.FindIndex(x => x.TabType.Equals(tag));
            ViewPager.SetCurrentItem(currentIndex, true);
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
            // Position 1 is the situations page. Any other page means services, and leaving
            // situations also closes its active search.
            if (position == 1)
            {
                ViewModel.SelectedTab = "TAB_SITUATIONS";
            }
            else
            {
                ViewModel.SelectedTab = "TAB_SERVICES";
                if (_situationsCatalogViewModel.IsSearchActive)
                {
                    _situationsCatalogViewModel.CloseSearchCommand.Execute(null);
                }

            }
            // Keeps the tab strip in step with swipes; the resulting OnTabSelected targets the
            // page already shown.
            tab.Select();
        }
        #endregion

        #region handlingViewModel

        /// <summary>
        /// Only a change to Tabs is handled; every other property is ignored.
        /// </summary>
        private void UpdateTabsViewModel(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Tabs":
                    UpdateTabs();
                    break;
            }
        }

        #endregion
    }
}
