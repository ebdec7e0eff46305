/*
 * Hosts the consents archive screen as an MvvmCross fragment that sits in the root activity's
 * content frame, goes on the back stack and is cacheable. Everything on screen comes from the data
 * bindings in consents_archive_layout, which is inflated without being attached to the container.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Consents;

namespace SolnoLor.Client.Droid.Views.Consents
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, 
		ViewModelType = typeof(ConsentsArchiveViewModel), AddToBackStack = true,
		IsCacheableFragment = true)]
	[Android.Runtime.Register("solnolor.client.droid.views.consents.consentsarchiveview")]
	public class ConsentsArchiveView : BusyCapableMvxFragment<ConsentsArchiveViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			return this.BindingInflate(Resource.Layout.consents_archive_layout, null);
		}        
	}
}
