/*
 * Shows the support contacts screen as a fragment whose layout is bound to
 * SupportContactsViewModel, so all of its content comes from the layout and its bindings.
 */
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Support;
using MvvmCross.Binding.BindingContext;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using EntryBindingLib;

namespace SolnoLor.Client.Droid.Views.Support
{
    /// <summary>
    /// The two attributes let MvvmCross place this view in the content frame under either
    /// UnauthorizedHostViewModel or RootViewModel.
    /// </summary>
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SupportContactsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SupportContactsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register ("solnolor.client.droid.views.support.SupportContactsView")]
	public class SupportContactsView : BusyCapableMvxFragment<SupportContactsViewModel>
	{
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            // The base call runs for its setup, but its return value is discarded and the bound
            // layout is returned instead.
            base.OnCreateView (inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_support_contacts, null);
        }
	}
}
