/*
 * Shows signature details in a cacheable fragment hosted in the root content frame. All of its
 * content comes from MvvmCross bindings on SignatureDetailsViewModel.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.SAL;
using Fragment = MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute;

namespace SolnoLor.Client.Droid.Views.Orders
{
    [Fragment(typeof(RootViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof(SignatureDetailsViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.feed.SignatureDetailsView")]
    public class SignatureDetailsView : BusyCapableMvxFragment<SignatureDetailsViewModel>
    {
        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // BindingInflate is used instead of the plain inflater, so the layout's bindings
            // attach to the view model.
            var view = this.BindingInflate(Resource.Layout.Feed_signature_details, null);

            Cheeseknife.Bind(this, view);
            
            return view;
        }
    }
}
