/*
 * Shows the social details screen as a cacheable MvvmCross fragment in RootViewModel's content
 * frame, pushed onto the back stack, with SocialDetailsViewModel as its view model. All content
 * and behaviour come from bindings in the fragment_social_details layout, so the class only
 * inflates that layout.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Social;
using SolnoLor.Utilities;

namespace SolnoLor.Client.Droid.Views.Social
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(SocialDetailsViewModel), IsCacheableFragment=true)]
    [Register("solnolor.client.droid.views.social.socialdetailsview")]
    public class SocialDetailsView : BusyCapableMvxFragment<SocialDetailsViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            
            // The view from base.OnCreateView is discarded and replaced by this binding-inflated
            // layout, which connects the layout's bindings to ViewModel.
            view = this.BindingInflate(Resource.Layout.fragment_social_details, null);
            
            return view;
        }
    }
}
