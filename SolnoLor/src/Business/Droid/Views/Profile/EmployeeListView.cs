/*
 * Shows a paged, searchable and filterable list of employees in a RecyclerView. The adapter reads
 * straight from the view model, and this view refreshes it and toggles an empty-state layout
 * whenever Items changes. A scroll listener asks the view model for the next page near the end of
 * the list. The toolbar search view sends queries of two or more characters to the view model. A
 * menu lets chiefs pick one of three power-of-attorney filters. Handlers attached in OnStart are
 * removed in OnStop, and the search view and menu items exist only after OnCreateOptionsMenu has
 * run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Orgs;
using Android.Content;
using Android.Content.PM;
using CheeseBind;
using Java.Lang;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Util;
using SearchView = Android.Support.V7.Widget.SearchView;


namespace SolnoLor.Business.Droid.Views.Profile
{
    /// <summary>
    /// Hosted in content_frame under RootViewModel, added to the back stack and cacheable. It also
    /// listens to the search item's expand and collapse to show or hide the bottom button.
    /// </summary>
    [MvxFragmentAttribute(typeof (RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof (EmployeeListViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class EmployeeListView : BusyCapableMvxFragment<EmployeeListViewModel>, MenuItemCompat.IOnActionExpandListener
    {
        private const string TAG = "EmployeeListView";

        #region Bindings

        [BindView(Resource.Id.page_title)]
        protected TextView ToolbarTitle { get; set; }

        [BindView(Resource.Id.toolbar)]
        protected Android.Support.V7.Widget.Toolbar EmployeeToolbar { get; set; }

        [BindView(Resource.Id.tb_title)]
        protected TextView TitleTv;

        [BindView(Resource.Id.profileEmployeeListItems)]
        protected RecyclerView ListView;

        [BindView(Resource.Id.toolbarBackArrow)]
        protected FrameLayout BackArrowButton { get; set; }

        #region Empty State

        [BindView(Resource.Id.profileEmployeeListEmpty)]
        protected LinearLayout EmptyLayout;

        #endregion

        #region Bottom Button

        [BindView(Resource.Id.profileEmployeeListBottomButton)]
        protected LinearLayout BottomButton;

        #endregion

        #endregion

        #region View Fields

        /// <summary>
        /// Set in OnCreateOptionsMenu; null before the menu is created, which is why OnStart and
        /// OnStop check it.
        /// </summary>
        private SearchView _searchView;
        private IMenuItem _searchMenuItem;

        /// <summary>
        /// Menu items for the filter submenu; _filter stays null until the menu exists, and
        /// UpdateSelectedIconFilter uses that as its guard.
        /// </summary>
        private IMenuItem _filter, _filterAll, _filterPowerOfAttorneyAll, _filterWithoutPowerOfAttorney;

        /// <summary>
        /// Local copy of the query. It only reaches the view model once it has at least two
        /// characters, or when it is cleared.
        /// </summary>
        private string _searchQuery;

        private EmployeeAdapter _adapter;
        private RecyclerScrollListener _scrollListener;
        private LinearLayoutManager _manager;

        /// <summary>
        /// Set by the first back-arrow tap so later taps do nothing. Setup resets it only when the
        /// view is created again.
        /// </summary>
        private bool _actionInWork;

        #endregion

        #region Overrides

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is replaced by the bound layout; Setup needs the BindView fields, so
            // it must run after Cheeseknife.Bind.
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            ParentActivity?.Window.SetSoftInputMode(SoftInput.AdjustResize);
            HasOptionsMenu = true;
            view = this.BindingInflate(Resource.Layout.profile_employee_list, null);
            Cheeseknife.Bind(this, view);
            Setup();
            // Created here but attached to the RecyclerView only in OnStart, so scroll-driven
            // paging works only while the fragment is started.
            _scrollListener = new RecyclerScrollListener();
            return view;
        }

        private void Setup()
        {
            // The adapter gets the view model itself, not a copy of the items, so
            // NotifyDataSetChanged is enough to show new Items.
            _adapter = new EmployeeAdapter(ViewModel);
            ListView.SetAdapter(_adapter);
            _manager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager(_manager);
            UpdateEmptyState();
            _actionInWork = false;
        }

        private void UpdateEmptyState()
        {
            // A null list and an empty list both count as empty and show the placeholder.
            if (ViewModel.Items == null || ViewModel.Items.Count == 0)
            {
                EmptyLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                EmptyLayout.Visibility = ViewStates.Gone;
            }
        }

        public override void SetupToolbar()
        {
            // Swaps the activity's shared toolbar for this layout's toolbar and shows the title in
            // the custom page_title TextView.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;
            ParentActivity.SetSupportActionBar(EmployeeToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);
            BackArrowButton.Click += (s, e) =>
            {
                // Ignores repeated taps so OnBackPressed is not called twice, which could pop more
                // than this screen.
                if (_actionInWork)
                {
                    return;
                }
                _actionInWork = true;
                ParentActivity.OnBackPressed();
            };
            ToolbarTitle.Text = GetPageTitle();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Inflates the search and filter menu and keeps references to its items for the search
            // and filter handlers below.
            inflater.Inflate(Resource.Menu.browser_toolbar_search_employees, menu);

            _searchMenuItem = menu.FindItem(Resource.Id.menu_search_employees);
            _searchView = (SearchView)_searchMenuItem.ActionView;
            _searchView.SetIconifiedByDefault(true);
            _searchView.Iconified = true;

            // Restores an earlier query: the search item is opened and filled before
            // QueryTextChange and the expand listener are attached here, so restoring neither
            // resends the query nor hides the bottom button.
            if (!string.IsNullOrEmpty(ViewModel.SearchQuery))
            {
                _searchMenuItem.ExpandActionView();
                _searchView.SetQuery(ViewModel.SearchQuery, false);
                _searchView.Iconified = false;
            }

            _searchView.QueryHint = Resources.GetString(Resource.String.action_search_employees);
            _searchView.QueryTextSubmit += OnQuerySubmit;
            // Only the capitalize-sentences flag is set, so the first letter of each sentence is
            // capitalised.
            _searchView.InputType = (int)InputTypes.TextFlagCapSentences;
            // An unlimited maximum width lets the opened search field span the whole toolbar.
            _searchView.MaxWidth = int.MaxValue;
            _searchView.QueryTextChange += OnQueryTextChanged;
            SetupSearchViewUnderline();
            try
            {
                // Uses Java reflection to reach the search view's private hint icon and set its
                // bounds to zero, so it draws nothing. If the field is missing any exception is
                // ignored and the icon stays as is.
                var magField = _searchView.Class.GetDeclaredField("mSearchHintIcon");
                magField.Accessible = true;
                ((Drawable)magField.Get(_searchView)).SetBounds(0, 0, 0, 0);
            }
            catch (System.Exception) { }

            _filter = menu.FindItem(Resource.Id.action_employee_filter);
            // The filter menu is shown only to chiefs; for others the filter items stay unused.
            _filter.SetVisible(ViewModel.IsChief);
            _filterAll = menu.FindItem(Resource.Id.action_employee_filter_all);
            _filterPowerOfAttorneyAll = menu.FindItem(Resource.Id.action_employee_filter_power_of_attorney_all);
            _filterWithoutPowerOfAttorney = menu.FindItem(Resource.Id.action_employee_filter_without_power_of_attorney);
            MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
        }

        private void OnQueryTextChanged(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Texts shorter than two characters count as empty. For example, going from "ab" to
            // "a" clears the query and sends an empty string, while typing "a" into an empty field
            // sends nothing. Any text of two or more characters, such as "abc", is sent as is.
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
            ViewModel.SearchQuery = _searchQuery;
        }

        private void OnQuerySubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            // Marked handled so the search view does no default submit. The query is sent whatever
            // its length, unlike while typing.
            e.Handled = true;
            _searchQuery = e.Query;

            if (ViewModel == null)
            {
                return;
            }

            ViewModel.SearchQuery = _searchQuery;
            HideKeyboard();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            UpdateSelectedIconFilter();

            // Each filter item sets the matching CurrentFilter and the event is consumed. Any
            // other id, such as the search item, goes to the base class.
            switch (item.ItemId)
            {
                case Resource.Id.action_employee_filter_all:
                    ViewModel.CurrentFilter = EmployeeListFilter.All;
                    break;
                case Resource.Id.action_employee_filter_power_of_attorney_all:
                    ViewModel.CurrentFilter = EmployeeListFilter.PowerOfAttorney;
                    break;
                case Resource.Id.action_employee_filter_without_power_of_attorney:
                    ViewModel.CurrentFilter = EmployeeListFilter.WithoutPowerOfAttorney;
                    break;
                default:
                    return base.OnOptionsItemSelected(item);
            }
            return true;
        }

        private void SetupSearchViewUnderline()
        {
            // search_plate is the search view's inner input area. It and the close button are made
            // white.
            View viewById = _searchView.FindViewById(Resource.Id.search_plate);
            viewById.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, Resource.Color.color_white)));
            viewById.FindViewById<ImageView>(Resource.Id.search_close_btn).Drawable.SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.PropertyChanged += EmployeeViewModelOnPropertyChanged;
            ListView.AddOnScrollListener(_scrollListener);
            _scrollListener.OnScroll += ScrollListenerOnOnScroll;
            // The handler is removed before being added, so a restart never attaches it twice,
            // even if OnCreateOptionsMenu already attached it.
            if (_searchView != null)
            {
                _searchView.QueryTextChange -= OnQueryTextChanged;
                _searchView.QueryTextChange += OnQueryTextChanged;
            }
            // Syncs the local query with the view model, whose query may have changed while the
            // fragment was stopped.
            _searchQuery = ViewModel.SearchQuery;

            UpdateSelectedIconFilter();
        }

        private void UpdateSelectedIconFilter()
        {
            // Returns before the menu exists; OnCreateOptionsMenu does not call this, so the icons
            // are first set on the next start or menu selection.
            if (_filter == null)
            {
                return;
            }
            var selectedIcon = ContextCompat.GetDrawable(Context, Resource.Drawable.profile_check);

            // The check icon goes to the item that matches CurrentFilter and is removed from the
            // others.
            _filterAll.SetIcon(ViewModel.CurrentFilter == EmployeeListFilter.All ? selectedIcon : null);
            _filterPowerOfAttorneyAll.SetIcon(ViewModel.CurrentFilter == EmployeeListFilter.PowerOfAttorney ? selectedIcon : null);
            _filterWithoutPowerOfAttorney.SetIcon(ViewModel.CurrentFilter == EmployeeListFilter.WithoutPowerOfAttorney ? selectedIcon : null);
        }

        public override void OnStop()
        {
            base.OnStop();
            // Mirrors OnStart so no scroll or property events reach a stopped fragment.
            _scrollListener.OnScroll -= ScrollListenerOnOnScroll;
            ListView.RemoveOnScrollListener(_scrollListener);

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= EmployeeViewModelOnPropertyChanged;
            }
            if (_searchView != null)
            {
                _searchView.QueryTextChange -= OnQueryTextChanged;
            }
            HideKeyboard();
        }

        #endregion

        #region Action's

        private void ScrollListenerOnOnScroll(object sender, int i)
        {
            // Skips paging while a load is running or when the adapter holds fewer items than the
            // earlier pages should fill. With CurrentPage 3 and PageLength 20, (3 - 1) * 20 = 40,
            // so 35 items means the last page was short and nothing more is requested.
            if (ViewModel.IsLoading || (ViewModel.CurrentPage - 1) * ViewModel.PageLength > _adapter.ItemCount)
            {
                return;
            }

            int visibleItemCount = _manager.ChildCount;
            int totalItemCount = _manager.ItemCount;
            int firstVisibleItemPosition = _manager.FindFirstVisibleItemPosition();
            // Loads the next page once the last visible row reaches the end: 10 visible rows from
            // position 25 of 35 give 35 >= 35. A first position of -1, as on an empty list, never
            // triggers a load.
            if (visibleItemCount + firstVisibleItemPosition >= totalItemCount && firstVisibleItemPosition >= 0)
            {
                ViewModel.LoadMoreCommand.Execute(null);
            }
        }

        private void EmployeeViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            try
            {
                var propertyName = propertyChangedEventArgs.PropertyName;
                switch (propertyName)
                {
                    case nameof(ViewModel.Items):
                        // Only Items changes are handled; the empty state is updated even for
                        // null, but the adapter is refreshed only when a list exists.
                        Log.Warn("employee", "items " + ViewModel.Items?.Count);
                        UpdateEmptyState();
                        if (ViewModel.Items != null)
                        {
                            _adapter.NotifyDataSetChanged();
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Errors from this update are swallowed and only the stack trace is logged at
                // debug level.
                Log.Debug(TAG, ex.StackTrace);
            }
        }

        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            // Returning false refuses the collapse while a non-blank query is active: the query is
            // put back, the local copy is resynced from the view model, and the keyboard is hidden
            // after the current UI work is done.
            if (!string.IsNullOrWhiteSpace(_searchQuery))
            {
                _searchView.SetQuery(_searchQuery, false);
                _searchQuery = ViewModel.SearchQuery;
                _searchView.Post(HideKeyboard);
                return false;
            }

            // With no query the collapse goes ahead: the view model query is cleared, the list is
            // reloaded and the bottom button comes back.
            _searchQuery = string.Empty;
            ViewModel.SearchQuery = _searchQuery;
            ViewModel.RefreshCommand.Execute(null);
            BottomButton.Visibility = ViewStates.Visible;
            return true;
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            // The bottom button is hidden while the search field is open; collapsing shows it
            // again.
            BottomButton.Visibility = ViewStates.Gone;
            return true;
        }
        #endregion
    }
}
