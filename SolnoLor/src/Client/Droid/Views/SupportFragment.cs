/*
 * Support/FAQ screen. A header row of category labels scrolls a body list to the matching category
 * section, and a toolbar search box feeds the view model's SearchQuery. Header children get click
 * listeners on resume and after each data load. A change to the view model's SelectedCategory
 * scrolls to that category after a short delay. The toolbar replaces the activity's own toolbar. A
 * burger button toggles the left drawer when the host is a RootView and the device is not a tablet
 * in landscape. An unread-count badge is filled asynchronously when the view is created.
 */
using Android.Graphics;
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
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.StaticExtensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities;
using SearchView = Android.Support.V7.Widget.SearchView;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// The same fragment is registered under two hosts, the unauthorized host and the root view
    /// model, so the support screen can be opened from either.
    /// </summary>
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SupportViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SupportViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.SupportFragment")]
    public class SupportFragment : BusyCapableMvxFragment<SupportViewModel>, IMainMenuItem, View.IOnClickListener, MenuItemCompat.IOnActionExpandListener, SearchView.IOnQueryTextListener
    {

        /// <summary>
        /// Scroll container that category scrolling moves. It is also the top ancestor at which
        /// GetDeepChildOffset stops.
        /// </summary>
        [BindView(Resource.Id.multi_targeted_scroll)]
        protected NestedScrollView RootScroll;

        /// <summary>
        /// Each child of this layout is treated as a category link. Only TextView children lead to
        /// a scroll (see OnClick).
        /// </summary>
        [BindView(Resource.Id.header_layout)]
        protected BindableLinearLayout HeaderLayout;

        /// <summary>
        /// Each child is one category section. It is matched by the text of its category_title
        /// view.
        /// </summary>
        [BindView(Resource.Id.body_layout)]
        protected BindableLinearLayout BodyLayout;

        [BindView(Resource.Id.app_bar_layout)]
        protected View AppBarLayout;

        [BindView(Resource.Id.main_content)]
        protected CoordinatorLayout CoordinatorLayout;

        [BindView(Resource.Id.toolbar_faq)]
        protected Toolbar FaqToolbar { get; set; }

        [BindView(Resource.Id.burgerContainer)]
        protected FrameLayout BurgerContainer { get; set; }

        [BindView(Resource.Id.badge)]
        protected TextView Badge { get; set; }

        private View _view;
        private SearchView _searchView;
        private IMenuItem _searchMenuItem;
        /// <summary>
        /// True only between OnPrepareOptionsMenu and the next OnPause. Text changes outside that
        /// window are not passed to the view model.
        /// </summary>
        private bool _searchViewReady;

        public Section Section => Section.Support;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            // The base view is discarded in favour of the bound support layout. Cheeseknife must
            // bind against this view before the burger and badge code uses the bound fields.
            _view = this.BindingInflate(Resource.Layout.view_support_fragment, null);
            Cheeseknife.Bind(this, _view);
            // Without this flag the fragment's OnCreateOptionsMenu and OnPrepareOptionsMenu are
            // not called, and the search box never appears.
            HasOptionsMenu = true;
            OnClickBurger(inflater);
            UpdateBurgerBadge();
            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Listeners are set again on each resume because header children may have been
            // re-created by binding while the fragment was away.
            SetClickListeners();
        }

        public override void OnPause()
        {
            base.OnPause();
            _searchViewReady = false;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Both handlers are attached once the view model exists. Data load re-wires header
            // clicks, and SelectedCategory changes trigger the scroll.
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void SetClickListeners()
        {
            // Called from both resume and data load, so either may run before the view model or
            // the bound header exists. In that case it does nothing.
            if (ViewModel == null || HeaderLayout == null) return;

            for (var i = 0; i < HeaderLayout.ChildCount; i++)
            {
                var child = HeaderLayout.GetChildAt(i);
                child.Clickable = true;
                child.SetOnClickListener(this);
            }
        }

        private void ViewModel_OnDataLoaded(object sender, System.EventArgs e)
        {
            SetClickListeners();
        }

        private async void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(ViewModel.SelectedCategory)))
            {
                // The scroll runs 300 ms after the property change, not while the change
                // notification is still being handled.
                await System.Threading.Tasks.Task.Delay(300);
                ScrollToTargetCategory();
            }
        }

        public void OnClick(View v)
        {
            var categoryName = string.Empty;
            // The tapped view's text is used as the category name. A tap on a non-TextView child
            // does nothing.
            if (v is TextView text)
            {
                categoryName = text.Text;
            }
            else
            {
                return;
            }

            ScrollToCategoryByName(categoryName);
        }

        private void ScrollToCategoryByName(string categoryName)
        {
            // An empty name never matches, so no search through the body children is made.
            if (string.IsNullOrEmpty(categoryName)) return;

            for (var i = 0; i < BodyLayout.ChildCount; i++)
            {
                var view = BodyLayout.GetChildAt(i);
                // Body children without a category_title TextView are skipped.
                if (!(view.FindViewById(Resource.Id.category_title) is TextView titleView)) continue;

                // The match is exact and case-sensitive. Only the first matching section is
                // scrolled to, because of the break.
                if (titleView.Text.Equals(categoryName))
                {
                    var location = new int[2];
                    int[] locationd = new int[2];
                    titleView.GetLocationInWindow(location);
                    titleView.GetLocationOnScreen(locationd);

                    var r = new Point();
                    // The offset is measured from the section view itself up through its
                    // ancestors, not from the title inside it. The scroll therefore lands on the
                    // section's top edge.
                    GetDeepChildOffset(RootScroll, view.Parent, view, r);

                    RootScroll.SmoothScrollTo(0, r.Y);
                    break;
                }
            }
        }

        private void ScrollToTargetCategory()
        {
            if (ViewModel.SelectedCategory != null)
            {
                // The scroll first jumps toward the top and then scrolls to the category.
                RootScroll.SmoothScrollTo(0, 0);
                ScrollToCategoryByName(ViewModel.SelectedCategory.Title);
                // CategoryCode is cleared after the scroll. SelectedCategory itself is left
                // unchanged.
                ViewModel.CategoryCode = string.Empty;
            }
        }

        private void GetDeepChildOffset(ViewGroup mainParent, IViewParent parent, View child, Point accumulatedOffset)
        {
            // Adds the child's Left/Top, then repeats with the parent as the new child until the
            // parent equals mainParent. Example: a section at Top 40 inside a layout at Top 100
            // directly in the scroll view gives Y = 140. Every ancestor up to mainParent must be a
            // ViewGroup, or the cast throws.
            var parentGroup = (ViewGroup)parent;
            accumulatedOffset.X += child.Left;
            accumulatedOffset.Y += child.Top;
            if (parentGroup.Equals(mainParent))
            {
                return;
            }

            GetDeepChildOffset(mainParent, parentGroup.Parent, parentGroup, accumulatedOffset);
        }

        public override void SetupToolbar()
        {
            base.SetupToolbar();
            // Hides the activity's toolbar and installs this fragment's FAQ toolbar as the support
            // action bar. The activity is flagged as showing a custom toolbar.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;
            ParentActivity.SetSupportActionBar(FaqToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);
            // When the opening request carries an ID parameter, the home/up buttons are disabled
            // and the burger is hidden. Without it, both are shown.
            ParentActivity.SupportActionBar.SetHomeButtonEnabled(!GetInitialRequest().ParameterValues.ContainsKey(Common.Navigation.NavigationKeys.ID));
            ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(!GetInitialRequest().ParameterValues.ContainsKey(Common.Navigation.NavigationKeys.ID));
            ParentActivity.SupportActionBar.SetDisplayShowHomeEnabled(!GetInitialRequest().ParameterValues.ContainsKey(Common.Navigation.NavigationKeys.ID));
            BurgerContainer.Visibility = GetInitialRequest().ParameterValues.ContainsKey(Common.Navigation.NavigationKeys.ID) ? ViewStates.Gone : ViewStates.Visible;
        }

        public async void UpdateBurgerBadge()
        {
            // Example: a count of 0 hides the badge; 42 shows "42"; 100 or more shows "99+".
            var unreadFeedsCountView = "99+";
            // The badge is updated only after the counter has loaded. Because the method is async
            // void, OnCreateView returns before this happens.
            await ViewModel.LoadUnreadCounter();
            Utils.SetBooleanVisibility(Badge, ViewModel.UnreadFeedsCount != 0);
            if (ViewModel.UnreadFeedsCount < 100)
            {
                unreadFeedsCountView = ViewModel.UnreadFeedsCount.ToString();
            }
            Badge.Text = unreadFeedsCountView;
        }

        public void OnClickBurger(LayoutInflater inflater)
        {
            // rootView is null when the host is not a RootView. It is only used inside the
            // matching type check.
            var rootView = ParentActivity as RootView;

            // On a tablet in landscape the burger gets no click handler or drawer toggle.
            if (!AppCondition.Instance.IsTablet || !AppCondition.Instance.IsLandscape)
            {
                if (ParentActivity is RootView)
                {
                    // A tap on the burger opens the left drawer if it is closed and closes it if
                    // it is open.
                    BurgerContainer.Click += (sender, e) =>
                    {
                        if (!rootView.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                        {
                            rootView.DrawerLayout.OpenDrawer((int)GravityFlags.Left);
                        } else
                        {
                            rootView.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
                        }
                    };
                    var drawerToggleCategory = new CustomActionBarDrawerToggle(ParentActivity, rootView.DrawerLayout, FaqToolbar, Resource.Drawable.drawer, Resource.String.app_name);
                    // The toggle's own indicator is turned off, so the burger container is the
                    // visible control. The toggle is still set as the drawer listener and its
                    // state is synced.
                    drawerToggleCategory.DrawerIndicatorEnabled = false;
                    rootView.DrawerLayout?.SetDrawerListener(drawerToggleCategory);
                    drawerToggleCategory.SyncState();
                }
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.search_view_menu, menu);
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            // The item and its SearchView are looked up again each time the menu is prepared. They
            // come from the search menu inflated in OnCreateOptionsMenu.
            _searchMenuItem = menu.FindItem(Resource.Id.action_back_search);
            _searchView = (SearchView)_searchMenuItem.ActionView;
            _searchView.PrepareSearchViews();
            _searchView.QueryHint = GetString(Resource.String.action_support_search_placeholder);
            // If the view model was already searching, the search box is expanded again and the
            // saved query is put back without submitting it. Focus is cleared so the keyboard does
            // not open.
            if (ViewModel.IsSearching)
            {
                _searchMenuItem.ExpandActionView();
                if (!string.IsNullOrEmpty(ViewModel.SearchQuery))
                {
                    UpdateQueryText();
                    _searchView.ClearFocus();
                }
            }
            // The query listener is attached only after the saved query has been written back.
            // Restoring the text therefore does not feed it to the view model again.
            _searchView.SetOnQueryTextListener(this);
            MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
            // From here on, typed text updates the view model.
            _searchViewReady = true;
            base.OnPrepareOptionsMenu(menu);
        }

        private void UpdateQueryText()
        {
            if (_searchView != null && ViewModel != null)
            {
                _searchView.SetQuery(ViewModel.SearchQuery, false);
            }
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            // Returning true lets the search item expand and collapse normally. Neither action has
            // any other effect.
            return true;
        }

        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            return true;
        }

        public bool OnQueryTextChange(string newText)
        {
            // Returning false while not ready leaves the change to the SearchView's default
            // handling.
            if (_searchViewReady)
            {
                ViewModel.SearchQuery = newText;
                return true;
            }
            return false;
        }

        public bool OnQueryTextSubmit(string query)
        {
            // Searching happens as the text changes. On submit the keyboard is only hidden, and
            // the event is reported as handled.
            HideKeyboard();
            return true;
        }
    }
}
