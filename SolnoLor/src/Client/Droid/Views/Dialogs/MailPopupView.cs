/*
 * Shows a modal mail popup with three choices, each running the matching command on the mail popup
 * view model and then dismissing the dialog. A static flag shared by every instance makes Show
 * ignore further calls while a popup is up, and the popup text is kept in a static field and also
 * written to the state bundle so a recreated dialog can show it again.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using CheeseBind;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Geps;

namespace SolnoLor.Client.Droid.Views.Dialogs
{
    public class MailPopupView : BusyCapableMvxDialogFragment
    {
        [BindView(Resource.Id.btnDoNotTurnOnMail)] private Button _turnOff;
        [BindView(Resource.Id.popupHintText)]      private TextView _hintText;
        [BindView(Resource.Id.btnremindLater)]     private Button _remindLater;
        [BindView(Resource.Id.btnTurnOnMail)]      private Button _turnOn;

        private static string _popupText;
        /// <summary>
        /// Set by Show and cleared only by the three button handlers, so later Show calls do
        /// nothing until one of the buttons is pressed.
        /// </summary>
        private static bool isPopupShown = false;

        private MailPopupViewModel MailPopupViewModel => ViewModel as MailPopupViewModel;

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            EnsureBindingContextSet(savedInstanceState);

            var dialogView = Activity.LayoutInflater.Inflate(Resource.Layout.show_mail_popup, null);
            Cheeseknife.Bind(this, dialogView);

            var dialog = new Dialog(Activity);
            dialog.SetContentView(dialogView);
            // Touching outside does not close the dialog, leaving the three buttons as the way
            // out.
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Window.SetBackgroundDrawableResource(Resource.Drawable.round_background);

            _turnOff.Click += (object sender, EventArgs args) =>
                {
                    MailPopupViewModel?.DoNotTurnOnCommand.Execute();
                    isPopupShown = false;
                    Dismiss();
                };

            _turnOn.Click += (object sender, EventArgs e) =>
                {
                    MailPopupViewModel?.TurnOnCommand.Execute();
                    isPopupShown = false;
                    Dismiss();
                };

            _remindLater.Click += (object sender, EventArgs e) =>
                {
                    MailPopupViewModel?.RemindLaterCommand.Execute();
                    isPopupShown = false;
                    Dismiss();
                };

            if (_hintText != null)
            {
                // Prefers the static text and falls back to the bundle copy when the static field
                // is null, as when the process has been recreated.
                _hintText.Text = _popupText ?? savedInstanceState?.GetString("popupText");
            }

            return dialog;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("popupText", _popupText);
        }

        public void Show(Android.Support.V4.App.FragmentManager manager, string tag, string popupText)
        {
            if (isPopupShown)
            {
                return;
            }

            isPopupShown = true;
            _popupText = popupText;

            var ft = manager?.BeginTransaction();
            ft?.Add(this, tag);
            // CommitAllowingStateLoss lets the popup be added even after the host's state has been
            // saved.
            ft?.CommitAllowingStateLoss();
        }
    }
}
