/*
 * Hosts the passport step of verification. The passport panel's background follows the view
 * model's edit-permission and citizenship flags, and tapping the issue date opens a picker that
 * writes into IdentityDocument.IssueDate. Window, listener and click setup run inside a try block:
 * a failure is logged and reported, and the view is still returned. Base-class overrides set a
 * close icon on the toolbar and vertical slide transitions, and the keyboard is hidden when the
 * view is torn down.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CheeseBind;
using Java.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Verification;
using Math = System.Math;


namespace SolnoLor.Client.Droid.Views.Profile.Verification
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(VerificationPassportViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.profile.verification.VerificationPassportView")]
    public class VerificationPassportView : BusyCapableMvxFragment<VerificationPassportViewModel>
    {
        [BindView(Resource.Id.profile_document_number__edit_text)]
        protected EditText _profileIdDocumentNumber;

        [BindView(Resource.Id.profile_passport_issue_date_text_view)]
        protected View _pasportIssueDateEdit;

        [BindView(Resource.Id.profile_issue_by_edit_text)]
        protected EditText _profileIssueBy;

        [BindView(Resource.Id.profile_department_code_edit_text)]
        protected EditText _profileDepartmentCodeTextView;

        [BindView(Resource.Id.profile_passport_layout)]
        protected LinearLayout ProfilePasportLayout;

        /// <summary>
        /// Used as both the log tag and the "Place" value in error reports.
        /// </summary>
        private string TAG = nameof(VerificationPassportView);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var root = this.BindingInflate(Resource.Layout.verification_passport_layout, null);
            Cheeseknife.Bind(this, root);

            ViewModel.PropertyChanged += (sender, e) =>
            {
                switch (e.PropertyName)
                {
                    // Both properties share one branch, since the color depends on the two
                    // together.
                    case nameof(ViewModel.IsEditAllowed):
                    case nameof(ViewModel.IsRussianСitizenship):
                        // The panel gets white_gray when editing is not allowed or the citizenship
                        // flag is false, and gray_with_background only when both are true.
                        ProfilePasportLayout.SetBackgroundColor(!ViewModel.IsEditAllowed || !ViewModel.IsRussianСitizenship
                                ? new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.white_gray))
                                : new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.gray_with_background)));
                        break;
                }
            };

            try
            {
                Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
                SetHideKeyboardOnLostFocus();
                _pasportIssueDateEdit.Click += SetIssueDatePickerDialog;
            }
            catch (Exception ex)
            {
                // The stack trace is logged at debug level, then the exception is reported to
                // Xamarin Insights as a warning.
                Log.Debug(TAG, ex.StackTrace);
                Xamarin.Insights.Report(ex, "Place", TAG, Xamarin.Insights.Severity.Warning);
            }

            return root;
        }

        private void DoPassportClick(object sender, EventArgs e)
        {
            ViewModel.ChooseDocumentTypeCommand.Execute(null);
        }

        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            // Done with CanProceed runs ProceedCommand and returns true to consume the action. Any
            // other case returns false so default handling continues.
            if (actionId == ImeAction.Done && ViewModel.CanProceed)
            {
                ViewModel.ProceedCommand.Execute(null);
                return true;
            }

            return false;
        }

        public override void SetupToolbar()
        {
            // The as-cast yields null for other activity types, and the null-conditional calls
            // then do nothing.
            var activity = ParentActivity as AppCompatActivity;
            activity?.SupportActionBar?.SetHomeAsUpIndicator(Resource.Drawable.close);
        }

        private void SetHideKeyboardOnLostFocus()
        {
            _profileIdDocumentNumber.OnFocusChangeListener = this;
            _profileIssueBy.OnFocusChangeListener = this;
            _profileDepartmentCodeTextView.OnFocusChangeListener = this;
        }

        private void SetIssueDatePickerDialog(object sender, EventArgs e)
        {
            // With no issue date stored, the picker opens at 1 January 2000.
            var regDate = ViewModel.IdentityDocument.IssueDate ?? new DateTime(2000, 1, 1);
            var issuedDateDialog = new DateTimePickerDialog(Activity, (obj, selDateArgs) =>
            {
                ViewModel.IdentityDocument.IssueDate = selDateArgs.Date;
                // Raising every property after the write makes all bindings re-read the view
                // model, not just the date field.
                ViewModel.RaiseAllPropertiesChanged();
            }, regDate);

            // Ограничим максимальную дату текущим годом
            var calendar = Calendar.Instance; ;
            {
                // Calendar.Instance is already now, so the maximum is the present moment.
                calendar.Set(CalendarField.Year, DateTime.Now.Year);
                issuedDateDialog.SetMaxDate(calendar.TimeInMillis);
            }
            HideKeyboard();
            issuedDateDialog.Show();
        }

        public override void SetTransitionAnimation(Android.Support.V4.App.FragmentTransaction ft)
        {
            // Sets vertical slide animations for the fragment's enter, exit and back-stack pop
            // transitions.
            ft.SetCustomAnimations(Resource.Animation.slide_v_enter, Resource.Animation.slide_v_pop_enter, Resource.Animation.slide_v_exit, Resource.Animation.slide_v_pop_exit);
        }

        public override void OnDestroyView()
        {
            // Hides the keyboard before the base teardown removes the view.
            HideKeyboard();
            base.OnDestroyView();
        }
    }
}
