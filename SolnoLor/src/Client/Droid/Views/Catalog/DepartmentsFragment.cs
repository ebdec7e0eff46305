/*
 * Lists catalog departments from a CatalogDepartmentsViewModel. It binds the layout, builds or
 * refreshes the adapter, and refreshes again on a "Departments" property change after loading or
 * on the data-loaded event. Here the adapter also receives whether a region is defined, and each
 * refresh ends with a full data-set notification.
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
	public class DepartmentsFragment : MvxFragment
	{
		[BindView(Resource.Id.DepartmentsRecyclerView)]
		protected RecyclerView DepartmentsRecyclerView;

		[BindView(Resource.Id.DepartmentsSearchNoResultLayout)]
		protected View DepartmentsSearchNoResultLayout;

		private CatalogDepartmentsViewModel CatalogDepartmentsVm => ViewModel as CatalogDepartmentsViewModel;


		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.fragment_catalog_departments, null);
			// Must come before InitViews, because the BindView fields are only filled in here.
			Cheeseknife.Bind( this, view);
			RetainInstance = true;

			InitViews(view);
		    UpdateDepartmentsRecyclerAdapter();

			if (CatalogDepartmentsVm != null)
			{
				CatalogDepartmentsVm.PropertyChanged += (sender, args) =>
				{
					// Only the exact name "Departments" counts, and only after IsDataLoaded
					// becomes true.
					if (CatalogDepartmentsVm.IsDataLoaded && args.PropertyName.Equals("Departments"))
					{
                        UpdateDepartmentsRecyclerAdapter();
					}
				};

                CatalogDepartmentsVm.OnDataLoaded += (sender, args) =>
                {
                    UpdateDepartmentsRecyclerAdapter();
                };
			}

			return view;
		}

		private void ViewModelOnOnDataLoaded(object sender, System.EventArgs e)
		{
            UpdateDepartmentsRecyclerAdapter();
		}

		private void OnPropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (CatalogDepartmentsVm.IsDataLoaded && e.PropertyName.Equals("Departments"))
			{
				UpdateDepartmentsRecyclerAdapter();
			}
		}

		private void InitViews (View view)
		{
			var layoutManager = new LinearLayoutManager (view.Context);
			DepartmentsRecyclerView.SetLayoutManager (layoutManager);

			Utils.SetBooleanVisibility(DepartmentsSearchNoResultLayout, false);
		}

		private void UpdateDepartmentsRecyclerAdapter ()
		{
			if (CatalogDepartmentsVm != null) 
			{
				// One adapter is created per list and reused on every later refresh.
				var adapter = (DepartmentsRecyclerAdapter)DepartmentsRecyclerView.GetAdapter ();
				if (adapter == null)
				{
                    adapter = new DepartmentsRecyclerAdapter(CatalogDepartmentsVm);
					DepartmentsRecyclerView.SetAdapter (adapter);
				}

				// IsRegionDefined falls back to false when the view model is absent, so the
				// adapter always receives a definite flag.
				adapter.SetItems(CatalogDepartmentsVm?.Departments, CatalogDepartmentsVm?.IsRegionDefined ?? false);

				UpdateVisibility ();
                // Runs after SetItems so that the RecyclerView redraws every row with the new list
                // and flag.
                adapter.NotifyDataSetChanged();
			}
		}

		private void UpdateVisibility ()
		{
            if (CatalogDepartmentsVm?.Departments != null)
			{
                Utils.SetBooleanVisibility(DepartmentsRecyclerView, CatalogDepartmentsVm.Departments.Count != 0);
                // Unlike the categories screen, this ignores IsDataLoaded. A Departments list of 0
                // items shows the no-result layout even before loading has finished, while a null
                // list leaves both views as they were.
                Utils.SetBooleanVisibility(DepartmentsSearchNoResultLayout, CatalogDepartmentsVm.Departments.Count == 0);
			}
		}
	}
}
