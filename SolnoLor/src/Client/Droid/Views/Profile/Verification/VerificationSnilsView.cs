/*
 * Collects the SNILS number for verification. An info icon toggles an explanatory block, the Done
 * editor action runs the proceed command, and a popup for an incorrect SNILS follows the view
 * model: its visibility is read once when the view is created and afterwards driven by the
 * ShowNotCorrectSnilsPopup event, subscribed when the view model is set. The keyboard is hidden
 * when the info block closes and when the view is destroyed.
 */
using Xamarin;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V4.App;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using System;

using Android.Text;
using Android.Views;

using Android.Widget;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Verification;
using Android.Views.InputMethods;
using Android.Runtime;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Profile.Verification
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true,
        ViewModelType = typeof(VerificationSnilsViewModel), IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.profile.verification.VerificationSnilsView")]
    public class VerificationSnilsView : BusyCapableMvxFragment<VerificationSnilsViewModel>
    {
        [BindView(Resource.Id.profile_etSnils)]
        protected EditText _snilsEdit;

        [BindView(Resource.Id.RegistrationNextButton)]
        protected Button _nextButton;

        [BindView(Resource.Id.LockInfoText)]
        protected ImageView iconInfo;

        [BindView(Resource.Id.lockInfoBlock)]
        protected View infoSnils;

        [BindView(Resource.Id.fragment_verification_notcoorect_snils_popup)]
        protected RelativeLayout VerifyBlockedDialog;

        private string TAG = "VerificationSnilsView";

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            // Cleared before the base OnCreateView, so anything the base does with this flag
            // during setup already sees false.
            _pageTitleCapitalizeFirst = false;
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.snils_layout, null);
            Cheeseknife.Bind(this, view);
            try
            {
                // AdjustPan moves the window content up, rather than resizing it, when the
                // keyboard opens.
                Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

                iconInfo.Click += (sender, e) =>
                {
                    if (infoSnils.Visibility == ViewStates.Gone)
                    {
                        infoSnils.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        infoSnils.Visibility = ViewStates.Gone;
                        HideKeyboard();
                    }
                };
                SetHideKeyboardOnLostFocus();
            }
            catch (Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.StackTrace);
                Insights.Report(ex, "Place", TAG, Insights.Severity.Warning);
            }

            // Syncs the popup with the view model's current flag, which covers a state set while
            // this cached fragment had no view.
            Utils.SetBooleanVisibility(VerifyBlockedDialog, ViewModel.VisibleSnilsPopup);
            return view;
        }

        public override void OnDestroyView()
        {
            // Hidden before the base tears the view down, so the keyboard does not stay open over
            // the next screen.
            HideKeyboard();
            base.OnDestroyView();
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.ShowNotCorrectSnilsPopup += e => { Utils.SetBooleanVisibility(VerifyBlockedDialog, e); };
        }

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Done)
            {
                ViewModel.ProceedCommand.Execute(null);
                return true;
            }
            return false;
        }

        public override void SetupToolbar()
        {
            ParentActivity?.SupportActionBar?.SetHomeAsUpIndicator(Resource.Drawable.arrow_left);
        }

        private void SetHideKeyboardOnLostFocus()
        {
            _snilsEdit.OnFocusChangeListener = this;
        }

        public override void SetTransitionAnimation(FragmentTransaction ft)
        {
            // The order is enter, exit, pop enter, pop exit: forward navigation uses the long
            // slide-to-left pair, and going back uses the slide-from-left pair.
            ft.SetCustomAnimations(
                Resource.Animation.slide_to_left_long, Resource.Animation.slide_out_to_left,
                Resource.Animation.slide_from_left_long, Resource.Animation.slide_out_to_right);
        }
    }
}
