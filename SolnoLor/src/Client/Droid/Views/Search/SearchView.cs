/*
 * Search screen built around the toolbar's SearchView action: the typed query goes to
 * SearchViewModel.Query, submitting runs OpenDetailedSearchCommand and collapsing the action runs
 * GoBackCommand. Suggestions come from ViewModel.Results, loaded into a SearchAdapter at creation
 * and again whenever Results changes. OnCreateOptionsMenu inflates the menu, then
 * OnPrepareOptionsMenu expands the search item, restores the query and attaches the listeners.
 * _isPaused keeps text changes made outside the resumed state from reaching the model.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions.StaticExtensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Search;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.ViewModels.Base;
using Android.Support.V4.View;
using Android.Content;
using SolnoLor.Client.Droid.Helpers;
using Android.Support.V7.Widget;
using Android.Content.Res;
using RecyclerViewAnimators.Animators;
using RecyclerViewAnimators;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search;
using MvvmCross.Platform;
using MvvmCross.Droid.Shared.Presenter;
using Android.Text.Method;
using Android.Graphics;
using Net.Braremex.Htmlspanner;

namespace SolnoLor.Client.Droid.Views.Search
{
    /// <summary>
    /// Registered for both the authorized and unauthorized hosts, cached and kept on the back
    /// stack.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof(SearchViewModel),
        AddToBackStack = true,
        IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof(SearchViewModel),
        AddToBackStack = true,
        IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.search.SearchView")]
    public class SearchView : BusyCapableMvxFragment<SearchViewModel>, MenuItemCompat.IOnActionExpandListener, Android.Support.V7.Widget.SearchView.IOnQueryTextListener
    {
        private SearchAdapter _suggestionsAdapter;
        /// <summary>
        /// Starts true so query changes before the first OnResume are not pushed to the model.
        /// </summary>
        private bool _isPaused = true;
        private IMenuItem _searchMenuItem;
        private Android.Support.V7.Widget.SearchView _searchView;
        [BindView(Resource.Id.progress)]
        private ProgressBar _searchProgress;
        [BindView(Resource.Id.recyclerSuggest)]
        private RecyclerView _suggestionsRecycler;
        [BindView(Resource.Id.placeholderData)]
        private TextView _placeHolder;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var ignored = this.BindingInflate(Resource.Layout.search_view__layout, null);

            Cheeseknife.Bind(this, ignored);

            // Section labels come from string resources and are upper-cased in code.
            ignored.FindViewById<TextView>(Resource.Id.previousSearch).Text =
                StringResources.Search_PreviousSearchText.ToUpper();
            ignored.FindViewById<TextView>(Resource.Id.removeSearchHistory).Text =
                StringResources.Clear.ToUpper();


            _suggestionsRecycler.SetLayoutManager(new LinearLayoutManager(ParentActivity));
            _suggestionsAdapter = new SearchAdapter(ParentActivity,
                ViewModel.SelectSuggestCommand);
            _suggestionsRecycler.SetAdapter(_suggestionsAdapter);
            // Filled once here; later updates arrive through HandlePropertyChanged.
            _suggestionsAdapter.SetItems(ViewModel.Results);

            ViewModel.PropertyChanged += HandlePropertyChanged;

            HasOptionsMenu = true;

            return ignored;
        }

        /// <summary>
        /// While paused it returns false, so the SearchView handles the change itself and Query
        /// keeps its value.
        /// </summary>
        public bool OnQueryTextChange(string newText)
        {
            if (!_isPaused)
            {
                ViewModel.Query = newText;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returning true marks the submit as handled, so the SearchView does not run its default
        /// search action.
        /// </summary>
        public bool OnQueryTextSubmit(string query)
        {
            ViewModel.OpenDetailedSearchCommand.Execute();
            return true;
        }

        /// <summary>
        /// Runs each time the menu is prepared. The item is expanded and the query restored with
        /// SetQuery(..., false), which sets the text without submitting; on the first pass the
        /// listeners are attached only afterwards, so that restore does not write back to Query.
        /// Failures while attaching are logged, with the exception message used as the tag.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            _searchMenuItem = menu.FindItem(Resource.Id.menu_action_explore);
            _searchView = (Android.Support.V7.Widget.SearchView) _searchMenuItem.ActionView;
            _searchView.PrepareSearchViews();
            _searchMenuItem.ExpandActionView();
            _searchView.QueryHint = GetString(Resource.String.SearchQueryHint);
            UpdateQueryView();
            _searchView.RequestFocus();
            try
            {
                _searchView.SetOnQueryTextListener(this);
                MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
            }
            catch (Java.Lang.Exception ex)
            {
                Android.Util.Log.Info(ex.Message, ex.StackTrace);
            }
            base.OnPrepareOptionsMenu(menu);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.action_explore_menu, menu);

        }

        /// <summary>
        /// Collapsing the search action leaves the screen; returning true lets the collapse go
        /// ahead.
        /// </summary>
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            ViewModel.GoBackCommand.Execute();
            return true;
        }

        /// <summary>
        /// Allows the expand that OnPrepareOptionsMenu requests.
        /// </summary>
        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            return true;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Hides the keyboard, then lets query changes reach the model.
            HideKeyboard();
            _isPaused = false;
        }

        public override void OnPause()
        {
            base.OnPause();
            _isPaused = true;
        }

        /// <summary>
        /// Only Results is handled; other properties are ignored.
        /// </summary>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Results):
                    _suggestionsAdapter.SetItems(ViewModel.Results);
                    break;
            }
        }

        /// <summary>
        /// Does nothing until the menu has created the SearchView.
        /// </summary>
        private void UpdateQueryView()
        {
            if (_searchView != null && ViewModel != null)
                _searchView.SetQuery(ViewModel.Query, false);
        }
    }
}
