/*
 * Drives the services dashboard fragment. Banners appear either as an auto-sliding pager on phones
 * or as a horizontal list on tablets, next to a horizontal informers list and a two-tab pager. The
 * pager's transformer is shared with ServicesTabFragment through a static property. View-model
 * property changes flow into one handler that refreshes informers and banners, reports failed
 * updates and switches once to the second tab when the feed is empty. Popup events are subscribed
 * around the lifecycle, and the consents dialog's shown flag survives state saves.
 */
#region

using System.Threading;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang;
using System.ComponentModel;
using Fragment = MvvmCross.Droid.Support.V4.MvxFragment;
using Snackbar = Android.Support.Design.Widget.Snackbar;
using Timer = SolnoLor.Common.Extensions.Timer;
using Cheeseknife = CheeseBind.Cheeseknife;
using TabLayout = Android.Support.Design.Widget.TabLayout;
using CoordinatorLayout = Android.Support.Design.Widget.CoordinatorLayout;
using Button = Android.Widget.Button;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Client.Droid.Views.Dialogs;
using SolnoLor.Common.ViewModels.Geps;
using Android.App;
using MvvmCross.Core.ViewModels;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Client.Droid.Extensions.PageIndicator;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Common.ViewModels.Common;
using MvvmCross.Binding.Droid.Views;

#endregion

