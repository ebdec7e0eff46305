/*
 * Searches regions through a toolbar search box and shows matching suggestions in a list. Typed
 * text goes to ViewModel.Query and to the adapter's filter. View-model changes to Regions, Query,
 * PlaceHolder and RegionSearching flow back into the adapter and decide which of the list, the
 * placeholder text and the progress bar is visible. The search box is found and set up each time
 * the options menu is prepared, opens expanded, and navigates back when collapsed. Typed text
 * counts only between OnResume and OnPause.
 */
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Region;
using System.ComponentModel;
using Android.Widget;
using Android.Util;
using System;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace SolnoLor.Business.Droid.Views.CatalogDepartment
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(SearchRegionsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(SearchRegionsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.catalogdepartment.SearchRegionsView")]
	public class SearchRegionsView : BusyCapableMvxFragment<SearchRegionsViewModel>, View.IOnClickListener, View.IOnTouchListener, MenuItemCompat.IOnActionExpandListener, SearchView.IOnQueryTextListener
	{
		/// <summary>
		/// Starts true, so query text changes before the first OnResume do not reach the view
		/// model.
		/// </summary>
		private bool _isPaused = true;
		private RegionsTipsRecyclerAdapter _suggestionsAdapter;
		private RecyclerView _suggestionsRecycler;
		private IMenuItem _searchMenuItem;
		private SearchView _searchView;

		[BindView(Resource.Id.search_regions_enter_regions)]
		private TextView _enterRegions;

		[BindView(Resource.Id.search_regions_progress)]
		private ProgressBar _regionsProgress;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(Resource.Layout.fragment_search_regions, null);
			Cheeseknife.Bind(this, view);
			_suggestionsRecycler = view.FindViewById<RecyclerView>(Resource.Id.street_search_suggestions_recycler);
			_suggestionsRecycler.SetLayoutManager(new LinearLayoutManager(ParentActivity));


			// Tapping a suggestion runs SelectRegionCommand; the adapter starts with the current
			// regions and query, so a recreated view shows the earlier results.
			_suggestionsAdapter = new RegionsTipsRecyclerAdapter(ParentActivity, ViewModel.SelectRegionCommand);
			_suggestionsRecycler.SetAdapter(_suggestionsAdapter);
			_suggestionsAdapter.SetItems(ViewModel.Regions);
			_suggestionsAdapter.FilterString = ViewModel.Query;

			// Keeps the adapter and the visibility in step with the view model from here on.
			ViewModel.PropertyChanged += HandlePropertyChanged;
			// Required for the search menu callbacks below to run.
			HasOptionsMenu = true;

            return view;
		}

        /// <summary>
        /// Returns true when it handles the text; while paused it returns false and changes
        /// nothing. Empty text sets Query to null rather than an empty string, while the adapter
        /// gets the text as passed.
        /// </summary>
        public bool OnQueryTextChange(string newText)
        {
            if (!_isPaused)
            {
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
                return true;
            }
			return false;
        }

		/// <summary>
		/// Submitting sets Query and the filter just as typing does, but it ignores _isPaused and
		/// always reports the event as handled.
		/// </summary>
		public bool OnQueryTextSubmit(string query)
		{
			if(ViewModel != null)
			{
				ViewModel.Query = query;
				_suggestionsAdapter.FilterString = query;
			}
			return true;
		}

		public override void OnPrepareOptionsMenu(IMenu menu)
		{
			#pragma warning disable CS0618
			// This setup runs on every menu preparation: the box opens expanded and the view
			// model's query is put back into it without submitting.
			_searchMenuItem = menu.FindItem(Resource.Id.action_search);
			_searchView = (SearchView)_searchMenuItem.ActionView;
			_searchView.SetIconifiedByDefault(true);
			_searchView.Iconified = true;
			_searchView.SetBackgroundResource(0);
			_searchMenuItem.ExpandActionView();
			_searchView.Focusable = true;
			_searchView.SetOnQueryTextListener(this);
			UpdateSearchRegonsView();

			try
			{
				// Reads the private mSearchHintIcon field of SearchView through Java reflection
				// and zeroes its bounds so that the hint icon draws nothing. If any step throws,
				// the exception is logged and the expand listener below is never set, so
				// collapsing then does not navigate back.
				var searchHintIconField = _searchView.Class.GetDeclaredField("mSearchHintIcon");
				searchHintIconField.Accessible = true;
				((Android.Graphics.Drawables.Drawable)searchHintIconField.Get(_searchView)).SetBounds(0, 0, 0, 0);
				_searchView.FindViewById(Android.Support.V7.Appcompat.Resource.Id.search_src_text)?.SetBackgroundColor(Android.Graphics.Color.White);
				MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);
			}
			catch (Exception e)
			{
				Log.Info(e.Message, e.StackTrace);
			}
			#pragma warning restore CS0618
			base.OnPrepareOptionsMenu(menu);
		}


		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			inflater.Inflate(Resource.Menu.toolbar_spring_search, menu);
		}

		/// <summary>
		/// Collapsing the search box leaves the screen through GoBackCommand; returning true lets
		/// the collapse go ahead.
		/// </summary>
		public bool OnMenuItemActionCollapse(IMenuItem item)
		{
			ViewModel.GoBackCommand.Execute(null);
			return true;
		}

		public bool OnMenuItemActionExpand(IMenuItem item)
		{
			return true;
		}

		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// PlaceHolder and RegionSearching change only the placeholder text and the visibility;
			// a new Regions list is also pushed into the adapter.
			switch (e.PropertyName)
			{
				case nameof(ViewModel.PlaceHolder):
				case nameof(ViewModel.RegionSearching):
					{
						UpdateEnterRegionsTextView();
						UpdateElementsVisibility();
						break;
					}

				case nameof(ViewModel.Regions):
					{
						_suggestionsAdapter.SetItems(ViewModel.Regions);
						UpdateEnterRegionsTextView();
						UpdateElementsVisibility();
						break;
					}
				case nameof(ViewModel.Query):
					{
						_suggestionsAdapter.FilterString = ViewModel.Query;
						break;
					}

			}
		}

		/// <summary>
		/// Exactly one of the three views is visible: the progress bar while searching, otherwise
		/// the placeholder text when PlaceHolder has text and the list when it is empty or blank.
		/// </summary>
		private void UpdateElementsVisibility()
		{
			if(ViewModel != null)
			{
				_suggestionsRecycler.SetBooleanVisibility(
					string.IsNullOrWhiteSpace(ViewModel.PlaceHolder) && !ViewModel.RegionSearching);

				_enterRegions.SetBooleanVisibility(
					!string.IsNullOrWhiteSpace(ViewModel.PlaceHolder) && !ViewModel.RegionSearching);
				
				_regionsProgress.SetBooleanVisibility(ViewModel.RegionSearching);
			}
		}

		private void UpdateEnterRegionsTextView()
		{
			if(_enterRegions != null && ViewModel != null)
			{
				_enterRegions.Text = ViewModel.PlaceHolder;
			}
		}

		private void UpdateSearchRegonsView()
		{
			if(_searchView != null && ViewModel != null)
			{
				_searchView.SetQuery(ViewModel.Query, false);
			}
		}

		public void OnClick(View v)
		{
		}

		public override void OnResume()
		{
			base.OnResume();
			_isPaused = false;
			UpdateEnterRegionsTextView();
			UpdateElementsVisibility();
			// AdjustNothing keeps the keyboard from resizing or panning the layout.
			Activity.Window.SetSoftInputMode(SoftInput.AdjustNothing);
		}

        public override void OnPause()
        {
            base.OnPause();
			HideKeyboard();
			_isPaused = true;
			// Removing the listener stops query events while paused; OnPrepareOptionsMenu sets it
			// again.
			_searchView?.SetOnQueryTextListener(null);
		}

		public bool OnTouch(View v, MotionEvent e)
		{
			var action = e.Action;

			// Returning false leaves the touch to other handlers.
			return false;
		}
    }
}
