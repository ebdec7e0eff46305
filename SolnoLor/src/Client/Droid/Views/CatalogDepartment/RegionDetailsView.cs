/*
 * Fragment that shows region details for RegionDetailsViewModel; all of its content comes from
 * bindings declared in its layout.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Region;
using BusyCapableMvxFragment = SolnoLor.Client.Droid.Views.Base.BusyCapableMvxFragment<SolnoLor.Common.ViewModels.Region.RegionDetailsViewModel>;
using View = Android.Views.View;

namespace SolnoLor.Client.Droid.Views.CatalogDepartment
{

    /// <summary>
    /// Registered under both host view models: shown in content_frame, added to the back stack and
    /// marked cacheable.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(RegionDetailsViewModel))]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(RegionDetailsViewModel))]
    [global::Android.Runtime.Register("solnolor.client.droid.views.catalogdepartment.RegionDetailsView")]
    public class RegionDetailsView : BusyCapableMvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate ties the layout's bindings to the ViewModel; no parent is passed, so
            // the layout is not attached to the container here.
            View view = this.BindingInflate(Resource.Layout.region_details_layout, null);
            return view;
        }
    }
}
