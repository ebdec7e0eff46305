/*
 * Shows the permissions options screen in the root content frame. It inflates the bound layout and
 * sets only the header description text itself, leaving the rest to the bound layout and its view
 * model.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Client.Droid.Views.Profile
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(PermissionsOptionsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.profile.PermissionsOptionsView")]
	public class PermissionsOptionsView : BusyCapableMvxFragment<PermissionsOptionsViewModel>
    {
        [BindView(Resource.Id.profilePermissionListDescription)]
        protected TextView DescriptionTv { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = this.BindingInflate(Resource.Layout.permissions_options_view, null);
            // Fills DescriptionTv, which the next line needs to be set.
            Cheeseknife.Bind(this, view);
            DescriptionTv.Text = StringResources.PermissionsOptionsList_Header;
            return view;
        }
    }
}
