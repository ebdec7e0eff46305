/*
 * Shows the support FAQ screen with a custom toolbar, a burger button with an unread badge, and a
 * search box whose query is passed to SupportViewModel. OnCreateView inflates and binds the
 * layout, wires the burger and badge, and registers a layout listener that sizes the scroll area
 * and a footer spacer. Header entries become clickable once they exist (on resume and when the
 * view model reports loaded data), and a tap scrolls to the body row whose message text matches.
 * The search menu is built in OnCreateOptionsMenu; _searchQuery tracks the last query pushed to
 * the view model, so repeats and collapses are handled consistently.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Internal;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;

using CheeseBind;
using Com.Bumptech.Glide;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;

using DrawerLayout = Android.Support.V4.Widget.DrawerLayout;
using SearchView = Android.Support.V7.Widget.SearchView;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Hosted in content_frame under either RootViewModel or UnauthorizedHostViewModel, added to
    /// the back stack and cached.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SupportViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SupportViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.SupportFragment")]
    public class SupportFragment : BusyCapableMvxFragment<SupportViewModel>, IMainMenuItem, View.IOnClickListener, MenuItemCompat.IOnActionExpandListener, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Inflated layout kept from OnCreateView; OnGlobalLayout looks up the footer spacer in it.
        /// </summary>
        private View _view;
        /// <summary>
        /// Set in OnCreateOptionsMenu; null before the menu is built.
        /// </summary>
        private SearchView _searchView;
        private IMenuItem _searchMenuItem;

        [BindView(Resource.Id.root_scroll)]
        protected NestedScrollView RootScroll;

        [BindView(Resource.Id.title_layout)]
        protected BindableLinearLayout HeaderLayout;

        [BindView(Resource.Id.anonymous_faq_body_layout)]
        protected BindableLinearLayout BodyLayout;

        [BindView(Resource.Id.app_bar_layout)]
        protected View AppBarLayout;

        [BindView(Resource.Id.write_to_support_layout)]
        protected FrameLayout WriteToSupport;

        [BindView(Resource.Id.content_layout)]
        protected LinearLayout ContentLayout;

        [BindView(Resource.Id.coordinator_layout)]
        protected CoordinatorLayout CoordinatorLayout;

        /// <summary>
        /// Layout root whose global layout events trigger the sizing in OnGlobalLayout.
        /// </summary>
        protected View _rootView;
        /// <summary>
        /// Last query pushed to the view model. It filters out repeated text changes and decides
        /// whether a collapse only clears the query.
        /// </summary>
        private string _searchQuery;

        [BindView(Resource.Id.toolbar)]
        protected Toolbar FaqToolbar { get; set; }

        [BindView(Resource.Id.burger_container)]
        protected FrameLayout BurgerContainer { get; set; }

        [BindView(Resource.Id.badge)]
        protected TextView Badge { get; set; }

        [BindView(Resource.Id.elevation_divider)]
        protected View ElevationDivider { get; set; }

        public Section Section => Section.Support;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = this.BindingInflate(Resource.Layout.SupportView, null);
            // Binding fills the [BindView] members from _view. It must come before OnClickBurger
            // and UpdateBurgerBadge, which use BurgerContainer and Badge.
            Cheeseknife.Bind(this, _view);

            // Without this, OnCreateOptionsMenu is not called and no search box appears.
            HasOptionsMenu = true;

            OnClickBurger(inflater);
            UpdateBurgerBadge();

            // On API 21 and above the divider view is hidden; below that it stays visible.
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
            {
                ElevationDivider.Visibility = ViewStates.Gone;
            }

            _rootView = _view.FindViewById(Resource.Id.rootLayout);
            // The listener is not removed, so OnGlobalLayout runs after every layout pass, not
            // just the first.
            _rootView.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            return _view;
        }

        public void OnGlobalLayout()
        {
            // The minimum height is the root height minus the app bar height. For example, a 1920
            // px root with a 168 px app bar gives 1752 px.
            RootScroll.SetMinimumHeight(_rootView.Height - AppBarLayout.Height);
            View footerView = _view.FindViewById(Resource.Id.footer_view);

            // The spacer at the end of the content is made as tall as the write-to-support block,
            // so the block's height is reserved below the last item.
            var lp = footerView.LayoutParameters;
            lp.Height = WriteToSupport.Height;
            footerView.LayoutParameters = lp;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Header children can be created by binding after the first listener pass, so
            // listeners are reattached on every resume.
            SetClickListeners();
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // When data loads, new header entries get listeners immediately, without waiting for
            // the next resume.
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
        }

        private void SetClickListeners()
        {
            // Skipped before the view model is set or before views are bound; a later resume or
            // data-loaded event fills in the listeners.
            if (ViewModel != null && HeaderLayout != null)
            {
                for (int i = 0; i < HeaderLayout.ChildCount; i++)
                {
                    var item = HeaderLayout.GetChildAt(i);
                    item.Clickable = true;
                    item.SetOnClickListener(this);
                }
            }
        }

        private void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            SetClickListeners();
        }

        public void OnClick(View v)
        {
            string text;
            // Only text headers take part; any other clicked view is ignored.
            if (v is TextView textView)
            {
                text = textView.Text;
            }
            else
            {
                return;
            }

            // The first body row whose message_text exactly equals the header text wins; no match
            // leaves the scroll unchanged.
            for (int i = 0; i < BodyLayout.ChildCount; i++)
            {
                var view = BodyLayout.GetChildAt(i);
                var element = view.FindViewById(Resource.Id.message_text) as TextView;
                if (element != null &&
                    element.Text.Equals(text))
                {
                    var windowLocation = new int[2];
                    var screenLocation = new int[2];
                    element.GetLocationInWindow(windowLocation);
                    element.GetLocationOnScreen(screenLocation);

                    var point = new Android.Graphics.Point();

                    // The offset is that of the whole row (view), not of the message text inside
                    // it, so the row's top edge lands at the top of the scroll.
                    getDeepChildOffset(RootScroll, view.Parent, view, point);

                    RootScroll.SmoothScrollTo(0, point.Y);
                    return;
                }
            }
        }

        /// <summary>
        /// Adds child.Left/Top to accumulatedOffset in place, then climbs parents until the parent
        /// is mainParent. For example, a row at Top 300 inside BodyLayout at Top 120, whose parent
        /// is RootScroll, gives Y = 420. The child must lie inside mainParent.
        /// </summary>
        private void getDeepChildOffset(ViewGroup mainParent, IViewParent parent, View child, Android.Graphics.Point accumulatedOffset)
        {
            var parentGroup = (ViewGroup)parent;
            accumulatedOffset.X += child.Left;
            accumulatedOffset.Y += child.Top;
            if (parentGroup.Equals(mainParent))
            {
                return;
            }
            getDeepChildOffset(mainParent, parentGroup.Parent, parentGroup, accumulatedOffset);
        }

        public override void SetupToolbar()
        {
            base.SetupToolbar();

            // The activity's shared toolbar is hidden so that FaqToolbar, installed as the support
            // action bar next, is the only one shown.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;

            ParentActivity.SetSupportActionBar(FaqToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            // Home/up is enabled only when the screen was opened with an "Id" parameter; with no
            // initial request or parameters it stays off.
            ParentActivity.SupportActionBar.SetHomeButtonEnabled(GetInitialRequest()?.ParameterValues?.ContainsKey("Id") ?? false);
            ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(GetInitialRequest()?.ParameterValues?.ContainsKey("Id") ?? false);
            ParentActivity.SupportActionBar.SetDisplayShowHomeEnabled(GetInitialRequest()?.ParameterValues?.ContainsKey("Id") ?? false);

            // && binds tighter than ||: the burger is hidden in tablet landscape or whenever an
            // "Id" parameter is present.
            if (AppCondition.Instance.IsTablet && AppCondition.Instance.IsLandscape ||
                (GetInitialRequest()?.ParameterValues?.ContainsKey("Id") ?? false))
            {
                BurgerContainer.Visibility = ViewStates.Gone;
            }
            else
            {
                BurgerContainer.Visibility = ViewStates.Visible;
            }
        }

        public async void UpdateBurgerBadge()
        {
            var totalCountString = "99+";
            // The badge is hidden when the total count is zero.
            Utils.SetBooleanVisibility(Badge, ViewModel.BadgeContainer.TotalCount != 0);

            // Counts below 100 are shown as digits, and anything from 100 up stays "99+". For
            // example, 7 shows "7" and 150 shows "99+".
            if (ViewModel.BadgeContainer.TotalCount < 100)
            {
                totalCountString = ViewModel.BadgeContainer.TotalCount.ToString();
            }

            Badge.Text = totalCountString;
        }

        #region OnClick

        public void OnClickBurger(LayoutInflater inflater)
        {
            var parentActivity = ParentActivity as RootView;

            // Same tablet-landscape condition under which SetupToolbar hides the burger; there no
            // drawer wiring is done.
            if (!AppCondition.Instance.IsTablet
                || !AppCondition.Instance.IsLandscape)
            {
                if (ParentActivity is RootView)
                {
                    // Each tap toggles the left drawer: it opens when closed and closes when open.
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

                    var toggle = new CustomActionBarDrawerToggle(
                      ParentActivity, parentActivity.DrawerLayout, FaqToolbar, Resource.String.burger_menu_is_opened, Resource.String.burger_menu_is_closed);

                    // The built-in drawer icon is turned off, so BurgerContainer is the only
                    // visible burger control, while the toggle still listens to drawer events.
                    toggle.DrawerIndicatorEnabled = false;
                    parentActivity.DrawerLayout?.SetDrawerListener(toggle);
                    toggle.SyncState();
                }
            }
        }
        #endregion

        public override void OnPause()
        {
            base.OnPause();
            HideKeyboardWithDelay();
        }

        #region Search
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.SearchMenu, menu);

            _searchMenuItem = menu.FindItem(Resource.Id.action_search);
            // If the view model was already searching and the item refuses to expand, the stale
            // query is cleared so the model does not stay in search state with no visible box.
            if (ViewModel.IsSearching && !_searchMenuItem.ExpandActionView())
            {
                ViewModel.SearchQuery = string.Empty;
            }

            _searchView = (SearchView)_searchMenuItem.ActionView;

            // Without an action view there is nothing to wire, so the text handlers and the expand
            // listener are skipped.
            if (_searchView == null)
            {
                return;
            }

            // Removes the width cap so the search box can span the whole toolbar.
            _searchView.MaxWidth = int.MaxValue;
            _searchView.QueryHint = StringResources.Search;

            _searchView.QueryTextSubmit += (sender, e) =>
            {
                e.Handled = true;

                HideKeyboardWithDelay();

                _searchQuery = e.Query;
                ViewModel.SearchQuery = _searchQuery;
            };

            _searchView.QueryTextChange += (sender, e) =>
            {
                e.Handled = true;

                // Blank text and text equal to the current query are not pushed, so erasing the
                // text never clears the search; clearing happens in OnMenuItemActionCollapse.
                if (!string.IsNullOrWhiteSpace(e.NewText) && e.NewText != _searchQuery)
                {
                    _searchQuery = e.NewText;
                    ViewModel.SearchQuery = _searchQuery;
                }
            };

            SetupSearchViewUnderline();

            _searchView.SetIconifiedByDefault(true);
            _searchView.Iconified = true;

            if (ViewModel.IsSearching)
            {
                // Restores the previous query into the box without submitting it again.
                _searchView.SetQuery(ViewModel.SearchQuery, false);
            }

            try
            {
                // Reads the SearchView's private hint icon by reflection and gives it zero bounds,
                // so it draws nothing; if the field is absent or not a Drawable, the error is
                // swallowed and the icon stays.
                var field = _searchView.Class.GetDeclaredField("mSearchHintIcon");
                field.Accessible = true;
                ((Android.Graphics.Drawables.Drawable)field.Get(_searchView)).SetBounds(0, 0, 0, 0);
            }
            catch (Exception)
            {
            }

            // Registered last, so collapse handling only starts once the box is fully set up.
            MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
        }

        private void SetupSearchViewUnderline()
        {
            // Tints the search plate: white background, white query text, light slate gray hint
            // and a white magnifier icon.
            View plate = _searchView.FindViewById(Resource.Id.search_plate);
            plate.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Context, Resource.Color.white)));
            plate.FindViewById<TextView>(Resource.Id.search_src_text).SetTextColor(Android.Graphics.Color.White);
            plate.FindViewById<TextView>(Resource.Id.search_src_text).SetHintTextColor(Android.Graphics.Color.LightSlateGray);
            plate.FindViewById<ImageView>(Resource.Id.search_mag_icon).Drawable.SetColorFilter(Android.Graphics.Color.White, Android.Graphics.PorterDuff.Mode.SrcAtop);
        }

        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            // With an active query, the first collapse only clears the box and the view model's
            // query and returns false to keep it expanded; the next collapse, with an empty query,
            // returns true and closes it.
            if (!string.IsNullOrWhiteSpace(_searchQuery))
            {
                _searchQuery = string.Empty;
                _searchView.SetQuery(string.Empty, false);
                HideKeyboardWithDelay();
                ViewModel.SearchQuery = _searchQuery;

                return false;
            }

            return true;
        }

        private async void HideKeyboardWithDelay()
        {
            // Waits 200 ms before hiding the keyboard. As async void, callers continue at once and
            // do not see any error.
            await System.Threading.Tasks.Task.Delay(200);
            HideKeyboard();
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            // Always allows the search item to expand.
            return true;
        }
        #endregion
    }
}
