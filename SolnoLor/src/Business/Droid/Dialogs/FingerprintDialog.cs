/*
 * Shows a dialog that either asks the user whether to use fingerprint sign-in (when IsConfirmation
 * is true) or waits for a fingerprint scan, and stores the result in Settings. OnAttach keeps the
 * activity. OnCreateDialog uses that activity to build the Dialog and to fetch the keyguard
 * service for FingerprintUiHelper. Scanning starts in OnResume through Decrypt and stops in
 * OnPause, so the sensor is only watched while the fragment is resumed. The helper calls back into
 * OnSuccessDialog or OnError, which repaint the icon and status text. Show clears
 * AndroidUseFingerPrint as the dialog is added, so only the Yes button turns it back on.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Support.V4.Os;
using CheeseBind;
using Java.Util.Concurrent;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common.Helpers;
using SolnoLor.Common;

namespace SolnoLor.Business.Droid.Dialogs {
    public class FingerprintDialog: Android.Support.V4.App.DialogFragment {
        private FingerprintManagerCompat.CryptoObject _cryptoObject;
        private FingerprintUiHelper _fingerprintUiHelper;
        /// <summary>
        /// Set in OnAttach and null before it. OnCreateDialog, OnError and OnSuccessDialog all use
        /// it, so the dialog must be attached before it is created.
        /// </summary>
        private Activity _activity;

        [BindView(Resource.Id.fragment_fingerprint_yes)]
        Button _yesFingerprint;

        [BindView(Resource.Id.fragment_fingerprint_no)]
        Button _noFingerprint;

        [BindView(Resource.Id.fragment_fingerprint_cancel)]
        Button _cancelButton;

        [BindView(Resource.Id.fragment_fingerprint_icon)]
        ImageView _fingerPrintIcon;

        [BindView(Resource.Id.fragment_fingerprint_status)]
        TextView _fingerprintStatus;

        [BindView(Resource.Id.fragment_fingerprint_layout)]
        LinearLayout _fingerQuestionLayout;

        /// <summary>
        /// Called with the string the helper passed to the success callback, after the dialog has
        /// been dismissed.
        /// </summary>
        public Action<string> OnSuccess { get; set; }

        /// <summary>
        /// True shows the yes/no question layout and hides Cancel. It also makes OnStart mark the
        /// prompt as shown.
        /// </summary>
        public bool IsConfirmation { get; set; }

        public override Dialog OnCreateDialog(Bundle savedState) {
            var view = ((Activity)Activity).LayoutInflater.Inflate(Resource.Layout.fragment_fingerprint, null);

            Cheeseknife.Bind(this, view);

            // Cancel turns fingerprint use off but leaves AndroidUseFingerPrintDialog as it was,
            // unlike the Yes and No buttons below.
            _cancelButton.Click += (sender, e) => {
                Settings.AndroidUseFingerPrint = false;
                Dismiss();
            };
            // Yes and No both set AndroidUseFingerPrintDialog; they differ only in the value
            // written to AndroidUseFingerPrint.
            _yesFingerprint.Click += (sender, e) => {
                Settings.AndroidUseFingerPrintDialog = true;
                Settings.AndroidUseFingerPrint = true;
                Dismiss();
            };
            _noFingerprint.Click += (sender, e) => {
                Settings.AndroidUseFingerPrintDialog = true;
                Settings.AndroidUseFingerPrint = false;
                Dismiss();
            };

            // The helper has to exist before OnResume calls Decrypt on it. The keyguard service is
            // fetched through _activity, which OnAttach has already set.
            _fingerprintUiHelper = new FingerprintUiHelper(Context, (KeyguardManager) ((Context)_activity).GetSystemService("keyguard"), OnSuccessDialog, OnError);
            _fingerprintUiHelper.Initialize();

            // The dialog is built by hand: it has no title bar, fills the screen width and is
            // centred horizontally.
            var dialog = new Dialog(_activity);
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            var wmlp = dialog.Window.Attributes;
            wmlp.Width = ViewGroup.LayoutParams.MatchParent;
            wmlp.Gravity = GravityFlags.CenterHorizontal;
            dialog.Window.Attributes = wmlp;
            dialog.SetCancelable(true);
            dialog.SetContentView(view);

            // In confirmation mode the question layout replaces Cancel, and the status line shows
            // the question in black instead of scan feedback.
            Utils.SetBooleanVisibility(_fingerQuestionLayout, IsConfirmation);
            Utils.SetBooleanVisibility(_cancelButton, !IsConfirmation);
            if (IsConfirmation) {
                _fingerprintStatus.SetTextColor(Android.Graphics.Color.Black);
                _fingerprintStatus.SetText(Resource.String.FingerQuestion);
            }

            return dialog;
        }

        private void OnError(string obj) {
            _fingerPrintIcon.SetImageResource(Resource.Drawable.fingerprint_error);
            _fingerprintStatus.Text = obj;
            _fingerprintStatus.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_activity, Resource.Color.lib_error)));
        }

        /// <summary>
        /// Shows the success state for 500 ms so the user can see it, then dismisses.
        /// DismissAllowingStateLoss still works if the host has saved its state during the delay.
        /// OnSuccess runs only after the dismiss.
        /// </summary>
        private async void OnSuccessDialog(string str) {
            _fingerPrintIcon.SetImageResource(Resource.Drawable.fingerprint_success);
            _fingerprintStatus.SetText(Resource.String.FingerprintCorrect);
            _fingerprintStatus.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_activity, Resource.Color.lib_success)));
            await System.Threading.Tasks.Task.Delay(500);
            DismissAllowingStateLoss();
            if (OnSuccess != null) {
              OnSuccess(str);  
            }
        }

        /// <summary>
        /// In confirmation mode the prompt counts as shown as soon as it starts, before the user
        /// answers.
        /// </summary>
        public override void OnStart() {
            base.OnStart();
            if (IsConfirmation) {
                Settings.AndroidUseFingerPrintDialog = true;
            }
        }

        public override void OnResume() {
            base.OnResume();
            _fingerprintUiHelper.Decrypt();
        }

        public override void OnPause() {
            base.OnPause();
            _fingerprintUiHelper.StopListening();
        }

        /// <summary>
        /// Committing with state loss allowed lets the dialog be shown even after the host has
        /// saved its state.
        /// </summary>
        public override void Show(Android.Support.V4.App.FragmentManager manager, string tag) {
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
            Settings.AndroidUseFingerPrint = false;
        }

        public override void OnAttach(Activity activity) {
            base.OnAttach(activity);
            _activity = activity;
        }
    }
}
