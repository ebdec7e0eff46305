/*
 * Lists a department's contacts in an expandable list, shown under either the root host or the
 * unauthorized host. The adapter is built from the view model once its data is available, either
 * right at view creation or later on the OnDataLoaded event.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using CheeseBind;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace SolnoLor.Business.Droid.Views.CatalogDepartment
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogDepartmentContactInfoViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogDepartmentContactInfoViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.catalogdepartment.CatalogDepartmentContactInfoView")]
	public class CatalogDepartmentContactInfoView : BusyCapableMvxFragment<CatalogDepartmentContactInfoViewModel>
	{
		/// <summary>
		/// Looked up right after inflation; CreateAdapter needs it, and both paths meet that need
		/// because the event path runs later.
		/// </summary>
		private ExpandableListView _catalogDepartmentsContactsInfoListView;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base view is discarded in favour of the bound layout.
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			view = this.BindingInflate(Resource.Layout.fragment_subdepartments_contacts_info, null);
			_catalogDepartmentsContactsInfoListView = view.FindViewById<ExpandableListView>(Resource.Id.authority_contacts_list);

			// The adapter is created at once when the data is loaded, else when the view model
			// reports loaded data.
			if (ViewModel.IsDataLoaded)
			{
				CreateAdapter();
			}
			else
			{
				ViewModel.OnDataLoaded += (sender, e) =>
				{
					CreateAdapter();
				};
			}
			return view;
		}

		/// <summary>
		/// Builds a new adapter over the view model and the parent activity, and it replaces any
		/// adapter the list already had.
		/// </summary>
		private void CreateAdapter()
		{
			var adapter = new CatalogDepartmentContactInfoAdapter(ViewModel, ParentActivity);
			_catalogDepartmentsContactsInfoListView.SetAdapter(adapter);
		}
	}
}
