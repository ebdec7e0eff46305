/*
 * Shows the SituationsCategories list of a CatalogDepartmentsViewModel in a vertical RecyclerView,
 * plus a no-result layout for an empty list. OnCreateView binds the views, hides that layout,
 * fills the list once and then subscribes two named handlers to the view model. Both handlers lead
 * to UpdateSituationsRecyclerAdapter, which reuses or creates the adapter, passes it the current
 * items, sets visibility and redraws. With no CatalogDepartmentsViewModel, no adapter is set and
 * no handler is attached.
 */
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Client.Droid.Extensions.Adapters;
using CheeseBind;
using SolnoLor.Client.Droid.Extensions;


namespace SolnoLor.Client.Droid.Views.Catalog
{
	/// <summary>
	/// Lists the life-situation categories from the shared departments view model.
	/// </summary>
	public class SituationsFragment : MvxFragment
	{
		[BindView(Resource.Id.SituationsRecyclerView)]
		protected RecyclerView SituationsRecyclerView;

		[BindView(Resource.Id.SituationsSearchNoResultLayout)]
		protected View SituationsSearchNoResultLayout;

		private CatalogDepartmentsViewModel CatalogDepartmentsVm => ViewModel as CatalogDepartmentsViewModel;


		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.fragment_catalog_situations, null);
			Cheeseknife.Bind( this, view);
			// As the instance is retained, OnCreateView may run again, so the handlers below are
			// removed before being added to the view model.
			RetainInstance = true;

			InitViews(view);
		    // Filling before subscribing lets data that loaded before this view existed appear at
		    // once.
		    UpdateSituationsRecyclerAdapter();

			if (CatalogDepartmentsVm != null)
			{
				// Only "SituationsCategories" changes after loading refresh the list; earlier
				// ones are covered by OnDataLoaded.
				CatalogDepartmentsVm.PropertyChanged -= OnPropChanged;
				CatalogDepartmentsVm.PropertyChanged += OnPropChanged;

                CatalogDepartmentsVm.OnDataLoaded -= ViewModelOnOnDataLoaded;
                CatalogDepartmentsVm.OnDataLoaded += ViewModelOnOnDataLoaded;
			}

			return view;
		}

		/// <summary>
		/// As a method group, this handler compares equal on every subscription, which is what lets
		/// the -= in OnCreateView remove the earlier one.
		/// </summary>
		private void ViewModelOnOnDataLoaded(object sender, System.EventArgs e)
		{
            UpdateSituationsRecyclerAdapter();
		}

		private void OnPropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (CatalogDepartmentsVm.IsDataLoaded && e.PropertyName.Equals("SituationsCategories"))
			{
				UpdateSituationsRecyclerAdapter();
			}
		}

		private void InitViews (View view)
		{
			var layoutManager = new LinearLayoutManager (view.Context);
			SituationsRecyclerView.SetLayoutManager (layoutManager);

			// Hidden from the start so the message stays off until UpdateVisibility has a list to
			// judge.
			Utils.SetBooleanVisibility(SituationsSearchNoResultLayout, false);
		}

		private void UpdateSituationsRecyclerAdapter ()
		{
			if (CatalogDepartmentsVm != null) 
			{
				// The adapter is created on the first call and reused later, so only its items
				// change.
				var adapter = (SituationsRecyclerAdapter)SituationsRecyclerView.GetAdapter ();
				if (adapter == null)
				{
					adapter = new SituationsRecyclerAdapter (CatalogDepartmentsVm);
					SituationsRecyclerView.SetAdapter (adapter);
				}

                adapter.SetItems(CatalogDepartmentsVm?.SituationsCategories);

				UpdateVisibility ();
                // Rebinds every row against the items just passed to SetItems.
                adapter.NotifyDataSetChanged();
			}
		}

		private void UpdateVisibility ()
		{
			// A null list leaves both views as they are, so the no-result layout stays hidden.
			if (CatalogDepartmentsVm?.SituationsCategories != null)
			{
				Utils.SetBooleanVisibility(SituationsRecyclerView, CatalogDepartmentsVm.SituationsCategories.Count != 0);
				// The empty message waits for IsDataLoaded so it does not flash while loading.
				Utils.SetBooleanVisibility(SituationsSearchNoResultLayout, CatalogDepartmentsVm.SituationsCategories.Count == 0 && CatalogDepartmentsVm.IsDataLoaded);
			}
		}
	}
}
