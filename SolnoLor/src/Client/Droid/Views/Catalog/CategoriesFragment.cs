/*
 * Shows the catalog's categories in a vertical list whose data comes from the fragment's
 * CatalogDepartmentsViewModel. OnCreateView inflates and binds the layout, then builds or
 * refreshes the adapter once. It then subscribes to the view model, so that a later Categories
 * change or the data-loaded event refreshes the list again. Every refresh goes through
 * UpdateCategoriesRecyclerAdapter, which reuses one adapter per list and then switches between the
 * list and the no-result layout.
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
    public class CategoriesFragment : MvxFragment
    {
        [BindView(Resource.Id.CategoriesRecyclerView)]
        protected RecyclerView CategoriesRecyclerView;

        [BindView(Resource.Id.CategoriesSearchNoResultLayout)]
        protected View CategoriesSearchNoResultLayout;

        /// <summary>
        /// Null when the fragment's view model is missing or of another type, which is why each use
        /// below checks for it first.
        /// </summary>
        private CatalogDepartmentsViewModel CatalogDepartmentsVm => ViewModel as CatalogDepartmentsViewModel;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.fragment_catalog_categories, null);
            // Binding has to run before InitViews, because the BindView fields stay null until
            // Cheeseknife fills them from the inflated view.
            Cheeseknife.Bind(this, view);
            // Keeps this fragment instance across configuration changes instead of recreating it.
            RetainInstance = true;

            InitViews(view);
            UpdateCategoriesRecyclerAdapter();

            if (CatalogDepartmentsVm != null)
            {
                // Property changes are ignored until IsDataLoaded is true, and only the name
                // "Categories" triggers a refresh; that string has to match the view model
                // property exactly.
                CatalogDepartmentsVm.PropertyChanged += (sender, args) =>
                {
                    if (CatalogDepartmentsVm.IsDataLoaded && args.PropertyName.Equals("Categories"))
                    {
                        UpdateCategoriesRecyclerAdapter();
                    }
                };

                CatalogDepartmentsVm.OnDataLoaded += (sender, args) =>
                {
                    UpdateCategoriesRecyclerAdapter();
                };
            }

            return view;
        }

        private void ViewModelOnOnDataLoaded(object sender, System.EventArgs e)
        {
            UpdateCategoriesRecyclerAdapter();
        }

        private void OnPropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (CatalogDepartmentsVm.IsDataLoaded && e.PropertyName.Equals("Categories"))
            {
                UpdateCategoriesRecyclerAdapter();
            }
        }

        private void InitViews(View view)
        {
            var layoutManager = new LinearLayoutManager(view.Context);
            CategoriesRecyclerView.SetLayoutManager(layoutManager);

            Utils.SetBooleanVisibility(CategoriesSearchNoResultLayout, false);
        }

        private void UpdateCategoriesRecyclerAdapter()
        {
            if (CatalogDepartmentsVm != null)
            {
                // The adapter is created once for this list and then reused, so later calls only
                // hand it the current Categories.
                var adapter = (CategoriesRecyclerAdapter) CategoriesRecyclerView.GetAdapter();
                if (adapter == null)
                {
                    adapter = new CategoriesRecyclerAdapter(CatalogDepartmentsVm);
                    CategoriesRecyclerView.SetAdapter(adapter);
                }

                adapter.SetItems(CatalogDepartmentsVm?.Categories);

                UpdateVisibility();
            }
        }

        private void UpdateVisibility()
        {
            // When Categories is null, neither view is touched. With 3 items the list shows and
            // the message hides. With 0 items the list hides, and the message appears only once
            // IsDataLoaded is true, so an empty list is not reported before loading has finished.
            if (CatalogDepartmentsVm?.Categories != null)
            {
                Utils.SetBooleanVisibility(CategoriesRecyclerView, CatalogDepartmentsVm.Categories.Count != 0);
                Utils.SetBooleanVisibility(CategoriesSearchNoResultLayout, CatalogDepartmentsVm.Categories.Count == 0 && CatalogDepartmentsVm.IsDataLoaded);
            }
        }
    }
}
