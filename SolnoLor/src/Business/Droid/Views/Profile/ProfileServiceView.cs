/*
 * Shows the profile services screen for ProfileServiceViewModel, placed in content_frame and added
 * to the back stack. Everything visible comes from the profile_services layout through MvvmCross
 * bindings, with no code-behind handlers.
 */
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Profile;
using SolnoLor.Common.ViewModels;
using CheeseBind;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;

namespace SolnoLor.Business.Droid.Views.Profile
{
    [MvxFragmentAttribute(typeof (RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof (ProfileServiceViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class ProfileServiceView : BusyCapableMvxFragment<ProfileServiceViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate connects the layout's bindings to the view model, and the bound view
            // is returned as the fragment's view.
            return this.BindingInflate(Resource.Layout.profile_services, null);
        }
    }
}
