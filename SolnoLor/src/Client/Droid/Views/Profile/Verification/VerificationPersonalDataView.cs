/*
 * Collects personal data for verification: name fields, a birth date chosen in a date picker, and
 * citizenship chosen from a country list dialog. Picked values are written into the view model,
 * the birth date into PersonalData and the citizenship into the reference book by country code,
 * and bindings refresh from there. The fragment is the focus listener for the name fields and
 * sends the Done editor action to the proceed command. Handler wiring is wrapped so a failure is
 * logged and reported instead of stopping the screen from being created.
 */
using Xamarin;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CheeseBind;
using Java.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.Entities.Security;
using Android.Util;
using Android.Runtime;
using Plugin.Permissions;

namespace SolnoLor.Client.Droid.Views.Profile.Verification
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true,
        ViewModelType = typeof(VerificationPersonalDataViewModel), IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.profile.verification.VerificationPersonalDataView")]
    public class VerificationPersonalDataView : BusyCapableMvxFragment<VerificationPersonalDataViewModel>
    {
        [BindView(Resource.Id.AccessDataLayout)]
        protected View _bottomLayout;

        [BindView(Resource.Id.verification_root)]
        protected View _rootView;

        [BindView(Resource.Id.PersonalData_Edit_BirthDate_Root)]
        protected View _birthDateEdit;

        [BindView(Resource.Id.profile_lastname)]
        protected EditText profileLastNameTextView;

        [BindView(Resource.Id.profile_firstname)]
        protected EditText profileFirstNameTextView;

        [BindView(Resource.Id.profile_middleName)]
        protected EditText profileMiddleNameTextView;

        [BindView(Resource.Id.PersonalData_Edit_Citizineship)]
        protected AppCompatEditText profileCitizenship;

		const string TAG = "VerificationPersonalDataView";

        private bool _manualSetVisibilityProcess;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.personaldata_layout, null);
            Cheeseknife.Bind(this, view);
            try
            {
                // AdjustResize shrinks the window when the keyboard opens, instead of letting the
                // keyboard cover the lower part of the form.
                Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
                SetHideKeyboardOnLostFocus();

                _birthDateEdit.Click += SetBirthDatePickerDialog;

                profileCitizenship.Click += ShowTimezoneSelector;
            }
            catch (Exception ex)
            {
                // The view is still returned after a failure, possibly with only some handlers
                // attached; the exception is logged at debug level and sent to Insights as a
                // warning.
                Log.Debug(TAG, ex.StackTrace);
                Insights.Report(ex, "Place", TAG, Insights.Severity.Warning);
            }
            return view;
        }

        /// <summary>
        /// Opens a dialog listing ViewModel.Countries for the citizenship field; the adapter
        /// receives the same sequence twice, once as its row source and once for the displayed
        /// names, which keeps row indices aligned with CS_ItemClick.
        /// </summary>
        private void ShowTimezoneSelector(object sender, EventArgs e)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(ParentActivity);
            List<Country> items = ViewModel.Countries.ToList();
            builder.SetAdapter(new CountriesAdapter(ParentActivity, Android.Resource.Layout.SelectDialogItem, items, ViewModel.Countries), CS_ItemClick);
            builder.Show();
        }

        public override void SetupToolbar()
        {
            ParentActivity?.SupportActionBar?.SetHomeAsUpIndicator(Resource.Drawable.arrow_left);
        }

        /// <summary>
        /// Done runs the proceed command and returns true to mark the action handled; other actions
        /// return false so default IME handling continues.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Done)
            {
                ViewModel.ProceedCommand.Execute(null);
                return true;
            }
            return false;
        }

        private void SetHideKeyboardOnLostFocus()
        {
            // The fragment is set as the focus listener of all three name fields, so their focus
            // changes reach its listener implementation.
            profileLastNameTextView.OnFocusChangeListener = this;
            profileFirstNameTextView.OnFocusChangeListener = this;
            profileMiddleNameTextView.OnFocusChangeListener = this;
        }

        private void SetBirthDatePickerDialog(object sender, EventArgs e)
        {
            // Without loaded PersonalData the tap does nothing, since there would be nowhere to
            // store the picked date.
            if (ViewModel?.PersonalData != null)
            {
                var currentBirthDate = ViewModel.PersonalData.BirthDate.HasValue
                                           ? ViewModel.PersonalData.BirthDate.GetValueOrDefault()
                                           : new DateTime(2000, 1, 1);
                var dateTimePickerDialog = new SolnoLor.Client.Droid.Extensions.DateTimePickerDialog(
                                                this.Activity,
                                                new EventHandler<DatePickerDialog.DateSetEventArgs>(
                                                    (dialog, selDateArgs) =>
                                                    {
                                                        ViewModel.PersonalData.BirthDate = selDateArgs.Date;
                                                        // The date is written into the nested PersonalData
                                                        // object, so all view-model properties are raised to
                                                        // make bindings read it again.
                                                        ViewModel.RaiseAllPropertiesChanged();
                                                    }),
                                                currentBirthDate);
                // Calendar.Instance starts at the current moment, and setting the year to the
                // current year keeps it there, so the latest selectable date is now and future
                // birth dates are excluded.
                var calendar = Calendar.Instance;
                calendar.Set(CalendarField.Year, DateTime.Now.Year);
                dateTimePickerDialog.SetMaxDate(calendar.TimeInMillis);
                // The keyboard is hidden first so it does not stay over the dialog.
                HideKeyboard();
                dateTimePickerDialog.Show();
            }
        }

        private void CS_ItemClick(object sender, DialogClickEventArgs e)
        {
            // e.Which is the tapped row index; it is looked up in the same Countries sequence the
            // dialog was built from, and citizenship is selected by that country's code.
            var c = ViewModel.Countries.ElementAt(e.Which);
            ViewModel.CitizenshipReferenceBook.SetSelectedItemByKey(c.CodeCountry);
        }

        private int _oldHeightDiff = 5000;
    }
}
