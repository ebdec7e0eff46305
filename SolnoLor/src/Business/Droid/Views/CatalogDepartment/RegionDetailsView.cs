/*
 * Shows region details from the bound fragment_region_details layout under the root or
 * unauthorized host; all content comes through bindings to RegionDetailsViewModel.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Region;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace SolnoLor.Business.Droid.Views.CatalogDepartment
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(RegionDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(RegionDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class RegionDetailsView : BusyCapableMvxFragment<RegionDetailsViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base view is discarded, and the bound layout is what gets shown.
			base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.fragment_region_details, null);
		}
	}
}
