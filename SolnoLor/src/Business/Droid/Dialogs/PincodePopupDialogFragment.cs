/*
 * Shows the bound pincode popup in an AlertDialog. Its resend link and cancel area follow the
 * network connection state. OnCreateDialog inflates the bound layout, underlines the resend text
 * taken from the view model's string resources, and sends the Cancel and Edit buttons to the
 * PincodeFormViewModel's Close and Continue commands. It also subscribes HandleNetworkState to
 * connection changes; HideDialog or OnDestroyView removes that subscription. OnStart calls
 * Activated on the view model before the base start runs.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Business.Droid.Dialogs
{
	public class PincodePopupDialogFragment : BusyCapableMvxDialogFragment
	{
	    private AlertDialog _alertDialog;
	    private TextView textViewHide;
	    private View _view;
	    private LinearLayout _linearLayout;

        public override Dialog OnCreateDialog (Bundle savedInstanceState)
		{
			// The binding context has to be set before BindingInflate can bind the layout.
			EnsureBindingContextSet(savedInstanceState);
            _view = this.BindingInflate(Resource.Layout.PincodePopupLayout, null);

            textViewHide = _view.FindViewById<TextView>(Resource.Id.textViewHide);
	        _linearLayout = _view.FindViewById<LinearLayout>(Resource.Id.linearLayoutPincodePopupCancel);

	        // If ViewModel is not a BusyCapableViewModel, the resend text keeps the layout's
	        // default text and enabled state.
	        var viewModel = ViewModel as BusyCapableViewModel;
            if (viewModel != null)
            {
                var stringForm = new SpannableString(viewModel.StringResourcesProvider["ResendPincode"]);
                stringForm.SetSpan(new UnderlineSpan(), 0, stringForm.Length(), 0);
                textViewHide.TextFormatted = stringForm;
                // Only the text view takes the current connection state here; the cancel area is
                // first updated on the next connection change.
                textViewHide.Enabled = AppCondition.IsConnected;
            }
			var builder = new AlertDialog.Builder(Activity);
			builder.SetView(_view);
			_alertDialog = builder.Create();

			var cancelButton = _view.FindViewById<Button>(Resource.Id.buttonPincodePopupCancel);
			var editButton = _view.FindViewById<Button>(Resource.Id.buttonPincodePopupEdit);
	        cancelButton.Click += (sender, e) =>
	        {
	            // Each command runs before the dialog is hidden.
	            PincodeFormViewModel.CloseCommand.Execute(null);
	            HideDialog();
	        };
	        editButton.Click += (sender, e) =>
	        {
                PincodeFormViewModel.ContinueCommand.Execute(null);
	            HideDialog();
	        };

	        // Subscribed on every dialog creation and removed in HideDialog or when the view is
	        // destroyed.
	        AppCondition.Instance.ConnectionStateChanged -= HandleNetworkState;
	        AppCondition.Instance.ConnectionStateChanged += HandleNetworkState;

			return _alertDialog;
		}
	    /// <summary>
	    /// Null when ViewModel is of another type.
	    /// </summary>
	    private PincodeFormViewModel PincodeFormViewModel => ViewModel as PincodeFormViewModel;

        public override void OnStart()
        {
            if (ViewModel != null)
            {
                (ViewModel as PincodeFormViewModel)?.Activated();
            }            

            base.OnStart();
        }

        public override void OnDestroyView()
        {
            AppCondition.Instance.ConnectionStateChanged -= HandleNetworkState;
            base.OnDestroyView();
        }

        /// <summary>
        /// Runs on every connection change. Offline, the link and cancel area are disabled and the
        /// area is dimmed to 40% opacity.
        /// </summary>
        private void HandleNetworkState(object sender, NetworkInfo.DetailedState e)
        {
            if (AppCondition.IsConnected)
            {
                textViewHide.Enabled = true;
                _linearLayout.Enabled = true;
                _linearLayout.Clickable = true;
                _linearLayout.Alpha = 1;
            }
            else
            {
                textViewHide.Enabled = false;
                _linearLayout.Enabled = false;
                _linearLayout.Clickable = false;
                _linearLayout.Alpha = 0.4f;
            }
        }

        /// <summary>
        /// Hides the dialog instead of dismissing it, so it stays with the fragment. The network
        /// handler is removed first. Does nothing if OnCreateDialog has not run yet.
        /// </summary>
        public void HideDialog()
		{
            if (_alertDialog != null)
			{
                AppCondition.Instance.ConnectionStateChanged -= HandleNetworkState;

                _alertDialog.Hide();
            }
		}
    }
}
