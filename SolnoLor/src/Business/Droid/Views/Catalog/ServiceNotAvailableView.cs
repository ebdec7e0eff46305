/*
 * Shows a screen saying the service is not available, placed in the root activity's content frame
 * and bound to ServiceNotAvailableViewModel.
 */
namespace SolnoLor.Business.Droid.Views.Catalog
{
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V4.App;
    using Android.Views;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Droid.Shared.Attributes;
    using SolnoLor.Business.Droid.Views.Base;
    using SolnoLor.Common.Business.ViewModels.Catalog;
    using SolnoLor.Common.ViewModels;

	/// <summary>
	/// Added to the back stack, so going back returns to the screen that opened this one.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(ServiceNotAvailableViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.Catalog.ServiceNotAvailableView")]
    public class ServiceNotAvailableView : BusyCapableMvxFragment<ServiceNotAvailableViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is not used; the bound layout is returned instead, so its bindings
            // resolve against the view model.
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.fragment_service_not_available, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}
