/*
 * Shows the bill debt details screen as an MvvmCross fragment placed in the root view model's
 * content frame and added to the back stack, inflating a layout whose bindings resolve against the
 * bill debt details view model.
 */
using Android.OS;
using Android.Views;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Runtime;

namespace SolnoLor.Client.Droid.Views.CustomServices
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(BillDebtDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.customServices.BillDebtDetailsView")]
	public class BillDebtDetailsView : BusyCapableMvxFragment<BillDebtDetailsViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// No parent is passed, so the inflated view is not attached here; the fragment host
			// adds the returned view to its container.
			return this.BindingInflate(Resource.Layout.BillDebtDetailsView, null);
		}
	}
}
