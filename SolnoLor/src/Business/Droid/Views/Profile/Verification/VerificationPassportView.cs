/*
 * Hosts the passport step of profile verification as a cacheable fragment in the root view model's
 * content frame. OnCreateView inflates the bound layout, looks up the input fields and registers
 * this fragment as their focus listener. It also wires the issue-date field to a date picker that
 * writes into ViewModel.IdentityDocument. At any step other than 1, the options menu gets a Cancel
 * text button whose clicks reach OnClick, which hides the keyboard and runs
 * CloseVerificationCommand. Screens slide in from the right and out to the left, and the
 * directions reverse on back navigation.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Autofac;

using CheeseBind;

using Java.Util;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

using SolnoLor.Business.Droid.Dialogs;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Verification;

using System;
using System.Globalization;

using View = Android.Views.View;

namespace SolnoLor.Business.Droid.Views.Profile.Verification
{
    using Android.App;
    using Android.Content;

    using SolnoLor.Common.Business;

    [
    MvxFragment(
        typeof(RootViewModel),
        Resource.Id.content_frame,
        AddToBackStack = true,
        IsCacheableFragment = true,
        ViewModelType = typeof(VerificationPassportViewModel))]
    [
    Register("SolnoLor.Business.Droid.views.profile.verification.VerificationPassportView")]
    public class VerificationPassportView : BusyCapableMvxFragment<VerificationPassportViewModel>, View.IOnClickListener
    {
        private EditText _profileIdDocumentNumber;
        private View _pasportIssueDateEdit;
        private EditText _profileIssueBy;
        private EditText _profileDepartmentCodeTextView;

        public override bool ReplaceFragment => true;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is kept only as a fallback return value. If inflating or wiring
            // throws, the catch logs and reports the error and this base result is returned
            // instead of the layout.
            var ignore = base.OnCreateView(inflater,container,savedInstanceState);
            HasOptionsMenu = true;


            try
            {
                ignore = this.BindingInflate(Resource.Layout.verification_passport, null);

                // AdjustPan keeps the window size fixed and pans the content so the focused field
                // stays above the keyboard.
                Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

                HasOptionsMenu = true;
                // This call must stay before the Click subscription below, because it is what
                // assigns _pasportIssueDateEdit.
                SetHideKeyboardOnLostFocus(ignore);

                _pasportIssueDateEdit.Click += SetIssueDatePickerDialog;

                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged += (sender, e) =>
                   {
                       if (e.PropertyName.Equals(nameof(ViewModel.CanProceed)))
                       {
                           var ignr = ViewModel.CanProceed;
                       }
                   };
                }

            }
            catch (Exception e)
            {
                Android.Util.Log.Debug(TAG, e.StackTrace);
                Xamarin.Insights.Report(e, "Place", TAG);
            }
            return ignore;
        }

        /// <summary>
        /// Done on the keyboard runs ProceedCommand only when CanProceed is true, and returns true
        /// to mark the action as handled. Any other action, or Done while CanProceed is false,
        /// returns false so the default handling applies.
        /// </summary>
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            if ((actionId == Android.Views.InputMethods.ImeAction.Done) && ViewModel.CanProceed)
            {
                ViewModel.ProceedCommand.Execute(null);
                return true;
            }

            return false;
        }




        /// <summary>
        /// Besides setting focus listeners, this looks up and stores all four field references, so
        /// OnCreateView depends on it for _pasportIssueDateEdit.
        /// </summary>
        void SetHideKeyboardOnLostFocus(View view)
        {
            _profileIdDocumentNumber = view.FindViewById<EditText>(Resource.Id.profile_id_document_number);
            _pasportIssueDateEdit = view.FindViewById<View>(Resource.Id.pasport_issue_date);
            _profileIssueBy = view.FindViewById<EditText>(Resource.Id.profile_issue_by);
            _profileDepartmentCodeTextView = view.FindViewById<EditText>(Resource.Id.profile_department_code_text_view);

            _profileIdDocumentNumber.OnFocusChangeListener = this;
            _profileIssueBy.OnFocusChangeListener = this;
            _profileDepartmentCodeTextView.OnFocusChangeListener = this;

        }

        /// <summary>
        /// Opens a date picker seeded with the stored issue date, or 1 January 2000 when none is
        /// set. A picked date is written to IdentityDocument. RaiseAllPropertiesChanged then makes
        /// every binding re-read the view model, since the change was made on the nested document.
        /// </summary>
        void SetIssueDatePickerDialog(object sender, EventArgs e)
        {
            var iniglDate = ViewModel.IdentityDocument.IssueDate ?? new DateTime(2000, 1, 1);
            var dialog = new DateTimePickerDialog(Activity, (obj, selDateArgs) =>
            {
                ViewModel.IdentityDocument.IssueDate = selDateArgs.Date;
                ViewModel.RaiseAllPropertiesChanged();

            }, iniglDate);

            // Calendar.Instance is the current moment, and setting its year to the current year
            // leaves it there, so the latest selectable date is now.
            Java.Util.Calendar maxDate = Java.Util.Calendar.Instance;
            maxDate.Set(CalendarField.Year, DateTime.Now.Year);
            dialog.SetMaxDate(maxDate.TimeInMillis);

            HideKeyboard();
            dialog.Show();
        }




        /// <summary>
        /// At step 1 no Cancel item is added. The HasOnClickListeners check keeps the listener from
        /// being attached twice to the same action view.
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
                    cancel.Enabled = true;
                    cancel.SetText(Resource.String.generalCancel);

                    if (!cancel.HasOnClickListeners)
                    {
                        cancel.SetOnClickListener(this);
                    }
                }
            }
        }

        /// <summary>
        /// On the first start, when StepNumber is 1, the identity document is replaced with a new
        /// DocumentDecor before the base start logic runs.
        /// </summary>
        public override void OnStart()
        {
            if (!IsInitialized && ViewModel != null &&
                (ViewModel as VerificationPersonalDataViewModel).StepNumber == 1)
            {
                ViewModel.IdentityDocument = new SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentDecor();
            }

            base.OnStart();
        }

        private string TAG = "VerificationPassportView";

        #region IOnClickListener
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.menu_item_text)
            {
                HideKeyboard();
                ViewModel.CloseVerificationCommand.Execute(null);
            }
        }
        #endregion

        public override void SetTransitionAnimation(Android.Support.V4.App.FragmentTransaction ft)
        {
            ft.SetCustomAnimations(
                Resource.Animation.slide_in_right,
                Resource.Animation.slide_out_left,
                Resource.Animation.slide_in_left,
                Resource.Animation.slide_out_right);
        }
    }
}
