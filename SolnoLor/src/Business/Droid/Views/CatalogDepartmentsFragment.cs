/*
 * Drives a catalog screen with three tabs: categories, situations and departments. Each tab has a
 * RecyclerView and a "no results" placeholder, and all of it is fed by a
 * CatalogDepartmentsViewModel. OnCreateView binds the layout, builds the tabs and list layout
 * managers, then subscribes to the view model's OnDataLoaded and PropertyChanged events, which
 * push lists into adapters and toggle visibility. The toolbar SearchView writes its text into
 * ViewModel.SearchText. The filter is kept in Arguments under "filter" between OnPause and
 * OnResume, and the selected tab is synced both ways through the view model's OpenTab string.
 */
using System;
using CheeseBind;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget.Helper;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Common.ViewModels.Catalog;
using Android.Util;
using ZXing.Client.Result;
using Android.Support.V4.View;
using System.Runtime.CompilerServices;
using Android.Text;
using MvvmCross.Core.ViewModels;
using Plugin.Settings;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform.Plugins;
using SolnoLor.Business.Droid.Views.Base;
using MvvmCross.Platform;
using MvvmCross.Localization;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Utilities;
using Android.Net;
using Android.Graphics;
using Android.Graphics.Drawables;
using Java.Lang.Reflect;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using Xamarin;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Registered once per host view model, so the same fragment can be placed in content_frame
    /// under either RootViewModel or UnauthorizedHostViewModel; both registrations add it to the
    /// back stack and allow caching.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(CatalogDepartmentsViewModel))]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(CatalogDepartmentsViewModel))]
    public class CatalogDepartmentsFragment : BusyCapableMvxFragment<CatalogDepartmentsViewModel>, AdapterView.IOnItemClickListener, TextView.IOnEditorActionListener, Android.Views.View.IOnFocusChangeListener, MenuItemCompat.IOnActionExpandListener
    {
        private bool debug = true;
        private string TAG = "CatalogDepartmentsFragment";

        /// <summary>
        /// Assigned only in OnCreateOptionsMenu, so it stays null until the menu exists;
        /// RestoreState checks for that case.
        /// </summary>
        private SearchView _searchView;

        public CatalogDepartmentsFragment()
        {
            RetainInstance = false;
            // Without this, Android does not call OnCreateOptionsMenu for this fragment, and the
            // search view is never created.
            HasOptionsMenu = true;
        }

        #region Tabs references

        /// <summary>
        /// These tags are given to the TabSpecs in InitiateTabView and looked up again in
        /// OpenDirectionTab, so the two must stay equal.
        /// </summary>
        private static string tab_categories = "tab_categories";
        private static string tab_situations = "tab_situations";
        private static string tab_departments = "tab_departments";

        #endregion

        #region Referenced UI components

        /// <summary>
        /// The bound fields are filled by Cheeseknife.Bind in OnCreateView and are null before it
        /// runs.
        /// </summary>
        [BindView(Resource.Id.categories_recycler_view)]
        protected RecyclerView CategoriesRecyclerView;
        [BindView(Resource.Id.departments_recycler_view)]
        protected RecyclerView DepartmentsRecyclerView;
        [BindView(Resource.Id.situations_recycler_view)]
        protected RecyclerView SituationsRecyclerView;

        [BindView(Resource.Id.categories_search_no_result_layout)]
        protected View CategoriesSearchNoResultLayout;
        [BindView(Resource.Id.departments_search_no_result_layout)]
        protected View DepartmentsSearchNoResultLayout;
        [BindView(Resource.Id.situations_search_no_result_layout)]
        protected View SituationsSearchNoResultLayout;

        [BindView(Resource.Id.tabhost)]
        protected TabHost Tabs;

        /// <summary>
        /// Root of the inflated layout; the Initiate*RecyclerView methods take their Context from
        /// it, so it must be set before they run.
        /// </summary>
        Android.Views.View view;

        #endregion

        IMenuItem _searchMenuItem;

        /// <summary>
        /// Last text typed or submitted in the search view; OnMenuItemActionCollapse uses it to
        /// decide whether to keep the search open once more.
        /// </summary>
        string _searchQuery;
        int _lastTab;
        bool _userSelect;
        ConnectivityManager _connectivityManager;

        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated without a parent, and bound right after, because every step below reads the
            // bound fields.
            view = this.BindingInflate(Resource.Layout.CatalogDepartments, null);
            Cheeseknife.Bind(this, view);
            try
            {
                // All placeholders start hidden; UpdateVisibility shows one only once its list is
                // known to be empty.
                Utils.SetBooleanVisibility(CategoriesSearchNoResultLayout, false);
                Utils.SetBooleanVisibility(DepartmentsSearchNoResultLayout, false);
                Utils.SetBooleanVisibility(SituationsSearchNoResultLayout, false);
                Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

                // Tabs must exist before OpenDirectionTab selects one by tag.
                InitiateTabView();
                OpenDirectionTab();

                InitiateCategoriesRecyclerView();
                InitiateSituationsRecyclerView();
                InitiateDepartmentsRecyclerView();

                // OnPropertyChanged ignores changes until IsDataLoaded is true, so the first fill
                // of the lists comes from OnDataLoaded.
                ViewModel.OnDataLoaded += OnDataLoaded;
                ViewModel.PropertyChanged += OnPropertyChanged;

                // Asks for fine and coarse location with request code 10, only when the hosting
                // activity is a BusyCapableView.
                if (Activity != null && Activity is BusyCapableView)
                {
                    (Activity as BusyCapableView).RequestPermissionsAsync(10, new[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }, "Необходим доступ к геоданным");
                }

                HideKeyboard(); 
            }
            catch (Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.StackTrace);
                Insights.Report(ex, "Place", TAG, Insights.Severity.Warning);
            }

            return view;
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!ViewModel.IsDataLoaded) return;

            // Each list property maps to its refresh method, and OpenTab reselects the tab; any
            // other property name is ignored.
            switch (e.PropertyName)
            {
                case "OpenTab":
                    OpenDirectionTab();
                    break;
                case "Categories":
                    UpdateCategoriesRecyclerAdapter();
                    break;
                case "Situations":
                    UpdateSituationsRecyclerAdapter();
                    break;
                case "Departments":
                    UpdateDepartmentsRecyclerAdapter();
                    break;
            }
        }


        /// <summary>
        /// Refreshes all three lists, then invalidates the options menu so it is rebuilt against
        /// the loaded data.
        /// </summary>
        void OnDataLoaded(object sender, EventArgs e)
        {
            if (debug) Android.Util.Log.Debug(Tag, "ViewModel.OnDataLoaded");

            UpdateCategoriesRecyclerAdapter();
            UpdateSituationsRecyclerAdapter();
            UpdateDepartmentsRecyclerAdapter();

            if (Activity != null)
                Activity.InvalidateOptionsMenu(); 
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.search, menu);
            inflater.Inflate(Resource.Menu.header_landing_activity, menu);
            _searchMenuItem = menu.FindItem(Resource.Id.search);

            _searchView = (SearchView)_searchMenuItem.ActionView;
            _searchView.QueryTextSubmit += OnQuerySubmit;
            _searchView.SetIconifiedByDefault(true);
            _searchView.Iconified = true;
            _searchView.SetBackgroundResource(0);

            // Empty text sets SearchText to null rather than to an empty string; either way the
            // visibility of lists and placeholders is recomputed.
            _searchView.QueryTextChange += (object sender, SearchView.QueryTextChangeEventArgs e) =>
            {
                if (string.IsNullOrEmpty(e.NewText))
                {
                    ViewModel.SearchText = null;
                    _searchQuery = null;
                }
                else
                {
                    ViewModel.SearchText = _searchView.Query;
                    _searchQuery = _searchView.Query;
                }

                UpdateVisibility();
            };

            try
            {
                // Uses Java reflection on the private field mSearchHintIcon to zero the hint
                // icon's bounds, so it takes no space; any failure here is swallowed, so the menu
                // still works if the field is absent.
                var field = _searchView.Class.GetDeclaredField("mSearchHintIcon");
                field.Accessible = true;
                field.Get(_searchView).JavaCast<Drawable>().SetBounds(0, 0, 0, 0);

                var mSearchPlate = _searchView.FindViewById(Resource.Id.search_plate);
                if (mSearchPlate != null)
                    mSearchPlate.SetBackgroundColor(Color.White);
            }
            catch (Exception)
            {
            }

            // Routes expand and collapse of the search item to OnMenuItemActionExpand and
            // OnMenuItemActionCollapse.
            MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.header_action_speech)
                ViewModel.HeadsetCommand.Execute(null);

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Returning false vetoes the collapse. Example: after submitting "tax", the first collapse
        /// puts "tax" back into the view, clears _searchQuery, hides the keyboard and returns
        /// false. The next collapse finds _searchQuery empty, clears a non-blank SearchText to an
        /// empty string, updates visibility and returns true.
        /// </summary>
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            if (!String.IsNullOrWhiteSpace(_searchQuery))
            {
                _searchView.SetQuery(_searchQuery, false);
                _searchQuery = String.Empty;
                HideKeyboardWithDelay();
                return false;
            }

            _searchQuery = String.Empty;
            if (String.IsNullOrWhiteSpace(ViewModel?.SearchText))
                return true;

            ViewModel.SearchText = String.Empty;

            UpdateVisibility();
            return true;
        }

        private async void HideKeyboardWithDelay()
        {
            // Waits 200 ms on the calling context before hiding the keyboard, letting the search
            // view finish its update first.
            await System.Threading.Tasks.Task.Delay(200);
            HideKeyboard();
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            return true;
        }

        private void OnQuerySubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            // Marks the submit as handled, so the SearchView skips its default action; the query
            // is remembered even when there is no view model yet.
            e.Handled = true;
            _searchQuery = e.Query;

            if (ViewModel == null)
                return;

            ViewModel.SearchText = e.Query;
            UpdateVisibility();
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            _userSelect = true;
            return false;
        }

        public void OnNothingSelected(AdapterView parent)
        {

        }

        public override void OnPause()
        {
            base.OnPause();
            // Pairs with RestoreState in OnResume, so the filter survives the fragment being
            // paused.
            SaveState();
        }

        public override void OnResume()
        {
            base.OnResume();
            RestoreState();
        }

        void StartSearch()
        {

            // Index 0 is categories and 1 is situations; any other index, including 2, focuses the
            // departments list.
            switch (Tabs.CurrentTab)
            {
                case 0:
                    CategoriesRecyclerView.RequestFocus();
                    break;
                case 1:
                    SituationsRecyclerView.RequestFocus();
                    break;
                default:
                    DepartmentsRecyclerView.RequestFocus();
                    break;
            }

            HideKeyboard();
        }

        /// <summary>
        /// For each non-null list, the list is shown when it has items and its placeholder when it
        /// is empty. The categories placeholder also needs IsDataLoaded. A null list leaves its
        /// views unchanged, and exceptions are swallowed.
        /// </summary>
        void UpdateVisibility()
        {
            try
            {
                if (ViewModel.Categories != null)
                {
                    Utils.SetBooleanVisibility(CategoriesRecyclerView, ViewModel.Categories.Count != 0);
                    Utils.SetBooleanVisibility(CategoriesSearchNoResultLayout, ViewModel.Categories.Count == 0 && ViewModel.IsDataLoaded);
                }

                if (ViewModel.Situations != null)
                {
                    Utils.SetBooleanVisibility(SituationsRecyclerView, ViewModel.Situations.Count != 0);
                    Utils.SetBooleanVisibility(SituationsSearchNoResultLayout, ViewModel.Situations.Count == 0);
                }

                if (ViewModel.Departments != null)
                {
                    Utils.SetBooleanVisibility(DepartmentsRecyclerView, ViewModel.Departments.Count != 0);
                    Utils.SetBooleanVisibility(DepartmentsSearchNoResultLayout, ViewModel.Departments.Count == 0);
                }
            }
            catch (Exception)
            {
            }
        }

        #region Tabs

        void InitiateTabView()
        {
            Tabs.Setup();

            var tabCategories = Tabs.NewTabSpec(tab_categories);
            tabCategories.SetContent(Resource.Id.scrollview_categories);
            tabCategories.SetIndicator(Utils.GetTabIndicator(Tabs.TabWidget, StringResources.Categories));

            var tabSituations = Tabs.NewTabSpec(tab_situations);
            tabSituations.SetContent(Resource.Id.scrollview_situations);
            tabSituations.SetIndicator(Utils.GetTabIndicator(Tabs.TabWidget, StringResources.Situations));

            var tabDepartments = Tabs.NewTabSpec(tab_departments);
            tabDepartments.SetContent(Resource.Id.scrollview_departments);
            tabDepartments.SetIndicator(Utils.GetTabIndicator(Tabs.TabWidget, StringResources.CatalogDepartments_Departments));

            // The order of adding fixes the indexes 0, 1 and 2 that Tabs_TabChanged,
            // OpenDirectionTab and StartSearch switch on.
            Tabs.AddTab(tabCategories);
            Tabs.AddTab(tabSituations);
            Tabs.AddTab(tabDepartments);

            Tabs.TabChanged += Tabs_TabChanged;
        }

        void Tabs_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            // Any index other than 0 or 1 is written as "departments". If the view model then
            // reports an OpenTab change, OnPropertyChanged calls OpenDirectionTab, which selects
            // the same tab again.
            switch (Tabs.CurrentTab)
            {
                case 0:
                    if (ViewModel != null) ViewModel.OpenTab = "categories";
                    break;
                case 1:
                    if (ViewModel != null) ViewModel.OpenTab = "situations";
                    break;
                default:
                    if (ViewModel != null) ViewModel.OpenTab = "departments";
                    break;
            }
        }

        void OpenDirectionTab()
        {
            // A null, empty or unknown OpenTab leaves the current tab as it is; known values
            // select the tab both by tag and by index.
            if (!string.IsNullOrEmpty(ViewModel.OpenTab))
            {
                switch (ViewModel.OpenTab)
                {
                    case "categories":
                        Tabs.SetCurrentTabByTag(tab_categories);
                        Tabs.CurrentTab = 0;
                        break;
                    case "situations":
                        Tabs.SetCurrentTabByTag(tab_situations);
                        Tabs.CurrentTab = 1;
                        break;
                    case "departments":
                        Tabs.SetCurrentTabByTag(tab_departments);
                        Tabs.CurrentTab = 2;
                        break;
                }
            }
        }

        #endregion

        #region RecyclerView

        private void InitiateCategoriesRecyclerView()
        {
            // Each list uses a default vertical LinearLayoutManager built from the root view's
            // Context.
            var layoutManager = new LinearLayoutManager(view.Context);
            CategoriesRecyclerView.SetLayoutManager(layoutManager);
        }

        private void InitiateSituationsRecyclerView()
        {
            var layoutManager = new LinearLayoutManager(view.Context);
            SituationsRecyclerView.SetLayoutManager(layoutManager);
        }

        private void InitiateDepartmentsRecyclerView()
        {
            var layoutManager = new LinearLayoutManager(view.Context);
            DepartmentsRecyclerView.SetLayoutManager(layoutManager);
        }

        private void UpdateCategoriesRecyclerAdapter()
        {
            // The adapter is created once with the view model and reused afterwards; each call
            // only replaces its items.
            CategoriesRecyclerAdapter adapter = CategoriesRecyclerView.GetAdapter() as CategoriesRecyclerAdapter;

            if (adapter == null)
            {
                adapter = new CategoriesRecyclerAdapter(ViewModel);
                CategoriesRecyclerView.SetAdapter(adapter);
            }

            adapter.SetItems(ViewModel.Categories);

            UpdateVisibility();
        }

        private void UpdateSituationsRecyclerAdapter()
        {
        }

        private void UpdateDepartmentsRecyclerAdapter()
        {
            DepartmentsRecyclerAdapter adapter = DepartmentsRecyclerView.GetAdapter() as DepartmentsRecyclerAdapter;

            if (adapter == null)
            {
                adapter = new DepartmentsRecyclerAdapter(ViewModel);
                DepartmentsRecyclerView.SetAdapter(adapter);
            }

            // Departments also pass IsRegionDefined, and the adapter is told to redraw all rows
            // after the new items are set.
            adapter.SetItems(ViewModel.Departments, ViewModel.IsRegionDefined);

            UpdateVisibility();

            adapter.NotifyDataSetChanged();
        }

        #endregion

        public bool OnEditorAction(TextView v, [GeneratedEnum] Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            if (actionId == Android.Views.InputMethods.ImeAction.Search)
            {
                StartSearch();
            }

            // Returns true for every action, so the editor event is always consumed, not only for
            // Search.
            return true;
        }

        void SaveState()
        {
            // Nothing is saved when the fragment has no Arguments bundle.
            if (Arguments != null)
                Arguments.PutString("filter", ViewModel.SearchText);
        }

        void RestoreState()
        {
            if (Arguments != null)
            {
                string searchFilterState = Arguments.GetString("filter");
                if (!string.IsNullOrEmpty(searchFilterState))
                {
                    // Before the menu is built, the filter goes straight into the view model.
                    // Otherwise SetQuery with submit true runs OnQuerySubmit, which sets
                    // SearchText and _searchQuery, and Iconified false expands the search field.
                    if (_searchView == null)
                    {
                        ViewModel.SearchText = searchFilterState;
                        UpdateVisibility();
                        return;
                    }

                    UpdateVisibility();
                    _searchView.SetQuery(searchFilterState, true);
                    _searchView.Iconified = false;
                }
            }
        }

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            
            var conMgr = ConnectivityManager;
            var activeConnection = conMgr.ActiveNetworkInfo;

            // With no active network, or one that is not connected, an alert with a single close
            // button is shown and the clicked view is not marked selected.
            if (activeConnection == null || !activeConnection.IsConnected)
            {
                var dialog = new Android.App.AlertDialog.Builder(Context);
                dialog.SetPositiveButton("Закрыть", delegate
                {
                    Log.Debug("CDF", "Close me harder!"); return;
                });
                dialog.SetMessage("Подключение к интернету отсутствует и каталог услуг не загружен. Восстановите для доступа в режиме online и загрузить каталог для дальнейшего доступа в режиме offline.");
                dialog.Show();
                return;
            }

            view.Selected = true;
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {

        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {

        }

        protected ConnectivityManager ConnectivityManager
        {
            get
            {
                // Fetched from the Activity on first use and cached; the Activity must be non-null
                // at that first access.
                _connectivityManager = _connectivityManager ?? (ConnectivityManager)Activity.GetSystemService(Android.Content.Context.ConnectivityService);
                return _connectivityManager;
            }
        }
    }
}
