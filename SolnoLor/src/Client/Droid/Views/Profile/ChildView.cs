/*
 * Edits a child's profile in an MvvmCross fragment: date fields open pickers that write the chosen
 * date straight into the view model's child, certificate and insurance objects, and tip buttons
 * toggle help images. The Save button in the options menu takes its enabled state from _canSave.
 * SetCanSave stores that flag and invalidates the menu, so OnCreateOptionsMenu rebuilds the button
 * with the new state. The view model's CanSubmit changes and its data-loaded event both feed
 * SetCanSave, and the data-loaded event also hides fields a trusted record leaves empty. Click
 * handlers are attached after Cheeseknife binds the layout in OnCreateView and are detached, with
 * the view model handlers, in OnDestroyView.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Renderscripts;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Entities.Extensions;
using System.Globalization;
using SolnoLor.Client.Droid.Views.Base;
using Fragment = Android.Support.V4.App.Fragment;
using View = Android.Views.View;
using Math = System.Math;
using Double = System.Double;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(ChildViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.ChildView")]
    public class ChildView : BusyCapableMvxFragment<ChildViewModel>, global::Android.Text.ITextWatcher, View.IOnClickListener
    {

        /// <summary>
        /// Read only by OnCreateOptionsMenu to enable the Save button, and changed only through
        /// SetCanSave.
        /// </summary>
        private bool _canSave;

        [BindView(Resource.Id.root_view)]
        protected View RootView;

        [BindView(Resource.Id.series_latin_edit_text)]
        protected EditText SeriesLatin;

        [BindView(Resource.Id.series_tip)]
        protected View SeriesTip;

        [BindView(Resource.Id.number_tip)]
        protected View NumberTip;

        [BindView(Resource.Id.act_number_tip)]
        protected View ActNumberTip;

        [BindView(Resource.Id.series_tip_image)]
        protected View SeriesTipImage;

        [BindView(Resource.Id.number_tip_image)]
        protected View NumberTipImage;

        [BindView(Resource.Id.act_number_tip_image)]
        protected View ActNumberTipImage;

        [BindView(Resource.Id.issue_date_edit)]
        protected View IssueDateEdit;

        [BindView(Resource.Id.act_number_edit)]
        protected View ActNumberIssueDateEdit;

        [BindView(Resource.Id.sssr_issue_date_edit)]
        private View SSSRIssueDateEdit;

        [BindView(Resource.Id.other_issue_date_edit)]
        private View OtherIssueDateEdit;

        [BindView(Resource.Id.medical_insurance_number_tip)]
        protected ImageView MedicalInsuranceNumberTip;

        [BindView(Resource.Id.medical_insurance_number_tip_image)]
        protected ImageView MedicalInsuranceNumberTipImage;

        [BindView(Resource.Id.medical_insurance_expire_date)]
        protected EditText MedicalInsuranceExpiryDate;

        [BindView(Resource.Id.medical_insurance_expire_date_edit)]
        protected View MedicalInsuranceExpiryDateEdit;

        [BindView(Resource.Id.pref_gender_radio_group)]
        protected RadioGroup RadioGroup;

        [BindView(Resource.Id.middlename)]
        protected EditText MiddleName;

        [BindView(Resource.Id.birth_date_edit)]
        protected View BirthDateEdit;

        [BindView(Resource.Id.snils)]
        protected View Snils;

        [BindView(Resource.Id.snils_tip)]
        protected ImageView SnilsTip;

        [BindView(Resource.Id.snils_tip_image)]
        protected ImageView SnilsTipImage;

        [BindView(Resource.Id.inn)]
        protected View Inn;

        [BindView(Resource.Id.inn_tip)]
        protected ImageView InnTip;

        [BindView(Resource.Id.inn_tip_image)]
        protected ImageView InnTipImage;

        [BindView(Resource.Id.go_to_map)]
        protected TextView GoToMap;

        /// <summary>
        /// The expiry-date and birth-date dialogs are built on first use and reused. The two
        /// issue-date dialogs are rebuilt on every click.
        /// </summary>
        private DateTimePickerDialog _miExpireDateDialog;

        private DateTimePickerDialog _bcIssuedDateDialog;

        private DateTimePickerDialog _bcActNumberIssuedDateDialog;
        private DateTimePickerDialog _birthDateDialog;

        private bool _manualGenderUpdate = false;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded. The fragment returns the binding-inflated child layout
            // instead.
            var ignore = base.OnCreateView(inflater, container, savedInstanceState);
            ignore = this.BindingInflate(Resource.Layout.child_layout, null);
            // Must run before AddEvents, because it fills the [BindView] fields that the handlers
            // are attached to.
            Cheeseknife.Bind(this, ignore);
            // Pans the window instead of resizing it when the keyboard opens.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            HideKeyboardLocal();
            AddEvents();
            // Without this flag OnCreateOptionsMenu is not called, so the Save item would never
            // appear.
            HasOptionsMenu = true;

            return ignore;
        }

        /// <summary>
        /// The three issue-date views share one handler, since each of them edits the same
        /// CurrentCertificate.IssueDate.
        /// </summary>
        private void AddEvents()
        {
            IssueDateEdit.Click += IssueDateEdit_Click;
            ActNumberIssueDateEdit.Click += ActNumberIssueDateEdit_Click;
            SSSRIssueDateEdit.Click += IssueDateEdit_Click;
            OtherIssueDateEdit.Click += IssueDateEdit_Click;
            SnilsTip.Click += SnilsTip_Click;
            InnTip.Click += InnTip_Click;
            SeriesTip.Click += SeriesTip_Click;
            NumberTip.Click += NumberTip_Click;
            ActNumberTip.Click += ActNumberTip_Click;
            MedicalInsuranceExpiryDateEdit.Click += MedicalInsuranceExpiryDateEdit_Click;
            MedicalInsuranceNumberTip.Click += MedicalInsuranceNumberTip_Click;
            BirthDateEdit.Click += BirthDateEdit_Click;
        }

        /// <summary>
        /// Mirrors AddEvents and also detaches the view model handlers added in OnViewModelSet, so
        /// the view model stops calling into a destroyed view.
        /// </summary>
        private void RemoveEvents()
        {
            IssueDateEdit.Click -= IssueDateEdit_Click;
            ActNumberIssueDateEdit.Click -= ActNumberIssueDateEdit_Click;

            SSSRIssueDateEdit.Click -= IssueDateEdit_Click;
            OtherIssueDateEdit.Click -= IssueDateEdit_Click;
            SnilsTip.Click -= SnilsTip_Click;
            InnTip.Click -= InnTip_Click;
            SeriesTip.Click -= SeriesTip_Click;
            NumberTip.Click -= NumberTip_Click;
            ActNumberTip.Click -= ActNumberTip_Click;
            MedicalInsuranceExpiryDateEdit.Click -= MedicalInsuranceExpiryDateEdit_Click;
            MedicalInsuranceNumberTip.Click -= MedicalInsuranceNumberTip_Click;
            BirthDateEdit.Click -= BirthDateEdit_Click;
            ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Each tip handler hides the keyboard and flips its image: a visible image is hidden, and
        /// any other state is made visible.
        /// </summary>
        private void InnTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            Utils.SetBooleanVisibility(InnTipImage, InnTipImage.Visibility != ViewStates.Visible);
        }

        private void SnilsTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            Utils.SetBooleanVisibility(SnilsTipImage, SnilsTipImage.Visibility != ViewStates.Visible);
        }

        private void ActNumberTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            Utils.SetBooleanVisibility(ActNumberTipImage, ActNumberTipImage.Visibility != ViewStates.Visible);
        }

        private void NumberTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            Utils.SetBooleanVisibility(NumberTipImage, NumberTipImage.Visibility != ViewStates.Visible);
        }

        private void SeriesTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            Utils.SetBooleanVisibility(SeriesTipImage, SeriesTipImage.Visibility != ViewStates.Visible);
        }

        private void IssueDateEdit_Click(object sender, EventArgs e)
        {
            // A trusted certificate's dates are read-only, so no picker opens.
            if (ViewModel.CurrentCertificate.Trusted)
            {
                return;
            }

            var regDate = ViewModel.CurrentCertificate.IssueDate ?? DateTime.Today;

            // The dialog is recreated on each click, so both its initial date and its minimum date
            // reflect the current values.
            _bcIssuedDateDialog = new DateTimePickerDialog(ParentActivity, (obj, selDateArgs) =>
            {
                ViewModel.CurrentCertificate.IssueDate = selDateArgs.Date;
            }, regDate);

            // Ограничим максимальную дату текущим годом
            var calendar = Java.Util.Calendar.Instance;
            {
                // Calendar.Instance already holds the current moment, so setting the year to this
                // year leaves it unchanged and the limit is now, not the end of the year.
                calendar.Set(Java.Util.CalendarField.Year, DateTime.Now.Year);
                _bcIssuedDateDialog.SetMaxDate(calendar.TimeInMillis);
            }

            // The lower bound applies only when a birth date is known; otherwise the dialog has no
            // minimum.
            if (ViewModel.Child.BirthDate != null)
            {
                var minCalendar = Java.Util.Calendar.Instance;
                {
                    // Java Calendar months are zero-based, so a birth date of 15 March 2015
                    // becomes Set(2015, 2, 15). The time of day stays at the current clock time
                    // taken from Instance.
                    minCalendar.Set(
                        ViewModel.Child.BirthDate.Value.Date.Year,
                        ViewModel.Child.BirthDate.Value.Date.Month - 1,
                        ViewModel.Child.BirthDate.Value.Date.Day);

                    _bcIssuedDateDialog.SetMinDate(minCalendar.TimeInMillis);
                }
            }

            HideKeyboardLocal();
            _bcIssuedDateDialog.Show();
        }

        private void ActNumberIssueDateEdit_Click(object sender, EventArgs e)
        {
            // Same flow as the issue date, but gated on BirthCertificate being trusted, and it
            // writes ActNumberIssueDate.
            if (ViewModel.BirthCertificate.Trusted)
            {
                return;
            }

            var regDate = ViewModel.BirthCertificate.ActNumberIssueDate ?? DateTime.Today;
           
            _bcActNumberIssuedDateDialog = new DateTimePickerDialog(ParentActivity, (obj, selDateArgs) =>
            {
                ViewModel.BirthCertificate.ActNumberIssueDate = selDateArgs.Date;
            }, regDate);

            // Ограничим максимальную дату текущим годом
            var calendar = Java.Util.Calendar.Instance;
            {
                calendar.Set(Java.Util.CalendarField.Year, DateTime.Now.Year);

                _bcActNumberIssuedDateDialog.SetMaxDate(calendar.TimeInMillis);
            }

            if (ViewModel.Child.BirthDate != null)
            {
                var minCalendar = Java.Util.Calendar.Instance;
                {
                    minCalendar.Set(
                        ViewModel.Child.BirthDate.Value.Date.Year,
                        ViewModel.Child.BirthDate.Value.Date.Month - 1,
                        ViewModel.Child.BirthDate.Value.Date.Day);

                    _bcActNumberIssuedDateDialog.SetMinDate(minCalendar.TimeInMillis);
                }
            }

            HideKeyboardLocal();
            _bcActNumberIssuedDateDialog.Show();
        }

        private void BirthDateEdit_Click(object sender, EventArgs e)
        {
            // Unlike the certificate dates, the birth date has no Trusted check.
            var regDate = ViewModel.Child.BirthDate ?? DateTime.Today;

            // regDate reaches only the constructor of the first dialog. Later clicks reuse that
            // dialog without passing a new date.
            if (_birthDateDialog == null)
            {
                _birthDateDialog = new DateTimePickerDialog(ParentActivity, (obj, selDateArgs) =>
                {
                    ViewModel.Child.BirthDate = selDateArgs.Date;
                }, regDate);

                // Ограничим максимальную дату текущим годом
                var calendar = Java.Util.Calendar.Instance;
                {
                    // As in the other pickers, this leaves the calendar at the present moment, so
                    // a future birth date cannot be picked.
                    calendar.Set(Java.Util.CalendarField.Year, DateTime.Now.Year);
                    
                    _birthDateDialog.SetMaxDate(calendar.TimeInMillis);
                }
            }

            HideKeyboardLocal();
            _birthDateDialog.Show();
        }

        private void MedicalInsuranceNumberTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            Utils.SetBooleanVisibility(MedicalInsuranceNumberTipImage, MedicalInsuranceNumberTipImage.Visibility != ViewStates.Visible);
        }

        private void MedicalInsuranceExpiryDateEdit_Click(object sender, EventArgs e)
        {
            var selDate = ViewModel.MedicalInsurance.ExpiryDate ?? DateTime.Today;

            // Built once, so its initial date comes from the ExpiryDate value at the first click.
            if (_miExpireDateDialog == null)
            {
                _miExpireDateDialog = new DateTimePickerDialog(ParentActivity, (obj, selDateArgs) =>
                {
                    ViewModel.MedicalInsurance.ExpiryDate = selDateArgs.Date;
                }, selDate);


                var calendar = Java.Util.Calendar.Instance;
                {
                    calendar.Set(Java.Util.CalendarField.Year, DateTime.Now.Year);

                    // The minimum is the present moment, so the picker offers no date in the past.
                    _miExpireDateDialog.SetMinDate(calendar.TimeInMillis);
                }
            }

            HideKeyboardLocal();
            // The title is cleared before every show.
            _miExpireDateDialog.SetTitle("");
            _miExpireDateDialog.Show();

        }

        #region BaseEventHandlers
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // CanSubmit is the only property this handler reacts to, matched by its string name.
            if (e.PropertyName.Equals("CanSubmit"))
            {
                SetCanSave(ViewModel.CanSubmit);
            }
        }

        private void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            SetCanSave(ViewModel.CanSubmit);
            // GoToMap is shown only when Child.Trusted is true.
            GoToMap.Visibility = ViewModel.Child.Trusted == true ? ViewStates.Visible : ViewStates.Gone;
            // For a trusted child, an empty SNILS or INN row is hidden. This handler only ever
            // hides these rows.
            if (ViewModel.Child.Trusted == true && string.IsNullOrEmpty(ViewModel.Child.Snils))
            {
                Snils.Visibility = ViewStates.Gone;
            }

            if (ViewModel.Child.Trusted == true && string.IsNullOrEmpty(ViewModel.Child.Inn))
            {
                Inn.Visibility = ViewStates.Gone;
            }
        }

        public override void OnDestroyView()
        {
            // Detaches handlers before the base teardown, while the bound fields are still set.
            RemoveEvents();
            base.OnDestroyView();
        }

        #endregion
        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // RemoveEvents detaches these in OnDestroyView.
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Runs again on each InvalidateOptionsMenu from SetCanSave, so the button is rebuilt
            // with the latest _canSave.
            IMenuItem item = menu.Add(StringResources.Save);
            item.SetActionView(Resource.Layout.toolbar_save_item);
            item.SetShowAsAction(ShowAsAction.Always);

            TextView view = item.ActionView.FindViewById<TextView>(Resource.Id.ab_button);
            view.Enabled = _canSave;
            view.SetText(Resource.String.action_save);
            // The fragment itself is the listener, and OnClick handles the tap. The check avoids
            // setting the listener again on a view that already has one.
            if (!view.HasOnClickListeners)
            {
                view.SetOnClickListener(this);
            }
        }

        private void HideKeyboardLocal()
        {
            HideKeyboard();
            // Moving focus to the root view takes it off any edit text.
            RootView.RequestFocus();
        }

        /// <summary>
        /// A call with no argument enables saving.
        /// </summary>
        public void SetCanSave(bool value = true)
        {
            _canSave = value;
            ParentActivity.InvalidateOptionsMenu();
        }

        public void AfterTextChanged(IEditable s)
        {

        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {

        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            // Text changes before the data has loaded leave the save state alone. After loading,
            // any edit enables Save.
            if (ViewModel.IsDataLoaded)
            {
                SetCanSave();
            }
        }

        public void OnClick(View v)
        {
            // Only the toolbar Save button is handled here.
            if (v.Id == Resource.Id.ab_button)
            {
                ViewModel.SaveCommand.Execute(null);
                // The button stays disabled after the save command runs, until CanSubmit changes,
                // new data loads or text is edited.
                SetCanSave(false);
                HideKeyboardLocal();
            }
        }
    }
}
