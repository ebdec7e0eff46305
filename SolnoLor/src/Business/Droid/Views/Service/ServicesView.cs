/*
 * Builds the dashboard screen on Android: a banner carousel, a horizontal strip of informers, and
 * a pager with a feed tab and an optional services tab. On phones the banners sit in a ViewPager
 * that a timer advances; on tablets they sit in a horizontal RecyclerView. ServicesView listens to
 * its view model and shows or hides the informers and the services tab whenever ShowInformers or
 * ShowServices change. Both tab fragments share the static TabsPageTransformer with ServicesView.
 * Each tab measures its own content height, stores it there, and resizes the shared pager when it
 * is the selected tab.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Android.Runtime;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using Plugin.Settings;
using RecyclerViewAnimators.Animators;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common;
using SolnoLor.Common.Business.ViewModels;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities;
using Settings = SolnoLor.Common.Helpers.Settings;

namespace SolnoLor.Business.Droid.Views.Service
{
    /// <summary>
    /// Dashboard fragment placed in content_frame for RootViewModel and cached. The lifecycle order
    /// matters: OnCreateView binds the views, OnViewCreated wires banners, subscriptions and tabs,
    /// OnResume applies the visibility flags again, and OnDestroyView detaches the handlers.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(ServicesViewModel))]
    [Register("solnolor.business.droid.views.service.ServicesView")]
    public class ServicesView : BusyCapableMvxFragment<ServicesViewModel>, IMainMenuItem, ViewPager.IOnPageChangeListener
    {
        [BindView(Resource.Id.RecyclerInformers)]
        private RecyclerView _informersRecyclerView;
        [BindView(Resource.Id.container)]
        private CoordinatorLayout _coord;
        [BindView(Resource.Id.BannerViewPager)]
        private ViewPager _bannerViewPager;
        [BindView(Resource.Id.BannersIndicator)]
        private Extensions.PageIndicator.RoundRectanglePageIndicator _bannersIndicator;
        [BindView(Resource.Id.ServicesViewPager)]
        private ViewPager _servicesViewPager;
        [BindView(Resource.Id.TabIndicator)]
        private TabLayout _servicesTabLayout;
        [BindView(Resource.Id.BannerRecyclerView)]
        private RecyclerView _bannersRecyclerView;

        /// <summary>
        /// Informers adapter; InitializeInformersRecycler replaces it on every call.
        /// </summary>
        private InformersAdapter _adapter;
        /// <summary>
        /// Holds the feed tab and, when services are shown, the services tab at index 1;
        /// SetServicesState adds and removes that second tab.
        /// </summary>
        private DashboardFeedAndServicesAdapter _tabsAdapter;


        /// <summary>
        /// Static, so it outlives each view instance and is shared with both tab fragments, which
        /// read Position and SelectedIndex from it and write DesiredHeights into it.
        /// </summary>
        public static DashboardTabsTransformer TabsPageTransformer { get; set; }

        /// <summary>
        /// Is null when ViewModel is not the business subtype, yet its members are read without a
        /// null check throughout.
        /// </summary>
        public SolnoLor.Common.Business.ViewModels.ServicesViewModel_Business Vm 
            => ViewModel as SolnoLor.Common.Business.ViewModels.ServicesViewModel_Business;

        /// <summary>
        /// Drives banner auto-sliding on phones; StartSliding and StopSliding replace and cancel
        /// it.
        /// </summary>
        private Timer _timer;
        private BannerViewPagerAdapter _bannerViewPagerAdapter;
        private BannerRecyclerAdapter _tabletBannersAdapter;
        /// <summary>
        /// Makes the automatic jump to the second tab when the feed is empty happen at most once
        /// for this fragment instance.
        /// </summary>
        private bool _tabMoved;
        /// <summary>
        /// Cached tab fragments are reused by InitializeFeedAndServicesTabs and SetServicesState
        /// instead of being recreated.
        /// </summary>
        private ServicesTabFragment _servicesTabFragment;
        private FeedTabFragment _feedTabFragment;

        public Common.ViewModels.Common.Section Section => Common.ViewModels.Common.Section.Dashboard;

        /// <summary>
        /// The view from base is discarded and replaced by the binding-inflated layout;
        /// Cheeseknife.Bind must run next so the BindView fields are filled before any other method
        /// touches them.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            HasOptionsMenu = true;

            view = this.BindingInflate(Resource.Layout.ServicesView, null);
            Cheeseknife.Bind(this, view);

            if (Activity != null && Activity.Window != null)
            {
                Activity.Window.SetSoftInputMode(SoftInput.StateHidden);
            }
            CheckFingerprint();
            HasOptionsMenu = true;
            return view;
        }

        /// <summary>
        /// SetupBanners runs before StartSliding because OnTimerTick reads the banner pager's
        /// adapter that it sets on phones. The tabs are built here, so the adapter already exists
        /// when OnResume calls SetServicesState.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetupBanners();
            StartSliding();

            Vm.PropertyChanged += PropChanged;
            // The same handler serves the view model and both containers; it dispatches on
            // property name only, not on sender.
            ViewModel.BannersContainer.PropertyChanged += PropChanged;
         
            if (Vm.ShowInformers)
            {
                _informersRecyclerView.Visibility = ViewStates.Visible;
                InitializeInformersRecycler();
            }
            else
            {
                _informersRecyclerView.Visibility = ViewStates.Gone;
            }
            // Restores the tab saved under "selectedTab" in OnSaveInstanceState; on a fresh start
            // this is 0, the feed tab.
            InitializeFeedAndServicesTabs(savedInstanceState != null ? savedInstanceState.GetInt("selectedTab") : 0);

            if (_bannerViewPagerAdapter != null)
            {
                _bannerViewPagerAdapter.Items = ViewModel?.BannersContainer?.Banners;
            }
            HideKeyboard();

            if (ParentActivity is RootView rootView)
            {
                // The burger is hidden only when the device is a tablet in landscape; every other
                // combination shows it.
                rootView.Burger.SetBooleanVisibility(!AppCondition.Instance.IsTablet || !AppCondition.Instance.IsLandscape);
            }
        }

        /// <summary>
        /// Cancelling first ensures only one timer drives the carousel. Both the first delay and
        /// the period are passed as 7000.
        /// </summary>
        public void StartSliding()
        {
            StopSliding();
            _timer = new Timer(OnTimerTick, null, 7000, 7000);
        }

        public void StopSliding()
        {
            if (_timer != null && !_timer.IsCancellationRequested)
            {
                _timer.Cancel();
            }
        }

        /// <summary>
        /// Reached through the banner indicator, which SetupBanners registers this fragment with. A
        /// user drag pauses auto-sliding, and the settle that follows restarts it with a fresh full
        /// delay.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
            if (state == ViewPager.ScrollStateDragging)
            {
                StopSliding();
            }
            if (state == ViewPager.ScrollStateSettling)
            {
                StartSliding();
            }
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }

        public void OnPageSelected(int position) { }

        /// <summary>
        /// Applies ShowServices and ShowInformers again on every resume, so the tabs and informers
        /// match the view model's current flags.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            SetServicesState();
            SetInformersState();
        }

        /// <summary>
        /// Shows a confirming fingerprint dialog only when the fingerprint-dialog setting is off
        /// and the device reports a sensor.
        /// </summary>
        private void CheckFingerprint()
        {
            if (!SolnoLor.Common.Helpers.Settings.AndroidUseFingerPrintDialog && FingerprintUiHelper.IsSensorAvialable(Context))
            {
                new Dialogs.FingerprintDialog { IsConfirmation = true }.Show(ChildFragmentManager, "fingerprintDialog");
            }
        }

        /// <summary>
        /// Builds the tab pager only the first time for this view, when the pager has no adapter.
        /// For example, if ShowServices was false the adapter holds only the feed; if it is true on
        /// a later build, Count is 1 and the services tab is appended, making 2.
        /// </summary>
        private void InitializeFeedAndServicesTabs(int position)
        {
            if (ViewModel != null && ChildFragmentManager != null && _servicesViewPager.Adapter == null)
            {
                if (TabsPageTransformer == null)
                {
                    TabsPageTransformer = new DashboardTabsTransformer();
                }
                // The shared transformer is pointed at the current view's pager, because a
                // recreated view brings a new pager instance.
                TabsPageTransformer.Pager = _servicesViewPager;
                if (_tabsAdapter == null || _tabsAdapter.Count == 0)
                {
                    var tabs = new List<MvxFragment>();
                    if (_feedTabFragment == null)
                    {
                        _feedTabFragment =  new FeedTabFragment { ViewModel = Vm };
                    }
                    tabs.Add(_feedTabFragment);
                    if (Vm.ShowServices)
                    {
                        if (_servicesTabFragment == null)
                        {
                            _servicesTabFragment = new ServicesTabFragment { ViewModel = Vm };
                        }
                        tabs.Add(_servicesTabFragment);
                    }
                    _tabsAdapter = new DashboardFeedAndServicesAdapter(ChildFragmentManager, tabs);
                }
                else if (_tabsAdapter.Count == 1 && Vm.ShowServices)
                {
                    if (_servicesTabFragment == null)
                    {
                        _servicesTabFragment = new ServicesTabFragment { ViewModel = Vm };
                    }
                    _tabsAdapter.Add(_servicesTabFragment);
                }
                _servicesViewPager.AddOnPageChangeListener(TabsPageTransformer);
                _servicesViewPager.Adapter = _tabsAdapter;
                _servicesTabLayout.SetupWithViewPager(_servicesViewPager);
                _servicesViewPager.SetPageTransformer(false, TabsPageTransformer);
            }
            else
            {
                // With an adapter already in place, only the transformer is registered again as a
                // page-change listener.
                _servicesViewPager.AddOnPageChangeListener(TabsPageTransformer);
            }
            // The restored index is stored on the transformer only; the pager's current item is
            // not changed here.
            TabsPageTransformer.SelectedIndex = position;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Stores the selected tab so OnViewCreated can pass it back to the transformer after
            // recreation.
            outState.PutInt("selectedTab", _servicesTabLayout.SelectedTabPosition);
        }

        /// <summary>
        /// Runs from OnViewCreated and again from SetInformersState on every resume or
        /// ShowInformers change, so each call replaces the layout manager, animator and adapter.
        /// </summary>
        private void InitializeInformersRecycler()
        {
            var manager = new RecyclerViewFixLayoutManager(Context){Orientation = LinearLayoutManager.Horizontal};
            // Items slide in from below with an overshoot of 1; all four animation durations are
            // 200.
            var recyclerAnimator = new SlideInUpAnimator(new OvershootInterpolator(1f))
            {
                MoveDuration = 200,
                ChangeDuration = 200,
                AddDuration = 200,
                RemoveDuration = 200
            };
            _informersRecyclerView.SetItemAnimator(recyclerAnimator);
            _informersRecyclerView.SetLayoutManager(manager);
            if (ViewModel != null)
            {
                _adapter = new InformersAdapter(ParentActivity, ViewModel, ViewModel.BannersContainer);
                _informersRecyclerView.SetAdapter(_adapter);
                // Removing before adding keeps one subscription no matter how many times this
                // method runs.
                ViewModel.InformersContainer.PropertyChanged -= PropChanged;
                ViewModel.InformersContainer.PropertyChanged += PropChanged;
            }
            SetRecyclerViewItems();
        }

        /// <summary>
        /// Pushes the current informers into the adapter; when the list is null, the adapter keeps
        /// its current items.
        /// </summary>
        private void SetRecyclerViewItems()
        {
            if (ViewModel != null && _informersRecyclerView != null && ViewModel.InformersContainer.Informers != null)
            {
                (_informersRecyclerView.GetAdapter() as InformersAdapter)?.SetItems(ViewModel.InformersContainer.Informers);
            }
        }

        /// <summary>
        /// Marshals to the UI thread before touching the pager. Tablets are skipped because their
        /// banners use the recycler. The index wraps around: with 4 banners, item 3 goes to 0 and
        /// item 1 goes to 2.
        /// </summary>
        private void OnTimerTick(object obj)
        {
            if (!AppCondition.Instance.IsTablet)
            {
                ParentActivity?.RunOnUiThread(() => 
                {
                    var _nextItemIndex = _bannerViewPager.CurrentItem == _bannerViewPager.Adapter.Count - 1 ? 0 : _bannerViewPager.CurrentItem + 1;
                    _bannerViewPager.SetCurrentItem(_nextItemIndex, smoothScroll: true);
                });
            }
        }

        /// <summary>
        /// Does nothing without a view model or banners container. Phones get a paged carousel with
        /// a dot indicator; tablets get a horizontal recycler filled immediately with the current
        /// banners.
        /// </summary>
        private void SetupBanners()
        {
            if (ViewModel != null && ViewModel.BannersContainer != null)
            {
                if (!AppCondition.Instance.IsTablet)
                {
                    var dotRadius = Context.Resources.GetDimension(Resource.Dimension.dot_radius);
                    var dotStroke = Context.Resources.GetDimension(Resource.Dimension.dot_stroke);
                    var dotMargin = (int)Math.Round(Context.Resources.GetDimension(Resource.Dimension.indicator_bottom_margin));
                    // Page margin reuses the dot_radius dimension, rounded to whole pixels.
                    var pageMargin = (int)Math.Round(Context.Resources.GetDimension(Resource.Dimension.dot_radius));
                    _bannerViewPagerAdapter = new BannerViewPagerAdapter(ViewModel.BannersContainer);
                    _bannerViewPager.PageMargin = pageMargin;
                    _bannerViewPager.Adapter = _bannerViewPagerAdapter;
                    _bannersIndicator.SetPageColor(new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.grey_transparent)));
                    _bannersIndicator.SetFillColor(new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.white)));
                    _bannersIndicator.SetStrokeColor(Color.White);
                    _bannersIndicator.SetStrokeWidth(dotStroke);
                    _bannersIndicator.SetViewPager(_bannerViewPager);
                    _bannersIndicator.SetOnPageChangeListener(this);
                    _bannersIndicator.MarginRectangle = dotMargin;
                    _bannersIndicator.SetRoundRadius(dotRadius);
                    // Each indicator dot is three radii wide and high; a radius of 4 gives 12 by
                    // 12.
                    _bannersIndicator.SetWidth(dotRadius * 3);
                    _bannersIndicator.SetHeight(dotRadius * 3);
                }
                else
                {
                    _bannersRecyclerView.SetLayoutManager(new LinearLayoutManager(ParentActivity){ Orientation = LinearLayoutManager.Horizontal});
                    _tabletBannersAdapter = new BannerRecyclerAdapter(ViewModel.BannersContainer);
                    _tabletBannersAdapter.SetItems(ViewModel?.BannersContainer?.Banners);
                    _bannersRecyclerView.SetAdapter(_tabletBannersAdapter);
                }
            }
        }

        /// <summary>
        /// Hiding first clears the adapter with an empty collection and refreshes it, so no stale
        /// informers remain if the list is shown again later.
        /// </summary>
        private void SetInformersState()
        {
            if (Vm.ShowInformers)
            {
                _informersRecyclerView.Visibility = ViewStates.Visible;
                InitializeInformersRecycler();
            }
            else
            {
                (_informersRecyclerView.GetAdapter() as InformersAdapter)?.SetItems(new ObservableCollection<IInformerEntityViewModel>());
                _informersRecyclerView.GetAdapter()?.NotifyDataSetChanged();
                _informersRecyclerView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Services shown means fixed tabs with a visible indicator, and a second tab added when
        /// only the feed exists. Services hidden means scrollable tabs with a zero-height
        /// indicator; tab index 1 is removed and its cached fragment dropped, so a new one is
        /// created the next time. The tab strip is visible only while there are two tabs.
        /// </summary>
        private void SetServicesState()
        {
            if (Vm.ShowServices)
            {
                _servicesTabLayout.TabMode = TabLayout.ModeFixed;
                // Indicator height is taken from the dashboard_main_tab_text_size dimension,
                // truncated to an int.
                _servicesTabLayout.SetSelectedTabIndicatorHeight((int)Resources.GetDimension(Resource.Dimension.dashboard_main_tab_text_size));
                if (_tabsAdapter.Count == 1)
                {
                    if (_servicesTabFragment == null)
                    {
                        _servicesTabFragment = new ServicesTabFragment { ViewModel = Vm };
                    }
                    _tabsAdapter.Add(_servicesTabFragment);
                    _servicesTabLayout.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                _servicesTabLayout.TabMode = TabLayout.ModeScrollable;
                _servicesTabLayout.SetSelectedTabIndicatorHeight(0);
                if (_tabsAdapter.Count == 2)
                {
                    _tabsAdapter.Remove(1);
                    _servicesTabFragment = null;
                    _servicesTabLayout.Visibility = ViewStates.Gone;
                }
            }
            
        }

        private void PropChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // When the feed is empty after loading, the pager jumps to the second tab once,
                // without animation; _tabMoved prevents repeating it on later notifications.
                case nameof(ServicesViewModel.FeedEmpty):
                case "IsDataLoaded":
                    if (!_tabMoved && ViewModel.FeedEmpty && _servicesViewPager != null)
                    {
                        _tabMoved = true;
                        _servicesViewPager.SetCurrentItem(1, false);
                    }
                    break;
                case "ShowServices":
                    SetServicesState();
                    break;
                case "ShowInformers":
                    SetInformersState();
                    break;
                case "Informers":
                    SetRecyclerViewItems();
                    break;
                // Shows a long snackbar only when the informers container reports a failed update;
                // the text view is found by the snackbar_text id so it can be recoloured and
                // centred.
                case "IsUpdateFailed":
                    if (ViewModel?.InformersContainer != null && ViewModel.InformersContainer.IsUpdateFailed)
                    {
                        var snack = Snackbar.Make(_coord, StringResources.InformersUpdateFailed, Snackbar.LengthLong);
                        var snackBarValue = snack.View.FindViewById(Resource.Id.snackbar_text) as TextView;
                        snackBarValue.SetTextColor(Color.LightGray);
                        snackBarValue.Gravity = GravityFlags.CenterHorizontal;
                        snack.Show();
                    }
                    break;
                // Routes new banners to whichever adapter SetupBanners created for this device
                // type.
                case "Banners":
                    if (AppCondition.Instance.IsTablet)
                    {
                        _tabletBannersAdapter?.SetItems(ViewModel?.BannersContainer?.Banners);
                    }
                    else
                    {
                        if (_bannerViewPagerAdapter != null)
                        {
                            _bannerViewPagerAdapter.Items = ViewModel?.BannersContainer?.Banners;
                        }
                    }
                    break;
            }
        }
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.nav_menu, menu);
        }

        /// <summary>
        /// The feedback item runs SupportCommand and still falls through to the base handling.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menu_feedback)
            {
                ViewModel.SupportCommand.Execute();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Detaches the handler from the view model and informers container before the view is
        /// destroyed.
        /// </summary>
        public override void OnDestroyView()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= PropChanged;
                if (ViewModel.InformersContainer != null)
                {
                    ViewModel.InformersContainer.PropertyChanged -= PropChanged;
                }
            }
            base.OnDestroyView();
        }
    }

    /// <summary>
    /// Second tab of the dashboard pager. It takes its view model from the ServicesView in
    /// content_frame, shows an underlined region title, and reports its measured height to the
    /// shared transformer as index 1.
    /// </summary>
    public class ServicesTabFragment : MvxFragment, ViewTreeObserver.IOnGlobalLayoutListener
    {
        [BindView(Resource.Id.ServicesLinearLayout)]
        private MvvmCross.Binding.Droid.Views.MvxLinearLayout _servicesLinearLayout;
        [BindView(Resource.Id.dashboard_services_region_title)]
        private TextView _regionTitle;


        private ViewPager _pager;

        /// <summary>
        /// Minimum tab height in pixels, read from main_tab_default_size in OnCreateView.
        /// </summary>
        private int defaultSize;

        /// <summary>
        /// Measures the content at most as wide as the pager and at most 1500 high, then never
        /// returns less than defaultSize. With defaultSize 300, a measure of 220 gives 300 and a
        /// measure of 900 gives 900; with no view the result is defaultSize.
        /// </summary>
        public int DesiredHeight 
        {
            get
            {
                View?.Measure(View.MeasureSpec.MakeMeasureSpec(_pager.Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(1500, MeasureSpecMode.AtMost));
                var measuredHeight = View?.MeasuredHeight ?? 0;

                Android.Util.Log.Info("feedTab", $"measuredHeight {measuredHeight}");
                return measuredHeight <= defaultSize ? defaultSize : measuredHeight;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // The view model given at construction is replaced by the one from the ServicesView
            // currently in content_frame, when that fragment is found there.
            var parent = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as ServicesView;
            if (parent != null)
            {
                ViewModel = parent.ViewModel;
            }

            view = this.BindingInflate(Resource.Layout.ServicesTabFragment, null);
            Cheeseknife.Bind(this, view);

            defaultSize = Context.Resources.GetDimensionPixelSize(Resource.Dimension.main_tab_default_size);

            // Subscribes only when a catalog container exists, and then listens to both the view
            // model and the container for region changes.
            if (ViewModel is ServicesViewModel viewModel && viewModel.CatalogContainer != null)
            {
                viewModel.PropertyChanged += OnPropChanged;
                viewModel.CatalogContainer.PropertyChanged += OnPropChanged;
            }

            // The shared pager is looked up in the parent fragment's view, so its height can be
            // set in OnGlobalLayout.
            _pager = ParentFragment?.View?.FindViewById<ViewPager>(Resource.Id.ServicesViewPager);
            UpdateRegionTitle();

            view.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            return view;
        }

        /// <summary>
        /// Uses the formatted region text when a region is selected and the not-defined text
        /// otherwise. The underline covers from character 7 to the end in the first case and
        /// characters 0 to 14 in the second. These fixed offsets depend on the wording of those
        /// string resources.
        /// </summary>
        private void UpdateRegionTitle()
        {
            if (ViewModel is ServicesViewModel viewModel)
            {
                if (Activity != null)
                {
                    ISpannable content = new SpannableString(!viewModel.RegionNotSelected ? string.Format(StringResources.Dashboard_RegionDefined, viewModel.RegionTitle) : StringResources.Dashboard_RegionNotDefined);
                    if (!viewModel.RegionNotSelected)
                    {
                        content.SetSpan(new UnderlineSpan(), 7, content.Length(), SpanTypes.InclusiveInclusive);

                    }
                    else
                    {
                        content.SetSpan(new UnderlineSpan(), 0, 14, SpanTypes.InclusiveInclusive);
                    }
                    _regionTitle.TextFormatted = content;
                }
            }
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// Rebuilds the region title when either region property changes; other property names are
        /// ignored.
        /// </summary>
        private void OnPropChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ServicesViewModel.RegionNotSelected):
                case nameof(ServicesViewModel.RegionTitle):
                    UpdateRegionTitle();
                    break;
            }
        }

        /// <summary>
        /// Acts only when the transformer rests exactly at 0, 1 or -1, not partway through a swipe.
        /// It records this tab's height at index 1. The pager is resized only while this tab is
        /// selected and the height actually differs, because assigning LayoutParameters requests
        /// another layout pass.
        /// </summary>
        public void OnGlobalLayout()
        {
            if (ServicesView.TabsPageTransformer != null)
            {
                if (ServicesView.TabsPageTransformer.Position == 0f || ServicesView.TabsPageTransformer.Position == 1f || ServicesView.TabsPageTransformer.Position == -1f)
                {
                    var desiredHeight = DesiredHeight;
                    ServicesView.TabsPageTransformer.DesiredHeights[1] = desiredHeight;
                    if (ServicesView.TabsPageTransformer.SelectedIndex == 1)
                    {
                        var currentParams = _pager.LayoutParameters;
                        if (currentParams.Height != desiredHeight)
                        {
                            currentParams.Height = desiredHeight;
                            _pager.LayoutParameters = currentParams;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// First tab of the dashboard pager. It takes its view model from the ServicesView in
    /// content_frame and reports its measured height to the shared transformer as index 0.
    /// </summary>
    public class FeedTabFragment : MvxFragment, ViewTreeObserver.IOnGlobalLayoutListener
    {
        [BindView(Resource.Id.Feed_Tab_Fragment)]
        private MvvmCross.Binding.Droid.Views.MvxLinearLayout _feedLinearLayout;

        private ViewPager _pager;

        /// <summary>
        /// Same measuring rule as the services tab: at most the pager width and 1500 high, and
        /// never below defaultSize.
        /// </summary>
        public int DesiredHeight
        {
            get
            {
                View?.Measure(View.MeasureSpec.MakeMeasureSpec(_pager.Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(1500, MeasureSpecMode.AtMost));
                var measuredHeight = View?.MeasuredHeight ?? 0;

                Android.Util.Log.Info("feedTab", $"measuredHeight {measuredHeight}");
                return measuredHeight <= defaultSize ? defaultSize : measuredHeight;
            }
        }
        /// <summary>
        /// Minimum tab height in pixels, read from main_tab_default_size in OnCreateView.
        /// </summary>
        private int defaultSize;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var parent = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as ServicesView;
            if (parent != null)
            {
                ViewModel = parent.ViewModel;
            }

            view = this.BindingInflate(Resource.Layout.FeedTabFragment, null);
            Cheeseknife.Bind(this, view);

            defaultSize = Context.Resources.GetDimensionPixelSize(Resource.Dimension.main_tab_default_size);

            _pager = ParentFragment?.View?.FindViewById<ViewPager>(Resource.Id.ServicesViewPager);

            view.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            return view;
        }

        /// <summary>
        /// Mirrors the services tab, but writes DesiredHeights[0] and resizes the pager only while
        /// the feed tab, index 0, is selected.
        /// </summary>
        public void OnGlobalLayout()
        {
            if (ServicesView.TabsPageTransformer != null)
            {
                if (ServicesView.TabsPageTransformer.Position == 0f || ServicesView.TabsPageTransformer.Position == 1f || ServicesView.TabsPageTransformer.Position == -1f)
                {
                    var desiredHeight = DesiredHeight;
                    ServicesView.TabsPageTransformer.DesiredHeights[0] = desiredHeight;
                    if (ServicesView.TabsPageTransformer.SelectedIndex == 0)
                    {
                        var currentParams = _pager.LayoutParameters;
                        if (currentParams.Height != desiredHeight)
                        {
                            currentParams.Height = desiredHeight;
                            _pager.LayoutParameters = currentParams;
                        }
                    }
                }
            }
        }
    }
}
