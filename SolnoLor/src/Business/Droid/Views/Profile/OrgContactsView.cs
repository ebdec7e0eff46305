/*
 * Shows the organisation's contacts from OrgContactsViewModel. All content comes from the
 * org_contacts layout through MvvmCross bindings, with no code-behind logic.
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
    [MvxFragmentAttribute(typeof (RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof (OrgContactsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class OrgContactsView : BusyCapableMvxFragment<OrgContactsViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate attaches the bindings, and its view is returned in place of the base
            // result.
            return this.BindingInflate(Resource.Layout.org_contacts, null);
        }
    }
}
