/*
 * Android fragment that lets the user search a list of regions held by a SearchRegionsViewModel
 * and shows the matches in a RecyclerView. Text typed into the toolbar SearchView is written to
 * ViewModel.Query and to the adapter's FilterString. View model property changes flow back through
 * HandlePropertyChanged, which refreshes the adapter items, the placeholder text and which of the
 * list, placeholder or progress bar is shown. The _isPaused flag, set in OnPause and cleared in
 * OnResume, decides whether query-text changes reach the view model. Collapsing the search action
 * runs GoBackCommand.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using BusyCapableMvxFragment = SolnoLor.Client.Droid.Views.Base.BusyCapableMvxFragment<SolnoLor.Common.ViewModels.Region.SearchRegionsViewModel>;
using ViewModel = SolnoLor.Common.ViewModels.Region.SearchRegionsViewModel;
using Cheeseknife = CheeseBind.Cheeseknife;
using BindView = CheeseBind.BindView;
using View = Android.Views.View;
using SearchView = Android.Support.V7.Widget.SearchView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Widget;
using Android.Support.V7.Widget;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Common.ViewModels;
using Android.Text;
using MvvmCross.Core.ViewModels;
using Res = Android.Resource;
using Android.Graphics;
using Android.Graphics.Drawables;
using System;
using App = Android.App;
using Android.Content;
using Android.Util;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.CatalogDepartment
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(ViewModel))]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(ViewModel))]
    [global::Android.Runtime.Register("solnolor.client.droid.views.catalogdepartment.SearchRegionsView")]
    public class SearchRegionsView : BusyCapableMvxFragment, View.IOnClickListener, View.IOnTouchListener, Android.Support.V4.View.MenuItemCompat.IOnActionExpandListener,
                                         SearchView.IOnQueryTextListener
    {
        /// <summary>
        /// Starts true so query-text callbacks that arrive before the first OnResume are ignored.
        /// </summary>
        private bool _isPaused = true;
        RegionsTipsRecyclerAdapter _suggestionsAdapter;        
        RecyclerView _suggestionsRecycler;

        IMenuItem _searchMenuItem;
        SearchView _searchView;

        [BindView(Resource.Id.enter_regions)]
        TextView _enterRegions;
        [BindView(Resource.Id.regions_progress)]
        ProgressBar _regionsProgress;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.regions_fragment_layout_v2, null);
            Cheeseknife.Bind(this, view);

            _suggestionsRecycler = view.FindViewById<RecyclerView>(Resource.Id.suggestions_recycler);
            _suggestionsRecycler.SetLayoutManager(new LinearLayoutManager(ParentActivity));
            // The adapter receives the view model's SelectRegionCommand along with the host
            // activity.
            _suggestionsAdapter = new RegionsTipsRecyclerAdapter(ParentActivity, ViewModel.SelectRegionCommand);
            _suggestionsRecycler.SetAdapter(_suggestionsAdapter);
            // Seeds the adapter from the current view model state, so a cached fragment that is
            // re-created shows its previous items and filter.
            _suggestionsAdapter.SetItems(ViewModel.Regions);
            _suggestionsAdapter.FilterString = ViewModel.Query;

            // Keeps the adapter and the three state views in step with later view model changes.
            ViewModel.PropertyChanged += HandlePropertyChanged;
            HasOptionsMenu = true;

            return view;
        }
        public bool OnQueryTextChange(string newText)
        {
            if (!_isPaused)
            {
                // Cleared text is stored as a null Query, while the adapter still gets the raw
                // string. For example, deleting "Mos" gives Query null and FilterString "".
                if (string.IsNullOrEmpty(newText))
                {
                    ViewModel.Query = null;
                    _suggestionsAdapter.FilterString = newText;
                }
                else
                {
                    ViewModel.Query = newText;
                    _suggestionsAdapter.FilterString = newText;
                }
                // Returns true when the change was handled and false while paused.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike text changes, a submit is not gated by _isPaused; only a null view model skips
        /// it.
        /// </summary>
        public bool OnQueryTextSubmit(string query)
        {
            if (ViewModel != null)
            {
                ViewModel.Query = query;
                _suggestionsAdapter.FilterString = query;
            }

            return true;
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            _searchMenuItem = menu.FindItem(Resource.Id.action_search);
            _searchView = (SearchView)_searchMenuItem.ActionView;
            // The search view is configured as iconified and then expanded at once, so it opens as
            // soon as the menu is prepared.
            _searchView.SetIconifiedByDefault(true);
            _searchView.Iconified = true;

            _searchView.SetBackgroundResource(0);
            _searchMenuItem.ExpandActionView();
            _searchView.Focusable = true;
            _searchView.SetOnQueryTextListener(this);
            // Restores the view model's query into the field with submit set to false, so
            // OnQueryTextSubmit does not fire.
            UpdateSearchRegonsView();
            try
            {
                // Reads the SearchView's private hint-icon drawable through Java reflection and
                // gives it zero bounds so it is not drawn. If any step throws, the exception is
                // only logged and the rest of the block is skipped, including registering the
                // expand listener.
                var idMagnifier = _searchView.Class.GetDeclaredField("mSearchHintIcon");
                idMagnifier.Accessible = true;
                var magImage = (Drawable)idMagnifier.Get(_searchView);
                magImage.SetBounds(0, 0, 0, 0);
                var searchTextContainer = _searchView.FindViewById(Resource.Id.search_edit_frame);
                searchTextContainer?.SetBackgroundColor(Android.Graphics.Color.White);
                Android.Support.V4.View.MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
            }
            catch (Exception ex)
            {
                Log.Info(ex.Message, ex.StackTrace);
            }

            base.OnPrepareOptionsMenu(menu);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.catalog_department_menu, menu);
        }
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            // Collapsing the expanded search action navigates back through the view model;
            // returning true lets the collapse proceed.
            ViewModel.GoBackCommand.Execute(null);
            return true;
        }
        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            return true;
        }

        private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Placeholder and searching-state changes affect only the message text and
                // visibility, not the adapter items.
                case nameof(ViewModel.PlaceHolder):
                case nameof(ViewModel.RegionSearching):
                    UpdateEnterRegionsTextView();
                    UpdateElementsVisibility();
                    break;
                case nameof(ViewModel.Regions):
                    _suggestionsAdapter.SetItems(ViewModel.Regions);
                    UpdateEnterRegionsTextView();
                    UpdateElementsVisibility();
                    break;
                // Keeps the adapter filter in line when Query is changed from the view model side.
                case nameof(ViewModel.Query):
                    _suggestionsAdapter.FilterString = ViewModel.Query;
                    break;
            }
        }

        /// <summary>
        /// Picks exactly one of three states. While RegionSearching is true, only the progress bar
        /// gets true. Otherwise a non-blank PlaceHolder gives true to the message, and a blank one
        /// gives true to the list.
        /// </summary>
        private void UpdateElementsVisibility()
        {
            if (ViewModel != null)
            {
                Utils.SetBooleanVisibility(_suggestionsRecycler, string.IsNullOrWhiteSpace(ViewModel.PlaceHolder) && !ViewModel.RegionSearching);
                Utils.SetBooleanVisibility(_enterRegions, !string.IsNullOrWhiteSpace(ViewModel.PlaceHolder) && !ViewModel.RegionSearching);
                Utils.SetBooleanVisibility(_regionsProgress, ViewModel.RegionSearching);
            }
        }

        private void UpdateEnterRegionsTextView()
        {
            if (_enterRegions != null && ViewModel != null)
            {
                _enterRegions.Text = ViewModel.PlaceHolder;
            }
        }

        private void UpdateSearchRegonsView()
        {
            if (_searchView != null && ViewModel != null)
            {
                _searchView.SetQuery(ViewModel.Query, false);
            }
        }

        public void OnClick(View v) { }

        public override void OnResume()
        {
            base.OnResume();
            _isPaused = false;
            UpdateEnterRegionsTextView();
            UpdateElementsVisibility();
            // AdjustNothing stops the window from resizing when the soft keyboard opens over the
            // list.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustNothing);
        }

        public override void OnPause()
        {
            base.OnPause();
            HideKeyboard();
            // Setting the flag and then removing the listener means no query change made while
            // paused reaches the view model. The listener is set again in OnPrepareOptionsMenu.
            _isPaused = true;
            _searchView?.SetOnQueryTextListener(null);
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            _ = e.Action;
            return false;
        }
    }
}
