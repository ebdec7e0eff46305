/*
 * Start-work tutorial screen: a tab strip over a ViewPager of StartWorkTutorialItemsView pages,
 * plus a "registration complete" popup that takes the place of the toolbar while shown. When the
 * view model raises "Tabs", the tab titles are set, the pager adapter is built (rebuilt only when
 * the tutorial type changes), and the current page is chosen. Tab taps and page swipes are kept in
 * step through the two listener interfaces, which map between a position and a tab type according
 * to the tutorial type. Listeners, the property handler and the status bar colour are set in
 * OnStart and undone in OnStop.
 */
using System.Linq;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using HtmlSpannerBindingLib;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using CheeseBind;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.CustomView;
using SolnoLor.Common.Business.ViewModels.Tutorial.StartWork;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Tutorial.StartWork;
using SolnoLor.Business.Droid.Extensions;
using ViewStates = Android.Views.ViewStates;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using FragmentInfo = MvvmCross.Droid.Support.V4.MvxCachingFragmentStatePagerAdapter.FragmentInfo;

namespace SolnoLor.Business.Droid.Views.Tutorial.StartWork
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(StartWorkTutorialTabsViewModel), IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.tutorial.startWork.StartWorkTutorialTabsView")]
    public class StartWorkTutorialTabsView : BusyCapableMvxFragment<StartWorkTutorialTabsViewModel>, FixedTabLayout.IOnTabSelectedListener, ViewPager.IOnPageChangeListener
    {
        #region Fields

        [BindView(Resource.Id.toolbar)]
        Toolbar _toolbar;

        [BindView(Resource.Id.pager)]
        ViewPager _viewPager;

        [BindView(Resource.Id.header_subtitle)]
        RobotoTextView _subtitle;

        [BindView(Resource.Id.tabs_layout)]
        LinearLayout _tabLayout;

        /// <summary>
        /// Wraps the tabs_layout view by id and raises the OnTabSelected/OnTabReselected callbacks.
        /// It is recreated with each view.
        /// </summary>
        FixedTabLayout _fixedTabLayout;

        /// <summary>
        /// Replaced each time SetupPager rebuilds the pages.
        /// </summary>
        StartWorkTutorialTabsAdapter _tabAdapter;
        #endregion

        [BindView(Resource.Id.registration_layout)]
        LinearLayout RegistrationLayout;

        [BindView(Resource.Id.registrationcomplete_ok_button)]
        Button RegistrationOkButton;

        [BindView(Resource.Id.closeButton)]
        FrameLayout CloseButton;

        [BindView(Resource.Id.appBarLayout)]
        AppBarLayout AppBarLayout;

        [BindView(Resource.Id.registration_toolbar)]
        Toolbar RegistrationToolbar;

        public StartWorkTutorialTabsView() 
        {
            // With RetainInstance false, the fragment is recreated along with the activity.
            // HasOptionsMenu false means no menu callbacks.
            RetainInstance = false;
            HasOptionsMenu = false;
        }

        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_tutorial_tabs, null);
            Cheeseknife.Bind(this, view);
            // Clearing the last built type makes the first "Tabs" change after a new view always
            // build an adapter, because a fresh ViewPager has none.
            _old = null;

            _fixedTabLayout = new FixedTabLayout(Resource.Id.tabs_layout, view);

            var set = this.CreateBindingSet<StartWorkTutorialTabsView, StartWorkTutorialTabsViewModel>();

            set.Bind(_tabLayout).For(v => v.Visibility).To(vm => vm.TabBarIsVisible).WithConversion("BooleanToVisibilityConverter", null);
            set.Bind(_subtitle).For(v => v.Text).To(vm => vm.HeaderTitle);

            set.Apply();

            // Runs after set.Apply, so the bar starts hidden despite the bound value until
            // "TabBarIsVisible" changes.
            _tabLayout.Visibility = ViewStates.Invisible;

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // true switches to the full-screen popup by hiding both the toolbar and the app bar.
            // false restores both and hides the popup layout.
            ViewModel.ShowRegistrationIsCompletePopup += (obj) =>
            {
                if (obj)
                {
                    ChangeStatusBarColorToDefault();
                    _toolbar.Visibility = ViewStates.Gone;
                    AppBarLayout.Visibility = ViewStates.Gone;
                    RegistrationLayout.Visibility = ViewStates.Visible;

                    // The OK button and the close button share the same close path.
                    RegistrationOkButton.Click += (sender, e) =>
                    {
                        ClosePopup();
                    };

                    CloseButton.Click += (sender, e) =>
                    {
                        ClosePopup();
                    };
                }
                else
                {
                    _toolbar.Visibility = ViewStates.Visible;
                    AppBarLayout.Visibility = ViewStates.Visible;
                    RegistrationLayout.Visibility = ViewStates.Gone;
                }
            };
        }

        /// <summary>
        /// Restores the tutorial status bar colour and the toolbar, then runs the view model's hide
        /// command. RegistrationLayout itself is not changed here.
        /// </summary>
        void ClosePopup()
        {
            ChangeStatusBarColor(Resource.Color.tutorialBackground);
            _toolbar.Visibility = ViewStates.Visible;
            AppBarLayout.Visibility = ViewStates.Visible;
            // Re-installs this fragment's toolbar as the action bar with its title and up button,
            // after it was hidden for the popup.
            SetupToolbar();
            ViewModel.HideRegistrationIsCompletePopup.Execute();
        }

        /// <summary>
        /// Hides the host activity's shared toolbar and makes _toolbar the support action bar,
        /// titled by GetPageTitle.
        /// </summary>
        public override void SetupToolbar()
        {
            ParentActivity.IsShowCustomToolbar = true;
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ((AppCompatActivity)ParentActivity).SetSupportActionBar(_toolbar);
            ((AppCompatActivity)ParentActivity).SupportActionBar.Title = GetPageTitle();
            ((AppCompatActivity)ParentActivity).SupportActionBar.SetHomeButtonEnabled(true);
            ((AppCompatActivity)ParentActivity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ((AppCompatActivity)ParentActivity).SupportActionBar.SetDisplayShowHomeEnabled(true);
            ((AppCompatActivity)ParentActivity).SupportActionBar.SetShowHideAnimationEnabled(false);
            ((AppCompatActivity)ParentActivity).SupportActionBar.SetDisplayUseLogoEnabled(false);
            ((AppCompatActivity)ParentActivity).SupportActionBar.SetDisplayShowTitleEnabled(true);
        }

        public override void OnStart()
        {
            base.OnStart();

            ViewModel.PropertyChanged += OnPropertyChanged;
            ChangeStatusBarColor(Resource.Color.tutorialBackground);
            // With listeners on both sides, a tab tap goes through OnTabSelected to the pager. A
            // swipe goes through OnPageSelected to the view model and the tab highlight.
            _fixedTabLayout.SetOnTabSelectedListener(this);
            _viewPager.AddOnPageChangeListener(this);
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // The case strings must match the view model's property names exactly.
                case "Tabs":
                    ShowTabs();
                    break;
                case "TabBarIsVisible":
                    AppBarLayout.LayoutParams appBarLayout;
                    // Scroll flags are changed only when the toolbar sits in an AppBarLayout. With
                    // tabs visible, the toolbar scrolls away and comes back on any downward
                    // scroll; a value of 0 pins it.
                    if ((appBarLayout = _toolbar.LayoutParameters as AppBarLayout.LayoutParams) != null)
                        appBarLayout.ScrollFlags = ViewModel.TabBarIsVisible
                            ? AppBarLayout.LayoutParams.ScrollFlagScroll | AppBarLayout.LayoutParams.ScrollFlagEnterAlways
                            : 0;

                    _tabLayout.Visibility = ViewModel.TabBarIsVisible ? ViewStates.Visible : ViewStates.Gone;
                    break;
            }
        }

        public override void OnStop()
        {
            _fixedTabLayout.RemoveOnTabSelectedListener();
            _viewPager.RemoveOnPageChangeListener(this);
            // The default colour is restored here and again in OnDestroy.
            ChangeStatusBarColorToDefault();
            ViewModel.PropertyChanged -= OnPropertyChanged;
            base.OnStop();
        }

        public override void OnDestroy()
        {
            ChangeStatusBarColorToDefault();
            base.OnDestroy();
        }

        public void OnTabReselected(int index)
        {
 
        }

        public override bool OnBackPressed()
        {
            // Runs ExitCommand and consumes the press, so the fragment is not popped directly.
            ViewModel.ExitCommand.Execute();
            return true;
        }

        public void OnTabSelected(int index)
        {
            // Animated move. The resulting OnPageSelected updates the view model and the tab
            // highlight.
            _viewPager.SetCurrentItem(index, true);
        }

        public void OnPageScrollStateChanged(int state)
        {

        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {

        }

        public void OnPageSelected(int position)
        {
            // Example: for tutorial type Ip, position 1 gives Ip62; for Sp, position 1 gives Ip.
            ViewModel.SelectedStartWorkTutorialTabType = IndexToStartWorkTutorialTabType(position, ViewModel.StartWorkTutorialType);
            _fixedTabLayout.SelectTab(position);
        }
        #endregion
        /// <summary>
        /// Order matters. Titles come first, then the adapter, and only then the page choice, since
        /// SetCurrentItem needs the adapter in place.
        /// </summary>
        void ShowTabs()
        {
            SetupTabs();
            SetupPager();
            SetupCurrentPage();
        }

        void SetupTabs()
        {
            // A tab's index is its position in ViewModel.Tabs, and that position must match the
            // page order built in SetupPager.
            var i = 0;
            foreach (var tab in ViewModel.Tabs)
            {
                _fixedTabLayout.InitTab(i, tab.Title);
                i++;
            }
        }

        void SetupPager()
        {
            // Skips the rebuild when the tutorial type equals the last built one, which keeps the
            // existing pages. Tabs that change under the same type do not rebuild them.
            if (_old.HasValue && _old == ViewModel.StartWorkTutorialType)
                return;

            // Each page gets its own item view model that copies Inn, Ogrnip and HasOrganisation
            // from this one. The tab type's name is the page tag.
            var fragments = ViewModel.Tabs.Select(tab => new
            {
                tab,
                vm = new StartWorkTutorialItemsViewModel
                {
                    StartWorkTutorialType = ViewModel.StartWorkTutorialType,
                    StartWorkTutorialTabType = tab.TabType,
                    Inn = ViewModel.Inn,
                    Ogrnip = ViewModel.Ogrnip,
                    HasOrganisation = ViewModel.HasOrganisation
                }
            }).Select(a => new FragmentInfo(a.tab.TabType.ToString(), typeof(StartWorkTutorialItemsView), a.vm)).ToList();

            // ChildFragmentManager nests the pages inside this fragment.
            _tabAdapter = new StartWorkTutorialTabsAdapter(Activity, ChildFragmentManager, fragments);

            _viewPager.Adapter = _tabAdapter;
            _old = ViewModel.StartWorkTutorialType;
        }

        void SetupCurrentPage()
        {
            _fixedTabLayout.SelectTab(StartWorkTutorialTabTypeToIndex(ViewModel.SelectedStartWorkTutorialTabType));
            // false places the page without animation on the first display.
            _viewPager.SetCurrentItem(StartWorkTutorialTabTypeToIndex(ViewModel.SelectedStartWorkTutorialTabType), false);
        }

        /// <summary>
        /// Only Ip has its own mapping; any other type uses the Sp layout. Positions past 1 fall
        /// back to the first tab of the layout.
        /// </summary>
        StartWorkTutorialTabType IndexToStartWorkTutorialTabType(int index, StartWorkTutorialType startWorkTutorialType)
        {
            switch (startWorkTutorialType)
            {
                case StartWorkTutorialType.Ip:
                    switch (index)
                    {
                        case 0:
                            return StartWorkTutorialTabType.Ip61;
                        case 1:
                            return StartWorkTutorialTabType.Ip62;
                        default:
                            return StartWorkTutorialTabType.Ip61;
                    }

                case StartWorkTutorialType.Sp:
                default:
                    switch (index)
                    {
                        case 0:
                            return StartWorkTutorialTabType.Sp;
                        case 1:
                            return StartWorkTutorialTabType.Ip;
                        default:
                            return StartWorkTutorialTabType.Sp;
                    }
            }
        }

        /// <summary>
        /// Tutorial type of the last pager build; null means no pages have been built for the
        /// current view.
        /// </summary>
        StartWorkTutorialType? _old = null;

        /// <summary>
        /// Both layouts fold onto two slots: Sp and Ip61 give 0, Ip and Ip62 give 1, and any other
        /// value gives 0. Example: a selected Ip62 opens the second tab and page.
        /// </summary>
        int StartWorkTutorialTabTypeToIndex(StartWorkTutorialTabType startWorkTutorialTabType)
        {
            switch (startWorkTutorialTabType)
            {
                case StartWorkTutorialTabType.Sp:
                case StartWorkTutorialTabType.Ip61:
                    return 0;
                case StartWorkTutorialTabType.Ip:
                case StartWorkTutorialTabType.Ip62:
                    return 1;
                default:
                    return 0;
            }
        }
    }
}
