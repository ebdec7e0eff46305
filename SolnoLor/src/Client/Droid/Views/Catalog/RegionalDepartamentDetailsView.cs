/*
 * Shows a region's departments as a vertical list in the content frame, with an options menu that
 * depends on the view model's level and region. OnCreateView finds the views, sets up the list and
 * subscribes to the view model's data-loaded and property-changed events. OnDestroyView removes
 * both handlers, so they live only as long as the view. Arriving data rebuilds the list and
 * refreshes the menu, and a menu tap asks the view model to change the region.
 */
using System;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Client.Droid.Views.Base;
using CheeseBind;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Catalog
{
	/// <summary>
	/// Registered for two hosts, so the screen opens whether or not the user is signed in.
	/// </summary>
	[MvxFragment (typeof(RootViewModel), Resource.Id.content_frame, false, 
		ViewModelType = typeof(RegionalDepartamentDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof(RegionalDepartamentDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.catalog.RegionalDepartamentDetailsView")]
    public class RegionalDepartamentDetailsView : BusyCapableMvxFragment <RegionalDepartamentDetailsViewModel>
	{
		private RecyclerView _regionalDepartmentsRecyclerView;
		private View _emptyState;


		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.fragment_regional_department_detail, null);

			_emptyState = view.FindViewById<View> (Resource.Id.EmptyStateView);

			PrepareRecyclerView (view);

			// These subscriptions pair with the removals in OnDestroyView, so the handlers stop
			// being called once the view is gone.
			ViewModel.OnDataLoaded += OnViewModelDataLoaded;

			ViewModel.PropertyChanged += OnViewModelPropertyChanged;

			// Without this flag, Android would not call OnCreateOptionsMenu for this fragment.
			HasOptionsMenu = true;

			return view;
		}


		public override void OnDestroyView ()
		{
			ViewModel.OnDataLoaded -= OnViewModelDataLoaded;
			ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
			base.OnDestroyView ();
		}


		private void OnViewModelDataLoaded (object sender, EventArgs e)
		{
			// Invalidating makes the activity rebuild its menu, so OnCreateOptionsMenu reads the
			// freshly loaded IsTopLevel and IsRegionDefined. The action bar is re-prepared only
			// when the host is a RootView.
			ParentActivity.InvalidateOptionsMenu ();
			CreateOrUpdateAdapter ();
			(ParentActivity as RootView)?.PrepareActionBar ();
		}


		private void OnViewModelPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			// The case strings must equal the view model's property names, including the spelling
			// "Departaments"; any other name is ignored.
			switch (e.PropertyName) 
			{
				case "PageTitle":
                    ParentActivity.InvalidateOptionsMenu();
                    break;

				case "Departaments":
                    CreateOrUpdateAdapter();
                    break;
			}
		}


		private void CreateOrUpdateAdapter ()
		{
			var adapter = (RegionalDepartamentRecyclerAdapter)_regionalDepartmentsRecyclerView.GetAdapter ();

			if (adapter == null)
			{
				adapter = new RegionalDepartamentRecyclerAdapter (ViewModel);
				_regionalDepartmentsRecyclerView.SetAdapter (adapter);
			}

            // A null list and a list of 0 items are treated the same. When the list is empty,
            // SetItems is skipped and the adapter keeps what it held before, but the list is
            // hidden and the empty-state view is shown.
            var isEmptyList = ViewModel.Departaments == null || ViewModel.Departaments.Count <= 0;
			if (!isEmptyList) {
				
				adapter.SetItems (ViewModel.Departaments);
			}

			Utils.SetBooleanVisibility(_regionalDepartmentsRecyclerView, !isEmptyList);
			Utils.SetBooleanVisibility(_emptyState, isEmptyList);
		}


		private void PrepareRecyclerView (View view) 
		{
			_regionalDepartmentsRecyclerView = view.FindViewById<RecyclerView> (Resource.Id.recycler_view_regional_department);

			// The layout manager takes the host activity as its context rather than the inflated
			// view.
			var layoutManager = new LinearLayoutManager(ParentActivity);
			layoutManager.Orientation = LinearLayoutManager.Vertical;

			_regionalDepartmentsRecyclerView.SetLayoutManager (layoutManager);
		}


		public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu (menu, inflater);

			// Clearing first leaves only this fragment's items. When IsTopLevel is false, the menu
			// stays empty.
			menu.Clear ();

			if (ViewModel.IsTopLevel) 
			{
				if (ViewModel.IsRegionDefined)
					inflater.Inflate (Resource.Menu.navigation_world, menu);


				else
					inflater.Inflate (Resource.Menu.navigation_no_location, menu);

			}
		}


		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			// Both menu items run the same region-change command, and the base result is still
			// returned.
			if (item.ItemId == Resource.Id.navigation_location || item.ItemId == Resource.Id.navigation_appeal) 
				ViewModel.ChangeRegionCommand.Execute (null);

			return base.OnOptionsItemSelected (item);
		}
	}
}
