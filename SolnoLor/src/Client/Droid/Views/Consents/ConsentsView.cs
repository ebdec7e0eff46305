/*
 * Hosts the available-consents screen as an MvvmCross fragment in the root activity's content
 * frame, kept on the back stack and cacheable. Everything on screen comes from the bindings in
 * consents_avaliable_layout, which is inflated without being attached to the container.
 */
using Android.Support.V7.Widget;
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
		ViewModelType = typeof(ConsentsViewModel), AddToBackStack = true,
		IsCacheableFragment = true)]
	[Android.Runtime.Register("solnolor.client.droid.views.consents.consentsview")]
	public class ConsentsView : BusyCapableMvxFragment<ConsentsViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			return this.BindingInflate(Resource.Layout.consents_avaliable_layout, null);
		}        
	}
}
