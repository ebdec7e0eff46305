/*
 * Keyboard-input screen used to verify contact details. It is registered for both the unauthorized
 * host and the root view model, so it can open in either content frame. On creation it focuses the
 * masked input field and asks for the soft keyboard, which OnDestroyView hides again. The
 * toolbar's navigation icon becomes a check mark: tapping it runs ProceedCommand, while the back
 * key runs the close-confirmation command instead of leaving the screen.
 */
using SolnoLor.Business.Droid.Views.Base;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Business.Droid.Views.Profile
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, IsCacheableFragment = true, AddToBackStack = true, ViewModelType = typeof(VerificationContactInfoViewModel))]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, IsCacheableFragment = true, AddToBackStack = true, ViewModelType = typeof(VerificationContactInfoViewModel))]
    [Register("solnolor.business.droid.views.profile.VerificationContactInfoView")]
    public class VerificationContactInfoView : BusyCapableMvxFragment<VerificationContactInfoViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.KeyboardInputView, null);
            CheeseBind.Cheeseknife.Bind(this, view);

            ShowKeyboard(view);

            return view;
        }

        private void ShowKeyboard(View view)
        {
            // The lookup expects the masked edit field in the inflated KeyboardInputView layout,
            // and focus goes to it before the keyboard is requested.
            var editField = view.FindViewById<org.dorvoria.Masquarade.MaskedEditText>(Resource.Id.keyboardInput_editField);
            editField.RequestFocus();

            var imm = ParentActivity.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
            // If the input method service is unavailable, the null-conditional calls skip both
            // keyboard requests.
            imm?.ShowSoftInput(view, ShowFlags.Implicit);
            imm?.ToggleSoftInput(ShowFlags.Implicit, HideSoftInputFlags.ImplicitOnly);
        }

        public override void SetupToolbar()
        {
            // The home/navigation button shows a check mark here, matching OnOptionsItemSelected,
            // which treats it as "proceed".
            ParentActivity?.Toolbar?.SetNavigationIcon(Resource.Drawable.ic_check_white);
        }

        public override void OnDestroyView()
        {
            // The keyboard is hidden before the base call tears down the view that holds the input
            // field.
            HideKeyboard();
            base.OnDestroyView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.ProceedCommand.Execute(null);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override bool OnBackPressed()
        {
            // Back press runs the close-confirmation command and returns true in every case.
            ViewModel.CloseСonfirmationCommand.Execute(null);
            return true;
        }
    }
}
