/*
 * Shows the support contacts screen as a data-bound fragment. Its two MvxFragment attributes let
 * it open in the content frame of either the unauthorized host or the root host, and it is added
 * to the back stack in both.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Support;

namespace SolnoLor.Business.Droid.Views.Support
{
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.support.SupportContactsView")]
    public class SupportContactsView : BusyCapableMvxFragment<SupportContactsViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
		    // BindingInflate ties the layout's bindings to SupportContactsViewModel; the view from
		    // base.OnCreateView is discarded.
		    return this.BindingInflate(Resource.Layout.item_support_contacts, null);
        }
    }
}
