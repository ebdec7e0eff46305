/*
 * Builds a dialog from a bound layout and fills its label with the ResendPincode string,
 * underlined along its whole length. The label is filled only when the ViewModel is a
 * BusyCapableViewModel; with any other type, or none, it keeps the text from the layout.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Client.Droid.Views;
using SolnoLor.Common;
using Android.Text.Style;
using Android.Text;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Common.ViewModels.Base;
using MvvmCross.Binding.Droid.Views;

namespace SolnoLor.Client.Droid.Dialogs
{
	public class SubjectSelectorDialogFragment : MvxDialogFragment
	{
		AlertDialog _alertDialog;

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// The binding context must exist before BindingInflate.
			EnsureBindingContextSet(savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.SubjectSelectorDialog, null);

			var rtLabel = view.FindViewById<TextView>(Resource.Id.dialog_rttext_label);
            var busyViewModel = ViewModel as BusyCapableViewModel;
            if (busyViewModel != null)
            {
                var content = new SpannableString(busyViewModel.StringResourcesProvider["ResendPincode"]);
                // The span runs from index 0 to the string's length, so every character is
                // underlined.
                content.SetSpan(new UnderlineSpan(), 0, content.Length(), 0);
                rtLabel.TextFormatted = content;
            }

            var builder = new AlertDialog.Builder(Activity);
			builder.SetView(view);
			_alertDialog = builder.Create();
			return _alertDialog;
		}

		public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
		{
			// Committing with CommitAllowingStateLoss lets the dialog be shown after the activity
			// has saved its state.
			var ft = manager.BeginTransaction();
			ft.Add(this, tag);
			ft.CommitAllowingStateLoss();
		}
	}
}
