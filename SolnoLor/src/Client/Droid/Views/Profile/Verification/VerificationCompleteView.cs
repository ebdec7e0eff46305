/*
 * Final verification screen: it inflates a bound layout with no view injection or handlers of its
 * own, so everything shown comes from layout bindings to the view model.
 */
using Android.OS;
using Android.Support.V7.App;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using CheeseBind;

using Android.Views;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Verification;
using Android.Runtime;

namespace SolnoLor.Client.Droid.Views.Profile.Verification
{
    /// <summary>
    /// Hosted in the root content frame, kept on the back stack and cached for reuse.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true,
        ViewModelType = typeof(VerificationCompleteViewModel), IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.profile.verification.VerificationCompleteView")]
    public class VerificationCompleteView : BusyCapableMvxFragment<VerificationCompleteViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.fragment_profile_verification_end, null);
            return view;
        }

        public override void SetupToolbar()
        {
            // Replaces the up indicator with a left arrow; with no parent activity or action bar,
            // the null-conditional operators skip the call.
            ParentActivity?.SupportActionBar?.SetHomeAsUpIndicator(Resource.Drawable.arrow_left);
        }
    }
}
