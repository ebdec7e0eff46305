/*
 * Hosts the SNILS step of profile verification: one number field, a button that toggles an
 * explanatory panel, and a next button. OnCreateView sets the soft input mode, inflates the bound
 * layout, stores the field references, and attaches the panel toggle and focus listener. Any
 * exception there is logged and reported, and the base view is returned as the result. At step 3
 * the footer is hidden while the panel is open. Cancel, Done handling and slide transitions follow
 * the other verification steps.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding.Extensions;
using MvvmCross.Droid.Shared.Attributes;

using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.Common.Extensions;

using System;

using View = Android.Views.View;

namespace SolnoLor.Business.Droid.Views.Profile.Verification
{
    [
        MvxFragment(
            typeof(RootViewModel), 
            Resource.Id.content_frame,
            AddToBackStack = true,
            IsCacheableFragment = true,
            ViewModelType = typeof(VerificationSnilsViewModel))]
    [
        Register("SolnoLor.Business.Droid.views.profile.verification.VerificationSnilsView")]
    public class VerificationSnilsView : BusyCapableMvxFragment<VerificationSnilsViewModel>, View.IOnClickListener
    {
        private EditText _snilsEdit;
        private Button        _nextButton;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _pageTitleCapitalizeFirst = false;
            var ignore = base.OnCreateView(inflater, container, savedInstanceState);
            HasOptionsMenu = true;

            try
            {
                Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

                ignore = this.BindingInflate(Resource.Layout.verification_snils_green, null);

                var btn = ignore.FindViewById<View>(Resource.Id.what_is_snils);
                var infoSnils = ignore.FindViewById<View>(Resource.Id.info_snils);
                var footer = ignore.FindViewById<RelativeLayout>(Resource.Id.footer);
                _snilsEdit = ignore.FindViewById<EditText>(Resource.Id.snils_edit);

                // The panel's current visibility decides the direction: Gone opens it, and
                // anything else closes it. Closing also hides the keyboard. Only at step 3 does
                // the footer change, hidden while the panel is open and restored when it closes.
                btn.Click += (sender, e) => 
                {
                    if(infoSnils.Visibility == ViewStates.Gone)
                    {
                        infoSnils.Visibility = ViewStates.Visible;
                        if (ViewModel?.StepNumber == 3)
                        {
                            footer.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        infoSnils.Visibility = ViewStates.Gone;
                        HideKeyboard();
                        if (ViewModel?.StepNumber == 3)
                        {
                            footer.Visibility = ViewStates.Visible;
                        }
                    }
                };

                // Needs _snilsEdit, which is assigned a few lines above, so this call must stay
                // after that lookup.
                SetHideKeyboardOnLostFocus(ignore);
                _nextButton = ignore.FindViewById<Button>(Resource.Id.many_children_dialog_next_button);
            }
            catch (Exception e)
            {
                Android.Util.Log.Debug(TAG, e.StackTrace);
                Xamarin.Insights.Report(e, "Place", TAG);
            }
            return ignore;
        }
        /// <summary>
        /// Done runs ProceedCommand without checking CanProceed and returns true to consume the
        /// action; every other action returns false.
        /// </summary>
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            if(actionId == Android.Views.InputMethods.ImeAction.Done)
            {
                ViewModel.ProceedCommand.Execute(null);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the SNILS field, already found in OnCreateView, gets this fragment as its focus
        /// listener.
        /// </summary>
        void SetHideKeyboardOnLostFocus(View view)
        {
            _snilsEdit.OnFocusChangeListener = this;
        }

        /// <summary>
        /// A Cancel text button is added at any step except 1, and its click listener is attached
        /// only once per action view.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {        
            base.OnCreateOptionsMenu(menu, inflater);
            if (ViewModel.StepNumber != 1)
            {
                {
                    var item = menu.Add(StringResources.Cancel);
                    item.SetActionView(Resource.Layout.menu_text_button);
                    item.SetShowAsAction(ShowAsAction.Always);

                    var cancel = item.ActionView.FindViewById<TextView>(Resource.Id.menu_item_text);
                    cancel.SetText(Resource.String.generalCancel);
                    cancel.Enabled = true;

                    if (!cancel.HasOnClickListeners)
                    {
                        cancel.SetOnClickListener(this);
                    }
                }
            }
        }

        /// <summary>
        /// Alias for the typed ViewModel, used by OnClick.
        /// </summary>
        private VerificationSnilsViewModel VerificationSnilsViewModel => ViewModel;

        #region IOnClickListener
        /// <summary>
        /// Runs CloseVerificationCommand for the Cancel text. Unlike the passport and personal-data
        /// screens, it does not hide the keyboard first.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.menu_item_text)
            {
                VerificationSnilsViewModel.CloseVerificationCommand.Execute(null);
            }
        }
        #endregion

        /// <summary>
        /// Entering slides in from the right and the outgoing screen slides out to the left;
        /// popping the back stack reverses both.
        /// </summary>
        public override void SetTransitionAnimation(FragmentTransaction ft)
        {
            ft.SetCustomAnimations(
                Resource.Animation.slide_in_right,
                Resource.Animation.slide_out_left,
                Resource.Animation.slide_in_left,
                Resource.Animation.slide_out_right);
        }

        private string TAG = "VerificationSnilsView";
    }
}
