/*
 * Shows organisation details from OrgInfoViewModel. All content comes from the org_info layout
 * through MvvmCross bindings, with no handlers in code.
 */
using Android.Views;
using SolnoLor.Common.Business.ViewModels.Profile;
using SolnoLor.Common.ViewModels;
using SolnoLor.Business.Droid.Views.Base;
using Android.OS;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;

namespace SolnoLor.Business.Droid.Views.Profile
{
    [MvxFragmentAttribute(typeof (RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof (OrgInfoViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class OrgInfoView : BusyCapableMvxFragment<OrgInfoViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The bound layout is returned instead of the base view, so the bindings run against
            // it.
            return this.BindingInflate(Resource.Layout.org_info, null);
        }
    }
}
