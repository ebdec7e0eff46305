/*
 * Shows the contact verification screen, which can be hosted under either the unauthorized host or
 * the root view model. On creation it focuses the masked verification field and asks the input
 * method to show the keyboard, and it hides the keyboard again on teardown. Both the back button
 * and one toolbar item run the view model's close-confirmation command instead of leaving
 * directly.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using Resource = SolnoLor.Client.Droid.Resource;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(VerificationContactInfoViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(VerificationContactInfoViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.profile.VerificationContactInfoView")]
    public class VerificationContactInfoView : BusyCapableMvxFragment<VerificationContactInfoViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var ignore = this.BindingInflate(Resource.Layout.verification_contact_info_layout, null);
            Cheeseknife.Bind(this, ignore);
            // Runs after Bind, on the inflated view that contains the verification field.
            ShowKeyboard(ignore);
            return ignore;
        }

        private void ShowKeyboard(View view)
        {
            // The field takes focus first, so the keyboard opens for it.
            view.FindViewById<org.dorvoria.Masquarade.MaskedEditText>(Resource.Id.verification_value).RequestFocus();
            var imm = ParentActivity.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
            // The as-cast gives null if the service is not an InputMethodManager, and then no
            // keyboard request is made.
            if (imm != null)
            {
                imm.ShowSoftInput(view, ShowFlags.Implicit);
                imm.ToggleSoftInput(ShowFlags.Implicit, HideSoftInputFlags.ImplicitOnly);
            }
        }

        public override void SetupToolbar()
        {
            ParentActivity?.Toolbar?.SetNavigationIcon(Resource.Drawable.close);
        }

        public override void OnDestroyView()
        {
            HideKeyboard();
            base.OnDestroyView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only this exact item id is routed to the close confirmation. Every other item goes
            // to the base handler.
            if (item.ItemId == 2130837666)
            {
                ViewModel.CloseСonfirmationCommand.Execute(null);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override bool OnBackPressed()
        {
            ViewModel.CloseСonfirmationCommand.Execute(null);
            // Returning true marks the back press as handled, so leaving is left to the
            // confirmation command.
            return true;
        }
    }
}
