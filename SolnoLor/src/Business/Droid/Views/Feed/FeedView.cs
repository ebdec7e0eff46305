using System;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Extensions;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using CheeseBind;
using static Android.Support.V4.Widget.DrawerLayout;
using Android.Graphics.Drawables;
using Com.Bumptech.Glide;
using Android.Graphics;
using Java.Lang.Reflect;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Graphics.Drawables.Shapes;
using Android.Support.V4.View;
using Entities = SolnoLor.Entities;
using Android.Views.InputMethods;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace SolnoLor.Business.Droid.Views.Feed
{
    [MvvmCross.Droid.Shared.Attributes.MvxFragment
        (typeof(Common.ViewModels.RootViewModel), Resource.Id.content_frame,
            false
            , ViewModelType = typeof(FeedViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class FeedView : BusyCapableMvxFragment<FeedViewModel>,
    IMainMenuItem, SwipeRefreshLayout.IOnRefreshListener,
    MenuItemCompat.IOnActionExpandListener, AdapterView.IOnItemSelectedListener, View.IOnTouchListener
    {
        #region Fields
        /// <summary>
        /// Set by a touch on the spinner so `OnItemSelected` can tell user choices from
        /// programmatic `SetSelection` calls, which also raise it.
        /// </summary>
        private bool _userSelect = false;
        private const string TAG = nameof(FeedView);
        private EndlessScrollListener _herListner;
        private CommonErrorDecor _lastError;
        private FeedFilterAdapter _spinnerAdapter;
        private FeedViewAdapter _feedViewAdapter;
        private SearchView _searchView;
        private IMenuItem _searchMenuItem;
        /// <summary>
        /// Holds the last submitted query; it is null or empty when nothing is pending, and
        /// `OnMenuItemActionCollapse` reads it to decide whether to cancel a collapse.
        /// </summary>
        private string _searchQuery = null;
        public const int BUTTON_LAYOUT_HEIGHT = 207;
        private View _blockView;
        #endregion

        #region Locals
        [BindView(Resource.Id.feedList)]
        protected RecyclerView RecyclerFeed;
        [BindView(Resource.Id.swipeRefreshLayout)]
        protected SwipeRefreshLayout SwipeRefreshLayout;
        [BindView(Resource.Id.swipeRefreshLayoutEmpty)]
        protected SwipeRefreshLayout SwipeRefreshLayoutEmpty;
        [BindView(Resource.Id.feed_filter_spinner)]
        protected Spinner SpinnerView;
        [BindView(Resource.Id.root_layout)]
        protected CoordinatorLayout CoordinatorLayout;
        [BindView(Resource.Id.buttonsLayout)]
        protected RelativeLayout BottomButtonsLayout;
        [BindView(Resource.Id.errorLayout)]
        protected LinearLayout ErrorLayout { get; set; }
        [BindView(Resource.Id.errorTitle)]
        protected TextView ErrorTitle { get; set; }
        [BindView(Resource.Id.errorMessage)]
        protected TextView ErrorMessage { get; set; }
        [BindView(Resource.Id.errorImage)]
        protected ImageView ErrorImage { get; set; }
        [BindView(Resource.Id.repeatButton)]
        protected Button RepeatButton { get; set; }
        [BindView(Resource.Id.feed_toolbar)]
        protected Toolbar FeedToolbar { get; set; }
        [BindView(Resource.Id.header_burger_container)]
        protected FrameLayout BurgerContainer { get; set; }
        [BindView(Resource.Id.back_arrow)]
        protected FrameLayout BackArrowButton { get; set; }
        [BindView(Resource.Id.badge)]
        protected TextView Badge { get; set; }
        #endregion


        #region IMainMenuItem implementation
        public Common.ViewModels.Common.Section Section { get { return Common.ViewModels.Common.Section.Feed; } }
        #endregion

        #region Overrided methods
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            this.HasOptionsMenu = true;

            var ig = this.BindingInflate(Resource.Layout.feed_view, null);
            Cheeseknife.Bind(this, ig);
            OnClickBurger(inflater);
            UpdateBurgerBadge();

            if (FeedToolbar != null)
            {
                // Replaces the bound `SpinnerView` with the spinner found inside the toolbar.
                SpinnerView = FeedToolbar.FindViewById<Spinner>(Resource.Id.feed_filter_spinner);

                if (ViewModel != null)
                {
                    // The adapter gets a delegate so it reads the spinner's selected position when
                    // needed instead of a copied value.
                    _spinnerAdapter = new FeedFilterAdapter(() => GetCurrentSelectedItemPosition(), ViewModel.GetOptionsFeed());
                    this.SpinnerView.Adapter = _spinnerAdapter;
                    this.SpinnerView.SetOnTouchListener(this);
                    this.SpinnerView.OnItemSelectedListener = this;
                }
            }

            // Pan mode moves the window when the keyboard opens instead of resizing the layout.
            Activity.Window?.SetSoftInputMode(SoftInput.AdjustPan);

            if (SwipeRefreshLayout != null)
            {
                SwipeRefreshLayout.SetOnRefreshListener(this);
                // Both refresh layouts use the same four colors from `ColorShemeHelper`.
                SwipeRefreshLayout.SetColorSchemeColors(new int[]
                {
                        ColorShemeHelper.Colors[0],
                        ColorShemeHelper.Colors[1],
                        ColorShemeHelper.Colors[2],
                        ColorShemeHelper.Colors[3],
                });
            }

            if (this.SwipeRefreshLayoutEmpty != null)
            {
                this.SwipeRefreshLayoutEmpty.SetOnRefreshListener(this);
                this.SwipeRefreshLayoutEmpty.SetColorSchemeColors(
                new int[]
                {
                    ColorShemeHelper.Colors[0],
                    ColorShemeHelper.Colors[1],
                    ColorShemeHelper.Colors[2],
                    ColorShemeHelper.Colors[3],
                });
            }

            if (RecyclerFeed != null)
            {
                // Must run before `CreateAdapter`, because the adapter is handed `_herListner`,
                // which is created here; without a recycler it receives null.
                SetLinearLayoutManager();
            }

            CreateAdapter();
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            {
                // The block view is shown and the toolbar hidden whenever the view model raises
                // `ShowBlockViewEmployeeAccess`; the event argument is ignored.
                _blockView = ig.FindViewById<View>(Resource.Id.employes_access_view);
                ViewModel.ShowBlockViewEmployeeAccess += b =>
                {
                    _blockView.Visibility = ViewStates.Visible;
                    FeedToolbar.Visibility = ViewStates.Gone;
                };
            }
            return ig;
        }




        public override void OnResume()
        {
            base.OnResume();
            Log.Debug(TAG, nameof(OnResume));
            // Resyncs the adapter and spinner with the view model's current items each time the
            // fragment returns to the foreground.
            UpdateAdapter();
        }


        #endregion

        #region Search methods
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.textsearch_menu, menu);

            _searchMenuItem = menu.FindItem(Resource.Id.action_search);
            _searchView = (SearchView)_searchMenuItem.ActionView;
            _searchView.QueryHint = this.Resources.GetString(Resource.String.searchHint);
            _searchView.QueryTextSubmit += OnQuerySubmit;
            _searchView.SetIconifiedByDefault(true);
            _searchView.Iconified = true;
            _searchView.MaxWidth = Int32.MaxValue;
            // Clearing the text resets both the view model's search and the stored query, then
            // reloads the unfiltered feed; the search hint is raised on every change.
            _searchView.QueryTextChange += (sender, e) =>
            {
                if (string.IsNullOrEmpty(e.NewText))
                {
                    ViewModel.SearchText = null;
                    _searchQuery = null;
                    ViewModel.RefreshCommand.Execute();
                }
                ViewModel.RaiseSearchHint();
            };

            setupSearchViewUnderline();

            // Remove icon from hint
            try
            {
                // Reads the private hint-icon field by reflection and gives it zero bounds so it
                // draws nothing. Any failure is swallowed and leaves the icon as it was.
                Java.Lang.Reflect.Field field = _searchView.Class.GetDeclaredField("mSearchHintIcon");
                field.Accessible = true;
                var iconDrawable = (Drawable)field.Get(_searchView);
                iconDrawable.SetBounds(0, 0, 0, 0);
            }
            catch (Exception) { }

            MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
        }

        private void setupSearchViewUnderline()
        {
            // Colors the search plate background and tints the magnifier icon white; both views
            // are looked up by id inside the search view.
            var underline = ((View)_searchView).FindViewById(Resource.Id.search_plate);

            underline
                .SetBackgroundColor
                (
                    new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.feedSearchUnderline))
                );

            var magIcon = ((View)_searchView).FindViewById<ImageView>(Resource.Id.search_mag_icon);
            magIcon.Drawable.SetColorFilter(Android.Graphics.Color.White, PorterDuff.Mode.SrcAtop);
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);
            if (ViewModel != null)
            {
                // `LastFeedUnreadFilter` is nullable, so the unread toggle is only overwritten
                // once a value has been saved by `SaveFilter`.
                if (Settings.LastFeedUnreadFilter != null)
                {
                    ViewModel.ViewOnlyUnread = (bool)Settings.LastFeedUnreadFilter;
                }
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            var request = GetInitialRequest();

            FeedType parsedFilter;

            // Example: a request carrying filter=X that parses as a `FeedType` selects X's spinner
            // index. If the view model's filter differs, it is set, and its property-change
            // handler reselects the spinner. An unparsable or absent value falls to the else
            // branch.
            if (request?.ParameterValues != null && request.ParameterValues.ContainsKey("filter")
                && Enum.TryParse(request.ParameterValues["filter"], out parsedFilter))
            {
                SpinnerView.SetSelection(_spinnerAdapter.Objects.GetIndex(parsedFilter));
                if (ViewModel.CurrentFilter != parsedFilter)
                {
                    ViewModel.CurrentFilter = parsedFilter;
                    return;
                }
            }
            else
            {
                // Selects without animation, taking the index from the adapter's options.
                this.SpinnerView.SetSelection(this._spinnerAdapter.Objects.GetIndex(this.ViewModel.CurrentFilter), false);
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt("current_filter", (int)ViewModel.CurrentFilter);
            SaveFilter();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                // Detaching both handlers keeps the view model from calling into a destroyed view
                // hierarchy.
                ViewModel.RefreshComplete -= this.RefreshCompleteHandler;
            }
            SaveFilter();
        }

        /// <summary>
        /// Called from both `OnSaveInstanceState` and `OnDestroyView`; it persists the filter that
        /// `OnStart` and `OnViewStateRestored` later read back.
        /// </summary>
        private void SaveFilter()
        {
            if (ViewModel != null)
            {
                Settings.LastFeedFilter = ViewModel.CurrentFilter;
                Settings.LastFeedUnreadFilter = ViewModel.ViewOnlyUnread;
            }
        }

        private int GetCurrentSelectedItemPosition() => this.SpinnerView.SelectedItemPosition;

        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            // Returning false suppresses the collapse. The first collapse after a submit puts the
            // query back into the box unsubmitted, clears `_searchQuery` and keeps search open.
            // The next collapse takes the lower path, clearing the view model's search and
            // refreshing unless it was already empty.
            if (!string.IsNullOrWhiteSpace(_searchQuery))
            {
                _searchView.SetQuery(_searchQuery, false);
                _searchQuery = string.Empty;

                HideKeyboardWithDelay();
                return false;
            }

            _searchQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(ViewModel?.SearchText)) return true;
            ViewModel.SearchText = string.Empty;
            ViewModel.RefreshCommand.Execute();
            return true;
        }

        private async void HideKeyboardWithDelay()
        {
            // The 200 ms delay lets the action view finish handling the suppressed collapse before
            // the keyboard is hidden.
            await Task.Delay(200);
            HideKeyboard();
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            return true;
        }

        private void OnQuerySubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            // Marking the event handled stops the search view's default submit handling; the query
            // is stored before the null check so `OnMenuItemActionCollapse` can still restore it.
            e.Handled = true;
            _searchQuery = e.Query;
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.SearchText = e.Query;
            ViewModel.RefreshCommand.Execute();
        }

        #endregion

        public bool OnTouch(View v, MotionEvent e)
        {
            _userSelect = true;

            // Returning false lets the spinner still handle the touch and open its dropdown.
            return false;
        }

        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            // The flag is consumed here, so only the first selection after a touch runs an
            // option's action.
            if (!_userSelect) return;
            _userSelect = false;
            try
            {
                // Each adapter entry's value carries the action that applies the option;
                // afterwards an open search is closed. Exceptions are swallowed.
                var key = _spinnerAdapter.Objects.ElementAt(position);
                key.Value.Action();
                if (_searchView == null || _searchMenuItem == null)
                    return;
                _searchView.Iconified = true;
                _searchMenuItem.CollapseActionView();
            }
            catch (Exception)
            {
            }
        }

        public void OnNothingSelected(AdapterView parent)
        {
        }

        public override void SetupToolbar()
        {
            base.SetupToolbar();
            // Hides the activity's own toolbar and installs `FeedToolbar` as the support action
            // bar, with the title off.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;
            ParentActivity.SetSupportActionBar(FeedToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            var dictParametr = GetInitialRequest()?.ParameterValues;
            // With a non-empty "Id" parameter the burger is shown; otherwise the back arrow is
            // shown and presses back on the parent activity.
            if (dictParametr != null && dictParametr.ContainsKey("Id") && !dictParametr["Id"].IsNullOrEmpty())
            {
                BackArrowButton.Visibility = ViewStates.Gone;
                BurgerContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                BackArrowButton.Visibility = ViewStates.Visible;
                BurgerContainer.Visibility = ViewStates.Gone;
                BackArrowButton.Click += (s, e) =>
                {
                    ParentActivity.OnBackPressed();
                };
            }
        }

        public void UpdateBurgerBadge()
        {
            // Example: an `UnreadCount` of 0 hides the badge, 42 shows "42", and 100 or 150 show
            // "99+".
            var count = "99+";

            Utils.SetBooleanVisibility(Badge, ViewModel.UnreadCount != 0);

            if (ViewModel.UnreadCount < 100)
            {
                count = ViewModel.UnreadCount.ToString();
            }

            Badge.Text = count;
        }

        public void OnClickBurger(LayoutInflater inflater)
        {
            var rootActivity = this.ParentActivity as RootView;
            // Wiring is skipped on landscape tablets and when the parent is not a `RootView`; the
            // burger click toggles the left drawer open or closed.
            if (!(AppCondition.Instance.IsTablet && AppCondition.Instance.IsLandscape))
            {
                if (this.ParentActivity is RootView)
                {
                    BurgerContainer.Click += (sender, e) =>
                    {
                        if (!rootActivity.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                        {
                            rootActivity.DrawerLayout.OpenDrawer((int)GravityFlags.Left);
                        }
                        else
                        {
                            rootActivity.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
                        }
                    };

                    var toggle = new CustomActionBarDrawerToggle(ParentActivity, rootActivity.DrawerLayout, this.FeedToolbar, Resource.String.menu_burger_open, Resource.String.menu_burger_close);
                    // With the indicator disabled, the toggle only listens to the drawer; the
                    // burger container provides the visible button.
                    toggle.DrawerIndicatorEnabled = false;
                    rootActivity.DrawerLayout?.SetDrawerListener(toggle);
                    toggle.SyncState();
                }
            }
        }

        public override void OnHideBlockingPopup(object sender, EventArgs eventArgs)
        {
            base.OnHideBlockingPopup(sender, eventArgs);
            try
            {
                if (this.ErrorLayout.Visibility == ViewStates.Visible)
                {
                    this.ErrorLayout.Visibility = ViewStates.Gone;
                    // Re-raising `HasUnreaded` makes `ViewModel_PropertyChanged` recompute the
                    // bottom buttons, which stay hidden while the error layout is visible.
                    this.ViewModel.RaisePropertyChanged(() => this.ViewModel.HasUnreaded);
                }
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        public override void ShowBlockingView(object sender, CommonErrorDecor e)
        {
            try
            {
                // Shows the error layout and hides both refresh layouts, the list and the bottom
                // buttons. The title is hidden when empty, and any exception is only logged.
                _lastError = e;
                this.ErrorLayout.Visibility = ViewStates.Visible;
                this.SwipeRefreshLayout.Visibility = ViewStates.Gone;
                SwipeRefreshLayoutEmpty.Visibility = ViewStates.Gone;
                RecyclerFeed.Visibility = ViewStates.Gone;
                BottomButtonsLayout.Visibility = ViewStates.Gone;
                ErrorTitle.Text = e.Title;
                ErrorTitle.Visibility = e.Title.HasValue() ? ViewStates.Visible : ViewStates.Gone;
                var message = e.Message;
                // One exact message is replaced by the same text with a line break inserted; other
                // messages pass through unchanged.
                if (message.Equals("Проверьте подключение к интернету и попробуйте ещё раз"))
                {
                    message = "Проверьте подключение к интернету \n и попробуйте ещё раз";
                }
                ErrorMessage.Text = message;
                // Error code "1001" loads the `error_noconnection` drawable; any other code loads
                // `error_servererror`.
                Glide.With(this).Load(e.ErrorCode == "1001" ? Resource.Drawable.error_noconnection : Resource.Drawable.error_servererror).Into(ErrorImage);
            }
            catch (Exception ex)
            {
                Log.Debug("ErrorMessageView", ex.Message);
            }
        }

        public override void HideBlockingView()
        {
            try
            {
                if (this.ErrorLayout.Visibility == ViewStates.Visible)
                {
                    this.ErrorLayout.Visibility = ViewStates.Gone;
                }

                // Chooses the populated or empty refresh layout from the current items before the
                // recycler is shown again.
                UpdateViewsVisibility();
                RecyclerFeed.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        public override void OnViewModelSet()
        {
            Log.Debug(TAG, nameof(OnViewModelSet));
            base.OnViewModelSet();
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.CurrentFilter):
                    // Keeps the spinner in step with filter changes made outside the spinner, and
                    // clears any error view for the new filter.
                    this.SpinnerView.SetSelection(ViewModel.GetOptionsFeed().GetIndex(ViewModel.CurrentFilter));
                    this.HideBlockingView();
                    break;
                case nameof(ViewModel.FeedItems):
                    UpdateAdapter();
                    break;
                case nameof(ViewModel.IsDisclaimerVisible):
                    UpdateViewsVisibility();
                    break;
                case nameof(ViewModel.UnreadCount):
                    UpdateBurgerBadge();
                    break;
                case nameof(ViewModel.HasUnreaded):
                    if (this.ErrorLayout.Visibility == ViewStates.Visible)
                    {
                        BottomButtonsLayout.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        Utils.SetBooleanVisibility(BottomButtonsLayout, ViewModel.HasUnreaded);
                    }
                    break;
            }
        }

        private void UpdateViewsVisibility()
        {
            // Null or zero items show the empty refresh layout and hide the main one; otherwise
            // the reverse.
            var isFeedEmpty = ViewModel?.FeedItems == null || ViewModel.FeedItems.Count == 0;
            if (this.SwipeRefreshLayoutEmpty != null)
                Utils.SetBooleanVisibility(this.SwipeRefreshLayoutEmpty, isFeedEmpty);
            if (this.SwipeRefreshLayout != null)
                Utils.SetBooleanVisibility(this.SwipeRefreshLayout, !isFeedEmpty);
        }

        private void SetLinearLayoutManager()
        {
            var layoutManager = new RecyclerViewFixLayoutManager(this.ParentActivity);
            RecyclerFeed.SetLayoutManager(layoutManager);
            _herListner = new EndlessScrollListener(layoutManager);
            // Reaching the end of the list requests the next portion only while the view model
            // reports `CanLoadMore`.
            _herListner.OnEnd += (sender, e) =>
            {
                if (ViewModel.CanLoadMore)
                {
                    ViewModel.LoadFeedPortionCommand.Execute();
                }
            };
            RecyclerFeed.AddOnScrollListener(_herListner);
        }

        private void CreateAdapter()
        {
            Log.Debug(TAG, nameof(CreateAdapter));
            // With no view model no adapter is created, and `UpdateAdapter` then returns early on
            // every call.
            if (ViewModel == null)
            {
                return;
            }

            _feedViewAdapter = new FeedViewAdapter(this.ViewModel, this.RecyclerFeed, this._herListner, this.BindingContext as IMvxAndroidBindingContext);
            RecyclerFeed.SetAdapter(_feedViewAdapter);
            UpdateViewsVisibility();
        }
        /// <summary>
        /// Example: the count starts at 7; if `GetOptionsFeed` returns 6 options, the spinner is
        /// reselected for `CurrentFilter` and 6 is stored. Later calls with 6 options leave the
        /// selection alone.
        /// </summary>
        private int _lastSpinnerObjCount = 7;
        private void UpdateAdapter()
        {
            Log.Debug(TAG, nameof(UpdateAdapter));
            if (ViewModel?.FeedItems == null || _feedViewAdapter == null)
                return;

            this._feedViewAdapter.SetItems(ViewModel.FeedItems);
            // Spinner options are rebuilt from the view model on every update, because the option
            // list can change with the feed.
            this._spinnerAdapter.Objects = this.ViewModel.GetOptionsFeed();
            if (this._lastSpinnerObjCount != this._spinnerAdapter.Objects.Count)
            {
                this.SpinnerView.SetSelection(this._spinnerAdapter.Objects.GetIndex(this.ViewModel.CurrentFilter));
                this._lastSpinnerObjCount = this._spinnerAdapter.Objects.Count;
            }
            UpdateViewsVisibility();
        }

        public void OnRefresh()
        {
            if (ViewModel == null)
            {
                return;
            }
            // The view model's own busy indicator is suppressed while the swipe spinner shows;
            // `RefreshCompleteHandler` restores it.
            ViewModel.CanShowIndicator = false;
            ViewModel.RefreshComplete += RefreshCompleteHandler;

            ViewModel.RefreshCommand.Execute();
        }

        private void RefreshCompleteHandler(object sender, bool e)
        {
            // Restores the indicator and stops the spinner on both refresh layouts, since either
            // may have started the refresh.
            if (this.ViewModel != null)
                this.ViewModel.CanShowIndicator = true;

            if (this.SwipeRefreshLayout != null)
            {
                this.SwipeRefreshLayout.Refreshing = false;
            }

            if (this.SwipeRefreshLayoutEmpty != null)
            {
                this.SwipeRefreshLayoutEmpty.Refreshing = false;
            }
        }
    }
}
