/*
 * Organization selection fragment, shown in the unauthorized host's content frame and bound to
 * SelectOrganizationViewModel. On view creation it turns on the up button in the parent's action
 * bar, inflates a bound layout, and may show a fingerprint confirmation dialog. A back press is
 * routed to the view model's home navigation rather than the normal fragment pop.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.Platform;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Dialogs;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels;
using SolnoLor.Common.ViewModels;
using Android.Views.InputMethods;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Business.Droid.Views.Organizations
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(SelectOrganizationViewModel))]
    [Register("solnolor.business.droid.views.SelectOrganizationView")]
    public class SelectOrganizationView : BusyCapableMvxFragment<SelectOrganizationViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ((AppCompatActivity)ParentActivity)?.SupportActionBar?.SetHomeButtonEnabled(true);
            ((AppCompatActivity)ParentActivity)?.SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            // The base result is discarded. The returned view comes from BindingInflate, so its
            // bindings resolve against ViewModel.
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_new_order_organization, null);
            // Runs on every view creation, so the dialog can appear again whenever the fragment's
            // view is recreated, for example on a return from the back stack.
            CheckFingerprint();
            return view;
        }

        public override bool OnBackPressed()
        {
            ViewModel.GoToHome();
            // Returning true reports the press as handled, so the host does not also pop this
            // fragment.
            return true;
        }

        void CheckFingerprint()
        {
            // The dialog is shown only when the setting is false and the helper reports a sensor.
            // It goes into ChildFragmentManager under the tag "fingerprintDialog", so it belongs
            // to this fragment rather than the activity.
            if (!Settings.AndroidUseFingerPrintDialog && FingerprintUiHelper.IsSensorAvialable(Context))
            {
                var fingerPrintDialog = new FingerprintDialog();
                fingerPrintDialog.IsConfirmation = true;
                fingerPrintDialog.Show(ChildFragmentManager, "fingerprintDialog");
            }
        }
    }
}
