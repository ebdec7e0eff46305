/*
 * Builds an AlertDialog from the bound PincodePopupLayout and underlines the ResendPincode text
 * when the view model is a BusyCapableViewModel. No buttons are wired and no network state is
 * tracked here.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Business.Droid.Dialogs
{
    public class SubjectSelectorDialogFragment : MvvmCross.Droid.Support.V4.MvxDialogFragment
    {
        private AlertDialog _alertDialog;
        
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The binding context has to be set before BindingInflate can bind the layout.
            EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.PincodePopupLayout, null);

            var textViewHide = view.FindViewById<TextView>(Resource.Id.textViewHide);

            var viewModel = ViewModel as BusyCapableViewModel;
            if (viewModel != null)
            {
                var stringForm = new SpannableString(viewModel.StringResourcesProvider["ResendPincode"]);
                // The underline spans the whole string.
                stringForm.SetSpan(new UnderlineSpan(), 0, stringForm.Length(), 0);
                textViewHide.TextFormatted = stringForm;
            }
            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);
            _alertDialog = builder.Create();
            return _alertDialog;
        }
        

        /// <summary>
        /// Committing with state loss allowed lets the dialog be shown after the host has saved its
        /// state.
        /// </summary>
        public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
        {
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
        }
    }
}
