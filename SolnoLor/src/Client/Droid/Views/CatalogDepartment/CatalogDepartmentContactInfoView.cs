/*
 * Fragment that shows a department's contact details in an expandable list. The view model may
 * still be loading when the view is built, so the adapter is attached either at once or only after
 * the view model raises OnDataLoaded. In both cases CreateAdapter builds a
 * CatalogDepartmentContactInfoAdapter from the view model and the parent activity and sets it on
 * the list.
 */
using System.Diagnostics.CodeAnalysis;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using BusyCapableMvxFragment = SolnoLor.Client.Droid.Views.Base.BusyCapableMvxFragment<SolnoLor.Common.ViewModels.Catalog.CatalogDepartmentContactInfoViewModel>;
using View = Android.Views.View;

namespace SolnoLor.Client.Droid.Views.CatalogDepartment
{
    /// <summary>
    /// Registered under both host view models: shown in content_frame, added to the back stack and
    /// marked cacheable.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(CatalogDepartmentContactInfoViewModel))]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(CatalogDepartmentContactInfoViewModel))]
    [global::Android.Runtime.Register("solnolor.client.droid.views.catalogdepartment.CatalogDepartmentContactInfoView")]
    public class CatalogDepartmentContactInfoView : BusyCapableMvxFragment
    {
        private ExpandableListView _catalogDepartmentsContactsInfoListView;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = this.BindingInflate(Resource.Layout.catalog_department_contact_info_layout, null);
            _catalogDepartmentsContactsInfoListView = view.FindViewById<ExpandableListView>(Resource.Id.catalog_departments_contacts_info_list_view);
            // When data is already present the adapter is built now instead of waiting for
            // OnDataLoaded.
            if (ViewModel.IsDataLoaded)
            {
                CreateAdapter();
            }
            else
            {
                ViewModel.OnDataLoaded += (sender, e) => CreateAdapter();
            }
            return view;
        }
        /// <summary>
        /// Needs _catalogDepartmentsContactsInfoListView to be set, which OnCreateView does before
        /// either path can call this.
        /// </summary>
        private void CreateAdapter()
        {
            var adapter = new CatalogDepartmentContactInfoAdapter(ViewModel, ParentActivity);
            _catalogDepartmentsContactsInfoListView.SetAdapter(adapter);
        }
    }
}
