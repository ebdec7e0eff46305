/*
 * Hosts the service catalog as three pager tabs (categories, situations, departments), with a
 * search box in the action bar tied to the view model's SearchText. The view model holds the
 * state: OpenTab records the selected tab and is read back on every resume to reselect it.
 * SearchText is cleared before transitions and restored into the search box when the menu is
 * prepared. The options menu appears only after the view model raises OnDataLoaded, and the search
 * view then writes text changes back only while _searchViewReady is set, a flag that OnPause
 * clears.
 */
using System;
using Android.OS;
using Android.Support.V7.Widget;
using MvvmCross.Localization;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using Xamarin;
using CheeseBind;
using SolnoLor.Common;
using MvvmCross.Droid.Shared.Attributes;
using Android.Support.Design.Widget;
using Android.Graphics;
using SolnoLor.Client.Droid.Extensions.Adapters.Tabs;
using System.ComponentModel;
using Android.Support.V4.View;
using Android.Support.V4.App;
using Android.Util;
using SolnoLor.Client.Droid.Extensions.StaticExtensions;
using System.Timers;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Support.V7.App;
using SearchView = Android.Support.V7.Widget.SearchView;
using Android.App;
using Android.Net;
using Android.Runtime;
using SolnoLor.Client.Droid.Extensions.Adapters;


namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// Shown in the content frame under either the root or the unauthorized host view model, added
    /// to the back stack and cacheable.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogDepartmentsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogDepartmentsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.CatalogDepartmentsFragment")]
    public class CatalogDepartmentsFragment
        : BusyCapableMvxFragment<CatalogDepartmentsViewModel>,
        AdapterView.IOnItemClickListener,
        TextView.IOnEditorActionListener,
        TabLayout.IOnTabSelectedListener,
        SearchView.IOnQueryTextListener,
        View.IOnClickListener,
        MenuItemCompat.IOnActionExpandListener
    {
        /// <summary>
        /// Turns on the debug log line in OnDataLoaded.
        /// </summary>
        private bool debug = true;
        private SearchView _searchView;
        private IMenuItem _searchMenuItem;
        private string _searchQuery;
        private bool _searchViewReady;

        [BindView(Resource.Id.CatalogDepartmentsViewPager)] ViewPager CatalogDepartmentsViewPager;
        [BindView(Resource.Id.CatalogDepartmentsTabLayout)] TabLayout CatalogDepartmentsTabLayout;
        CatalogDepartmentsTabAdapter _catalogDepartmentsTabAdapter;
		private string TAG = "CatalogDepartmentsFragment";
        private bool _manualSetSearchView = false;

        /// <summary>
        /// The menu stays off until OnDataLoaded turns it on.
        /// </summary>
        public CatalogDepartmentsFragment()
        {
            RetainInstance = false;
            HasOptionsMenu = false;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.fragment_catalog_department, null);
            Cheeseknife.Bind(this, view);

            // Resizing the window for the soft keyboard keeps the content above it. Any failure
            // here is logged and reported to Insights as a warning, and the view is still
            // returned.
            try
            {
                //Set soft_input_adjust_resize
                Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

                HideKeyboard();
            }
            catch (Exception e)
            {
                Log.Debug(TAG, e.StackTrace);
                Insights.Report(e, "Place", TAG, Xamarin.Insights.Severity.Warning);
            }

            return view;
        }

        /// <summary>
        /// Clears the search so the list is unfiltered when the fragment is shown again.
        /// </summary>
        public override void PrepareFragmentBeforeTransition()
        {
            base.PrepareFragmentBeforeTransition();

            if (ViewModel != null)
                ViewModel.SearchText = string.Empty;
        }

        /// <summary>
        /// These handlers are removed in OnDestroy; the two methods must stay paired so no handler
        /// is left on the view model.
        /// </summary>
        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            ViewModel.OnDataLoaded += OnDataLoaded;
            ViewModel.PropertyChanged += OnPropertyChanged;
        }

        public override void OnDestroy()
        {
            ViewModel.OnDataLoaded -= OnDataLoaded;
            ViewModel.PropertyChanged -= OnPropertyChanged;
            base.OnDestroy();
        }

        /// <summary>
        /// Runs on every return to the fragment: the pager adapter is created only if missing, then
        /// the tab saved in OpenTab is selected.
        /// </summary>
        public override void OnResume()
        {
            HideKeyboard();
            base.OnResume();

            if (ViewModel != null)
            {
                InitializePageAdapter();
                SetCurrentTab();
            }
        }

        /// <summary>
        /// Drops the custom action-bar view and marks the search view not ready, so text changes
        /// from now until the menu is prepared again are not written to SearchText.
        /// </summary>
        public override void OnPause()
        {
            ActionBar.SetDisplayShowCustomEnabled(false);
            ActionBar.CustomView = null;
            _searchViewReady = false;
            base.OnPause();
        }

        /// <summary>
        /// A pager that already has an adapter skips the whole setup, so repeated resumes don't
        /// rebuild the tabs.
        /// </summary>
        private void InitializePageAdapter()
        {
            if (ViewModel != null
                && ChildFragmentManager != null
                && CatalogDepartmentsViewPager.Adapter == null)
            {
                //Clear tab selected listener for tab state restoring
                CatalogDepartmentsTabLayout.ClearOnTabSelectedListeners();

                // This fragment's tab listener is removed first and added back only after
                // SetupWithViewPager, so selections made while the tabs are filled from the
                // adapter do not reach OnTabSelected and overwrite OpenTab before SetCurrentTab
                // reads it.
                _catalogDepartmentsTabAdapter = new CatalogDepartmentsTabAdapter(ChildFragmentManager, ViewModel);
                CatalogDepartmentsViewPager.Adapter = _catalogDepartmentsTabAdapter;

                CatalogDepartmentsTabLayout.SetupWithViewPager(CatalogDepartmentsViewPager);
                CatalogDepartmentsTabLayout.AddOnTabSelectedListener(this);
            }
        }

        /// <summary>
        /// Maps the keys that OnTabSelected writes to page indexes 0, 1 and 2, jumping without
        /// animation; a null or unknown key leaves the current page.
        /// </summary>
        void SetCurrentTab()
        {
            if (CatalogDepartmentsViewPager != null)
            {
                //Set tab page if already selected:
                if(ViewModel?.OpenTab != null)
                {
                    switch (ViewModel.OpenTab)
                    {
                        case "categories":
                            CatalogDepartmentsViewPager.SetCurrentItem(0, false);
                            break;
                        case "situations":
                            CatalogDepartmentsViewPager.SetCurrentItem(1,false);
                            break;
                        case "departments":
                            CatalogDepartmentsViewPager.SetCurrentItem(2, false);
                            break;
                    }
                }
            }
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes are ignored until the view model has loaded its data.
            if (!ViewModel.IsDataLoaded)
                return;

            e.PropertyName.Equals(ViewModel.OpenTab);
        }

        /// <summary>
        /// Turning on HasOptionsMenu and invalidating the menu makes it be created and prepared,
        /// which brings up the search box. Activity is null while the fragment is detached, and
        /// then the invalidate is skipped.
        /// </summary>
        void OnDataLoaded(object sender, EventArgs e)
        {
            if (debug)
            {
                Log.Debug(Tag, "ViewModel.OnDataLoaded");
            }

            HasOptionsMenu = true;

            var fragmentActivity = Activity;
            fragmentActivity?.InvalidateOptionsMenu();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            //Search text
            inflater.Inflate(Resource.Menu.catalogDepartments, menu);
        }

        /// <summary>
        /// Runs each time the menu is prepared. When a search text already exists, the item is
        /// expanded and the text restored without a submit, and focus is cleared so the keyboard
        /// stays closed. Failures while attaching listeners are only logged.
        /// </summary>
        public override async void OnPrepareOptionsMenu(IMenu menu)
        {
            //Search text
            _searchMenuItem = menu.FindItem(Resource.Id.action_search_public_places);
            _searchView = (SearchView)_searchMenuItem.ActionView;

            MixedExt.PrepareSearchViews(_searchView);

            _searchView.QueryHint = GetString(Resource.String.Catalog_Search_Text);

            if (!string.IsNullOrEmpty(ViewModel.SearchText))
            {
                _searchMenuItem.ExpandActionView();
                UpdateQueryText();
                _searchView?.ClearFocus();
            }

            try
            {
                _searchView.QueryTextSubmit += OnQueryTextSubmit;
                _searchView.SetOnQueryTextListener(this);

                MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
            }
            catch(Exception e)
            {
                Log.Info(e.Message, e.StackTrace);
            }

            // Set last, after the text is restored and listeners attached, so OnQueryTextChange
            // ignores changes made while preparing.
            _searchViewReady = true;
            
            base.OnPrepareOptionsMenu(menu);
        }
        
        /// <summary>
        /// Submit is false, so putting the saved text back does not fire a submit.
        /// </summary>
        void UpdateQueryText()
        {
            if(_searchView != null && ViewModel != null)
                _searchView.SetQuery(ViewModel.SearchText, false);
        }

        /// <summary>
        /// Only the speech-search item gets extra handling here; every item still goes on to the
        /// base handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_speech_search:
                    ViewModel.HeadsetCommand.Execute(null);
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Waits 200 ms before hiding the keyboard.
        /// </summary>
        async void HideKeyboardWithDelay()
        {
            await Task.Delay(200);

            HideKeyboard();
        }

        void OnQuerySubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {

        }

        public bool OnTouch(View v, MotionEvent e)
        {
            return false;
        }

        public void OnNothingSelected(AdapterView parent)
        {
        }

        /// <summary>
        /// Hides the keyboard on the Search IME action and returns true for every action, marking
        /// it handled.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Search)
            {
                HideKeyboard();
            }
            return true;
        }

        /// <summary>
        /// Without an active, connected network an alert dialog is shown and the method returns
        /// without selecting the view; the dialog's button only logs.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            var networkInfo = ConnectivityManager.ActiveNetworkInfo;
            if(networkInfo == null || !networkInfo.IsConnected)
            {
                Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(Context);
                dialog.SetPositiveButton("Закрыть", (sender, args) =>
                {
                    Log.Debug("CDF", "Close me harder!");
                });

                dialog.SetMessage("Подключение к интернету отсутствует и каталог услуг не загружен." +
                    " Восстановите для доступа в режиме online и загрузить каталог для дальнейшего доступа в режиме offline.");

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

        private ConnectivityManager _connectivityManager;
        /// <summary>
        /// Fetched from the Activity on first use and then cached.
        /// </summary>
        private ConnectivityManager ConnectivityManager
        {
            get
            {
                _connectivityManager = _connectivityManager ?? (ConnectivityManager)Activity.GetSystemService(Android.Content.Context.ConnectivityService);
                return _connectivityManager;
            }
        }

        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        /// <summary>
        /// Tabs are told apart by their text, compared with the uppercased category, situation and
        /// department resource strings. A tab whose text matches none of them leaves OpenTab
        /// unchanged.
        /// </summary>
        public void OnTabSelected(TabLayout.Tab tab)
        {
            if (ViewModel != null && tab?.Text != null)
            {
                if (tab.Text.Equals(StringResources.Categories.ToUpper()))
                {
                    ViewModel.OpenTab = "categories";
                }
                else if (tab.Text.Equals(StringResources.Situations.ToUpper()))
                {
                    ViewModel.OpenTab = "situations";
                }
                else if (tab.Text.Equals(StringResources.CatalogDepartments_Departments.ToUpper()))
                {
                    ViewModel.OpenTab = "departments";
                }
            }
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }

        /// <summary>
        /// Copies the new text into SearchText and _searchQuery only while the view model is
        /// visible.
        /// </summary>
        void OnQueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            if (e.NewText != null && ViewModel.IsVisible)
            {
               ViewModel.SearchText = e.NewText;
                _searchQuery = e.NewText;
            }
        }

        /// <summary>
        /// Attached to QueryTextSubmit in OnPrepareOptionsMenu; stores the submitted query in both
        /// SearchText and _searchQuery.
        /// </summary>
        void OnQueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            if (ViewModel != null)
            {
                _searchQuery = e.Query;
                ViewModel.SearchText = e.Query;
            }
        }

        /// <summary>
        /// Hides the keyboard, then clears the query with submit set.
        /// </summary>
        public void OnClick(Android.Views.View v)
        {
            HideKeyboard();
            _searchView.SetQuery("", true);
        }

        /// <summary>
        /// Listener callback that drives filtering while the search view is ready. Returning false
        /// leaves the SearchView to its default handling of the change.
        /// </summary>
        public bool OnQueryTextChange(string newText)
        {
            if(_searchViewReady)
                ViewModel.SearchText = newText;
           
            return false;
        }

        /// <summary>
        /// Returning true marks the submit as handled, so SearchView skips its own default search
        /// action; filtering has already followed the text changes.
        /// </summary>
        public bool OnQueryTextSubmit(string query)
        {
            HideKeyboard();

            return true;
        }

        /// <summary>
        /// Collapsing the search item navigates back through GoBackCommand; returning true lets the
        /// collapse go ahead.
        /// </summary>
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            ViewModel.GoBackCommand.Execute(null);
            return true;
        }

        /// <summary>
        /// Returning true lets the expansion go ahead.
        /// </summary>
        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            return true;
        }
    }
}