namespace SolnoLor.Client.Droid.Views.Service
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(ServicesViewModel), IsCacheableFragment = true)]
	public class ServicesView : BusyCapableMvxFragment<ServicesViewModel>, IMainMenuItem, ViewPager.IOnPageChangeListener
	{
		[BindView(Resource.Id.rv_informers)]
		private RecyclerView _informersRecyclerView;
		[BindView(Resource.Id.main_content)]
		private CoordinatorLayout _coord;
		[BindView(Resource.Id.banners_view_pager)]
		private ViewPager _bannerViewPager;
		[BindView(Resource.Id.banners_indicator)]
		private RoundRectanglePageIndicator _bannersIndicator;
		[BindView(Resource.Id.feed_services_view_pager)]
		private ViewPager _servicesViewPager;
		[BindView(Resource.Id.services_tab_layout)]
		private TabLayout _servicesTabLayout;
		[BindView(Resource.Id.rv_banner)]
		private RecyclerView _bannersRecyclerView;
		[BindView(Resource.Id.registration_popover)]
		protected LinearLayout RegistrationLayout { get; set; }
		[BindView(Resource.Id.registration_I_am_done)]
		protected Button RegistrationOkButton { get; set; }
		[BindView(Resource.Id.registration_close)]
		protected FrameLayout CloseButton { get; set; }

		/// <summary>
		/// Adapters and the timer are created lazily in OnViewCreated and the tab setup. On a phone
		/// the tablet adapter stays null, and on a tablet the pager adapter stays null.
		/// </summary>
		private InformersAdapter _adapter;
		private DashboardFeedAndServicesAdapter _tabsAdapter;
		private Timer _timer;
		private BannerViewPagerAdapter _bannerViewPagerAdapter;
		private BannerRecyclerAdapter _tabletBannersAdapter;
	    /// <summary>
	    /// Set after the empty-feed switch to the second tab, so later property changes never move
	    /// the user's tab again.
	    /// </summary>
	    private bool _tabMoved;
		
		public Common.ViewModels.Common.Section Section => Common.ViewModels.Common.Section.Services;

		/// <summary>
		/// Static, so the tab fragments can reach it through ServicesView.TabsPageTransformer and
		/// it outlives individual view instances; it also keeps the selected index used when
		/// restoring state.
		/// </summary>
		public static DashboardTabsTransformer TabsPageTransformer { get; set; }
		private MailPopupView _mailPopupView;
		/// <summary>
		/// True while the consents dialog is open. It is saved in OnSaveInstanceState, so a
		/// recreated view reopens the dialog in OnViewCreated.
		/// </summary>
		private bool _showPolicyPopupIsShown;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
		    HasOptionsMenu = true;
			var view = this.BindingInflate(Resource.Layout.view_bind_services, null);
			// Views marked with BindView are filled here; every later view access depends on this
			// running after BindingInflate.
			Cheeseknife.Bind(this, view);
		    Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
		    HasOptionsMenu = true;
		    // The Click handlers are added once per created view, and the popup handler is
		    // subscribed only once.
		    RegistrationOkButton.Click += (sender, e) =>
		    {
		        ParentActivity.Toolbar.Visibility = ViewStates.Visible;
		        ViewModel.GoToVerificationCommand.Execute();
		    };
		    CloseButton.Click += (sender, e) =>
		    {
		        ParentActivity.Toolbar.Visibility = ViewStates.Visible;
		        ViewModel.HideRegistrationIsCompletePopup.Execute();
		    };
		    // Removing the handler before adding it keeps a single subscription when OnCreateView
		    // runs again for the cached fragment.
		    ViewModel.ShowRegistrationIsCompletePopup -= OnShowRegistrationIsCompletePopup;
		    ViewModel.ShowRegistrationIsCompletePopup += OnShowRegistrationIsCompletePopup;
			return view;
		}

		private void OnShowRegistrationIsCompletePopup(bool arg)
		{
		    // Showing the popup hides the toolbar, and hiding it restores the toolbar. The button
		    // handlers above also restore the toolbar before running their commands.
		    if (arg)
		    {
		        ParentActivity.Toolbar.Visibility = ViewStates.Gone;
		        RegistrationLayout.Visibility = ViewStates.Visible;
		    }
		    else
		    {
		        RegistrationLayout.Visibility = ViewStates.Gone;
		        ParentActivity.Toolbar.Visibility = ViewStates.Visible;
		    }
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// Banner setup must precede StartSliding and the item assignment below, because both
			// rely on the pager adapter created there.
			SetupBanners();
			StartSliding();
			InitializeInformersRecycler();
			if (_bannerViewPagerAdapter != null)
			{
				_bannerViewPagerAdapter.Items = ViewModel?.BannersContainer?.Banners;
			}
			HideKeyboard();
            if (savedInstanceState != null)
		    {
		        if(savedInstanceState.GetBoolean("showPolicyPopupIsShown", false))
		        ShowConsentsPopup();
		    }
		}

		public void StartSliding()
		{
			StopSliding();
			// Ticks every 7000 ms, starting 7000 ms after creation; each tick advances the phone
			// banner pager by one page.
			_timer = new Timer(OnTimerTick, null, 7000, 7000);
		}

		public void StopSliding()
		{
			// Cancelling the existing timer before StartSliding creates a new one leaves only the
			// latest timer advancing banners.
			if (_timer != null && !_timer.IsCancellationRequested)
			{
				_timer.Cancel();
			}
		}

		public void OnPageScrollStateChanged(int state)
		{
			// Dragging pauses auto-sliding; settling restarts it, so after a manual swipe the next
			// automatic move waits a full interval.
			if (state == ViewPager.ScrollStateDragging)
			{
				StopSliding();
			}
			if (state == ViewPager.ScrollStateSettling)
			{
				StartSliding();
			}
		}

		public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
		{
		}

		public void OnPageSelected(int position)
		{
		}

		private void InitializeFeedAndServicesTabs(int position)
		{
			// Full tab setup happens only while the pager has no adapter. Later calls, such as a
			// restore on the same view, just re-register the transformer as a page-change
			// listener.
			if (ViewModel != null && ChildFragmentManager != null && _servicesViewPager.Adapter == null)
			{
				if (TabsPageTransformer == null)
				{
					TabsPageTransformer = new DashboardTabsTransformer();
				}
				TabsPageTransformer.Pager = _servicesViewPager;
				if (_tabsAdapter == null)
				{
					_tabsAdapter = new DashboardFeedAndServicesAdapter(ChildFragmentManager, ViewModel);
				}
				_servicesViewPager.AddOnPageChangeListener(TabsPageTransformer);
				_servicesViewPager.Adapter = _tabsAdapter;
				_servicesTabLayout.SetupWithViewPager(_servicesViewPager);
				_servicesViewPager.SetPageTransformer(false, TabsPageTransformer);
			}
			else
			{
				_servicesViewPager.AddOnPageChangeListener(TabsPageTransformer);
			}
			// Records the tab to treat as selected; ServicesTabFragment checks this to decide
			// whether to resize the pager.
			TabsPageTransformer.SelectedIndex = position;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			// Defaults to tab 0 when the tab layout is missing, and is read back in
			// OnViewStateRestored.
			outState?.PutInt("selectedTab", _servicesTabLayout?.SelectedTabPosition ?? 0);
		    outState?.PutBoolean("showPolicyPopupIsShown", _showPolicyPopupIsShown);
			base.OnSaveInstanceState(outState);
		}

		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
		    // Bundle.GetInt returns 0 for a missing key. Without a bundle, the static
		    // transformer's last selected index is used, and 0 when no transformer exists yet. For
		    // example, a first creation with no bundle and no transformer gives position 0.
		    int position = savedInstanceState?.GetInt("selectedTab") ?? TabsPageTransformer?.SelectedIndex ?? 0;

			InitializeFeedAndServicesTabs(position);

            base.OnViewStateRestored(savedInstanceState);
		}

		/// <summary>
		/// The same PropChanged handler listens to the view model, its informers container and its
		/// banners container; the switch in PropChanged tells the sources apart by property name.
		/// </summary>
		private void InitializeInformersRecycler()
		{
			var lm = new RecyclerViewFixLayoutManager(Context) { Orientation = LinearLayoutManager.Horizontal };
			var actAnimator = new RecyclerViewAnimators.Animators.SlideInUpAnimator(new Android.Views.Animations.OvershootInterpolator(1.0f))
			{
				MoveDuration = 200,
				ChangeDuration = 200,
				AddDuration = 200,
				RemoveDuration = 200
			};
			_informersRecyclerView.SetItemAnimator(actAnimator);
			_informersRecyclerView.SetLayoutManager(lm);
			if (ViewModel != null)
			{
				_adapter = new InformersAdapter(ParentActivity, ViewModel, ViewModel.BannersContainer);
				_informersRecyclerView.SetAdapter(_adapter);
				ViewModel.PropertyChanged += PropChanged;
				ViewModel.InformersContainer.PropertyChanged += PropChanged;
				ViewModel.BannersContainer.PropertyChanged += PropChanged;
			}
			SetRecyclerViewItems();
		}

		private void SetRecyclerViewItems()
		{
			// Items are only pushed once the informers list exists; later changes arrive through
			// the Informers property notification.
			if (ViewModel != null && _informersRecyclerView != null && ViewModel.InformersContainer.Informers != null)
			{
				(_informersRecyclerView.GetAdapter() as InformersAdapter)?.SetItems(ViewModel.InformersContainer.Informers);
			}
		}

		private void OnTimerTick(object obj)
		{
			// On tablets banners are a list, not a pager, so ticks do nothing.
			if (AppCondition.Instance.IsTablet)
				return;

			// The timer callback runs off the UI thread, and Android allows view changes only on
			// the UI thread. The index wraps from the last page to the first: with 3 pages,
			// current 2 gives 0 and current 0 gives 1.
			ParentActivity?.RunOnUiThread(() =>
			{
				int index = _bannerViewPager.CurrentItem == _bannerViewPager.Adapter.Count - 1 ? 0 : _bannerViewPager.CurrentItem + 1;
				_bannerViewPager.SetCurrentItem(index, true);
			});
		}

		private void SetupBanners()
		{
			if (ViewModel?.BannersContainer != null)
			{
				if (!AppCondition.Instance.IsTablet)
				{
					// The indicator dots are sized from one dimension: each dot's width and height
					// are twice the corner radius.
					float radius = Context.Resources.GetDimension(Resource.Dimension.default_min_line);
					_bannerViewPagerAdapter = new BannerViewPagerAdapter(ViewModel.BannersContainer);
					// Disabling state saving keeps the pager from restoring a stale page index for
					// a banner list that is reloaded from the view model.
					_bannerViewPager.SaveEnabled = false;
					_bannerViewPager.Adapter = _bannerViewPagerAdapter;
                    _bannersIndicator.SetPageColor(new Color(ContextCompat.GetColor(Application.Context, Resource.Color.baseline_background_color)));
					_bannersIndicator.SetFillColor(Color.Red);
					_bannersIndicator.SetStrokeColor(Color.Transparent);
					_bannersIndicator.SetStrokeWidth(0);
					_bannersIndicator.SetViewPager(_bannerViewPager);
					// The page-change listener is set on the indicator rather than the pager; this
					// fragment receives scroll states through it to pause and resume sliding.
					_bannersIndicator.SetOnPageChangeListener(this);
					_bannersIndicator.MarginRectangle = 10;
					_bannersIndicator.SetRoundRadius(radius);
					_bannersIndicator.SetWidth(radius * 2);
					_bannersIndicator.SetHeight(radius * 2);

					return;
				}

				_bannersRecyclerView.SetLayoutManager(new LinearLayoutManager(ParentActivity) { Orientation = LinearLayoutManager.Horizontal });
				_tabletBannersAdapter = new BannerRecyclerAdapter(ViewModel.BannersContainer);
				_tabletBannersAdapter.SetItems(ViewModel?.BannersContainer?.Banners);
				_bannersRecyclerView.SetAdapter(_tabletBannersAdapter);
			}
		}

		private void PropChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "IsDataLoaded":
				case "FeedEmpty":
					// Both properties lead here, because the feed may be reported empty before or
					// after loading completes; the switch to tab 1 happens at most once per
					// fragment instance.
					if (_tabMoved || !ViewModel.FeedEmpty || _servicesViewPager == null)
						break;
					_tabMoved = true;
					_servicesViewPager.SetCurrentItem(1, false);
					break;
				case "Informers":
					SetRecyclerViewItems();
					break;
				case "IsUpdateFailed":
					// The snackbar is shown only when the flag turned true, not when it was reset
					// to false.
					if (ViewModel?.InformersContainer != null && ViewModel.InformersContainer.IsUpdateFailed)
					{
						var snackbar = Snackbar.Make(_coord, Common.StringResources.InformersUpdateFailed, Snackbar.LengthLong);
						var textView = snackbar.View.FindViewById<TextView>(Resource.Id.snackbar_text);
						textView.SetTextColor(Color.LightGray);
						textView.Gravity = GravityFlags.CenterHorizontal;
						snackbar.Show();
					}
					break;
				case "Banners":
					// Each device type updates only the banner adapter it created in SetupBanners.
					if (AppCondition.Instance.IsTablet)
					{
						_tabletBannersAdapter?.SetItems(ViewModel?.BannersContainer?.Banners);
						break;
					}
					if (_bannerViewPagerAdapter != null)
					{
						_bannerViewPagerAdapter.Items = ViewModel?.BannersContainer?.Banners;
					}
					break;
			}
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Menu.menu_search, menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// The base call still runs for every item, including search.
			if (item.ItemId == Resource.Id.menu_search)
				ViewModel.SearchCommand.Execute();

			return base.OnOptionsItemSelected(item);
		}

        public override void OnResume()
        {
            base.OnResume();
            // Popup events are subscribed only while the fragment is resumed and removed again in
            // OnPause, so popups do not open over a paused screen.
            ViewModel.ShowMailPopupEvent += ShowPopup;
            ViewModel.ConsentsPopUp += ShowConsentsPopup;
        }

        public override void OnPause()
        {
            ViewModel.ShowMailPopupEvent -= ShowPopup;
            ViewModel.ConsentsPopUp -= ShowConsentsPopup;
            base.OnPause();
        }

        private void ShowPopup(object sender, string popupText)
        {
            _mailPopupView = new MailPopupView
            {
                ViewModel = new MailPopupViewModel()
            };
            // Shown with the fragment's own manager under a fixed tag, with the popup text passed
            // from the event.
            _mailPopupView?.Show(FragmentManager, "mailPopupView", popupText);

        }

        private void ShowConsentsPopup()
        {
            // The flag prevents stacking a second dialog when the event fires again while one is
            // open.
            if (!_showPolicyPopupIsShown && Activity != null)
            { 
                ((TextView)new AlertDialog.Builder(Activity)
                .SetTitle(Common.StringResources.ConsentsPopupTitle)
                .SetMessage(Html.FromHtml(Common.StringResources.ConsentsPopupText))
                .SetCancelable(false)
                .SetPositiveButton("Далее", (o, e) => { ViewModel.GetApproveDigitalProfilePermissions();
                    _showPolicyPopupIsShown = false;
                })
                .Show()
                .FindViewById(Android.Resource.Id.Message))
                .MovementMethod = LinkMovementMethod.Instance;
                _showPolicyPopupIsShown = true;
            }
        }


        public override void OnDestroy()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= PropChanged;
                
                if (ViewModel.InformersContainer != null)
                {
                    ViewModel.InformersContainer.PropertyChanged -= PropChanged;
                }
                // Only unsubscribed when the event has handlers; the events subscribed in OnResume
                // are also removed on pause.
                if (ViewModel.ShowMailPopupEvent != null)
                {
                    ViewModel.ShowMailPopupEvent -= ShowPopup;
                }

                if (ViewModel.ConsentsPopUp != null)
                {
                    ViewModel.ConsentsPopUp -= ShowConsentsPopup;
                }
                
                _mailPopupView?.OnDestroyView();
            }
            base.OnDestroy();
        }
    }

    /// <summary>
    /// A tab page that shares the dashboard's view model, keeps the region title current and
    /// reports its measured height to the shared tab transformer, so the pager can fit this tab.
    /// </summary>
    public class ServicesTabFragment : Fragment, ViewTreeObserver.IOnGlobalLayoutListener
	{
		[BindView(Resource.Id.services_linear_layout)]
		private MvxLinearLayout _servicesLinearLayout;
		[BindView(Resource.Id.region_title)]
		private TextView _regionTitle;

		private ViewPager _pager;
		private int defaultSize;


		public int DesiredHeight
		{
			get
			{
				// The view is measured at the pager's current width with a height cap of 1500
				// pixels. The result is never below the minimum pager height: with a minimum of
				// 300, a measurement of 250 gives 300 and one of 800 gives 800.
				View view = this.View;
				int measuredWidth = _pager.Width;
				// Measure the current width and allow any height
				view?.Measure(View.MeasureSpec.MakeMeasureSpec(measuredWidth, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(1500, MeasureSpecMode.AtMost));
				// Take the measurements
				int measuredHeight = this.View?.MeasuredHeight ?? 0;
				Android.Util.Log.Info("feedTab", string.Format("measuredHeight {0}", measuredHeight));
				return measuredHeight <= defaultSize ? defaultSize : measuredHeight;
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var result = base.OnCreateView(inflater, container, savedInstanceState);
			// The view model comes from the dashboard fragment in the content frame, so this tab
			// reads the same data as ServicesView.
			var mainFragment = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as ServicesView;
			if (mainFragment != null)
			{
				ViewModel = mainFragment.ViewModel;
			}
			result = this.BindingInflate(Resource.Layout.view_bind_dashboard_services, null);
            Cheeseknife.Bind(this, result);
			defaultSize = Context.Resources.GetDimensionPixelSize(Resource.Dimension.pager_min_height);
			var viewModel = ViewModel as ServicesViewModel;
			if (viewModel != null && viewModel.CatalogContainer != null)
			{
				viewModel.PropertyChanged += OnPropChanged;
				viewModel.CatalogContainer.PropertyChanged += OnPropChanged;
			}
			// The pager belongs to the parent fragment's view; DesiredHeight and OnGlobalLayout
			// read it.
			_pager = ParentFragment?.View?.FindViewById<ViewPager>(Resource.Id.feed_services_view_pager);
			UpdateRegionTitle();
			// This fragment receives every layout pass of its view, so the pager height can follow
			// content changes.
			result.ViewTreeObserver.AddOnGlobalLayoutListener(this);
			return result;
		}

		private void UpdateRegionTitle()
		{
			var viewModel = ViewModel as ServicesViewModel;
			if (viewModel != null && Activity != null)
			{
				var text = new SpannableString(!viewModel.RegionNotSelected ? string.Format(Common.StringResources.Dashboard_RegionDefined, viewModel.RegionTitle) : Common.StringResources.Dashboard_RegionNotDefined);
				if (!viewModel.RegionNotSelected)
				{
					// When a region is defined, the colored span runs from character 7 to the end
					// of the formatted title; otherwise the first 14 characters are colored.
					text.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(Activity, Resource.Color.color_primary))), 7, text.Length(), SpanTypes.InclusiveInclusive);
				}
				else
				{
					text.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(Activity, Resource.Color.color_primary))), 0, 14, SpanTypes.InclusiveInclusive);
				}
				_regionTitle.TextFormatted = text;
			}
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
		}

		private void OnPropChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "MainServices":
					break;
				case "RegionNotSelected":
				case "RegionTitle":
					UpdateRegionTitle();
					break;
			}
		}

		public void OnGlobalLayout()
		{
			if (ServicesView.TabsPageTransformer == null)
			{
				return;
			}
			// Other positions return early and leave the stored height unchanged.
			if (ServicesView.TabsPageTransformer.Position != 0 &&
				ServicesView.TabsPageTransformer.Position != 1 &&
				ServicesView.TabsPageTransformer.Position != -1)
			{
				return;
			}
			var height = DesiredHeight;
			// Slot 1 holds this tab's height, matching its place as the second page.
			ServicesView.TabsPageTransformer.DesiredHeights[1] = height;
			if (ServicesView.TabsPageTransformer.SelectedIndex == 1)
			{
				var layoutParams = _pager.LayoutParameters;
				// Assigning layout parameters causes another layout pass, which calls this method
				// again. Comparing first stops that from repeating once the height is already set.
				if (layoutParams.Height != height)
				{
					layoutParams.Height = height;
					_pager.LayoutParameters = layoutParams;
				}
			}
		}
	}
}
