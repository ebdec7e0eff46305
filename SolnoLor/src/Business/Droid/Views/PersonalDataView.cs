/*
 * Shows the user's personal data and lets it be edited. OnCreateView inflates the layout, caches
 * the field views and subscribes to the view model. Once data is loaded, it attaches text watchers
 * and dialog handlers and enables the name fields according to IsEditAllowed; this happens at once
 * if data is already there, otherwise through OnDataLoaded. Text edits, dialog picks and view
 * model property changes all go through SetCanSave. SetCanSave sets _canSave and invalidates the
 * options menu, and the menu rebuild enables Save only when _canSave and IsDataModified are both
 * true. Tapping Save runs SubmitCommand and turns _canSave off again.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Business.Droid.Dialogs;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Graphics.Drawables;
using SolnoLor.Entities;

namespace SolnoLor.Business.Droid.Views
{
    [MvxFragmentAttribute(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(PersonalDataViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class PersonalDataView : BusyCapableMvxFragment<PersonalDataViewModel>, ITextWatcher, View.IOnClickListener
    {
        private Button _editButton;
        /// <summary>
        /// Set by the first OnCreateOptionsMenu. Until then, SetCanSave ignores every change.
        /// </summary>
        private bool _dataInitialized;
        /// <summary>
        /// Half of the Save button's enabled condition; OnCreateOptionsMenu combines it with
        /// IsDataModified.
        /// </summary>
        private bool _canSave;

        private EditText _profileEmailTextView;
        private EditText _profileMobileTextView;
        private EditText _profileHomePhoneTextView;
        private EditText _profileLastNameTextView;
        private EditText _profileFirstNameTextView;
        private EditText _profileMiddleNameTextView;
        private EditText _profileBirthPlaceTextView;
        private EditText _profileGenderTextView;
        private EditText _profileSitizenshipTextView;
        private EditText _profileBirthdayTextView;
        private View _profileGenderEdit;
        private View _profileDateEdit;
        private View _profileCitizenshipEdit;
        /// <summary>
        /// Holds the latest pincode dialog so that the view model's ClosePopup can hide it.
        /// </summary>
        private PincodePopupDialogFragment _pincodeDialog;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.PersonalFragment, null);
            _editButton = view.FindViewById<Button>(Resource.Id.editButton);

            ((Android.App.Activity) Activity).Window.SetSoftInputMode(SoftInput.AdjustPan | SoftInput.StateHidden);
            ((Android.App.Activity) Activity).Window.SetSoftInputMode(SoftInput.AdjustResize);

            // ShowPopup is removed before being added so a recreated cached fragment keeps one
            // handler; the other subscriptions are added on every OnCreateView and never removed here.
            ViewModel.ShowPopup -= ShowPopup;
            ViewModel.ShowPopup += ShowPopup;
            ViewModel.PincodeFormViewModel.ClosePopup += () =>
            {
                _pincodeDialog?.HideDialog();
            };

            InitViews(view);

            ViewModel.PropertyChanged += PersonalDataView_PropertyChanged;
            // A cached fragment can find data already loaded and wire up at once. Otherwise the
            // setup waits for OnDataLoaded.
            if (ViewModel.IsDataLoaded)
            {
                var isEditInspire = ViewModel.IsEditAllowed;
                AddTextChangeListeners();

                if (!ViewModel.IsEditAllowed)
                    HideKeyboard();

                SetEnabled();
            }
            else
                ViewModel.OnDataLoaded += PersonalDataViewModel_OnDataLoaded;

            ((Activity)ParentActivity).InvalidateOptionsMenu();
            HideKeyboardOnLostFocus(view);
            BindButtonsClick(view);
            HasOptionsMenu = true;
            return view;
        }

        private void BindButtonsClick(View view)
        {
            // Sends the mobile number currently held by the view model to the verification
            // command.
            view.FindViewById<Button>(Resource.Id.checkMobileButton)
                .Click += (sender, e) =>
                {
                    ViewModel.VerificateCommand.Execute(ViewModel.Mobile);
                };

            _editButton.Click += (sender, e) =>
            {
                ViewModel.EditDataCommand.Execute(null);
            };
        }

        private void ShowPopup()
        {
            if (ViewModel != null)
            {
                // Each ShowPopup builds a new dialog bound to the shared PincodeFormViewModel and
                // replaces the stored reference.
                _pincodeDialog = new PincodePopupDialogFragment
                {
                    ViewModel = ViewModel.PincodeFormViewModel
                };

                _pincodeDialog.Show(((Android.Support.V4.App.FragmentActivity)ParentActivity).SupportFragmentManager, "pincodeDialog");
            }
        }

        /// <summary>
        /// Same setup as the already-loaded branch of OnCreateView, run once the view model reports
        /// its data.
        /// </summary>
        private void PersonalDataViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            AddTextChangeListeners();

            if (!ViewModel.IsEditAllowed)
                HideKeyboard();

            SetEnabled();
        }

        private void InitViews(View view)
        {
            _profileEmailTextView = view.FindViewById<EditText>(Resource.Id.profileEmail);
            _profileMobileTextView = view.FindViewById<EditText>(Resource.Id.profileMobile);
            _profileHomePhoneTextView = view.FindViewById<EditText>(Resource.Id.profileHomePhone);
            _profileLastNameTextView = view.FindViewById<EditText>(Resource.Id.profileLastName);
            _profileFirstNameTextView = view.FindViewById<EditText>(Resource.Id.profileFirstName);
            _profileMiddleNameTextView = view.FindViewById<EditText>(Resource.Id.profileMiddleName);
            _profileSitizenshipTextView = view.FindViewById<EditText>(Resource.Id.profileSitizenship);
            _profileGenderTextView = view.FindViewById<EditText>(Resource.Id.profileGender);
            _profileBirthdayTextView = view.FindViewById<EditText>(Resource.Id.profileBirthday);
            _profileBirthPlaceTextView = view.FindViewById<EditText>(Resource.Id.profileBirthPlace);

            _profileGenderEdit = view.FindViewById<View>(Resource.Id.editGender);
            _profileDateEdit = view.FindViewById<View>(Resource.Id.editDate);
            _profileCitizenshipEdit = view.FindViewById<View>(Resource.Id.editCitizenship);

        }

        /// <summary>
        /// Only the seven free-text fields get watchers. Gender, citizenship and birthday change
        /// through dialogs, which call SetCanSave themselves, and their edit icons open those
        /// dialogs.
        /// </summary>
        private void AddTextChangeListeners()
        {
            _profileEmailTextView.AddTextChangedListener(this);
            _profileMobileTextView.AddTextChangedListener(this);
            _profileHomePhoneTextView.AddTextChangedListener(this);
            _profileLastNameTextView.AddTextChangedListener(this);
            _profileFirstNameTextView.AddTextChangedListener(this);
            _profileMiddleNameTextView.AddTextChangedListener(this);
            _profileBirthPlaceTextView.AddTextChangedListener(this);

            _profileGenderEdit.Click += SetGenderDialog;
            _profileCitizenshipEdit.Click += SetСitizenshipDialog;
            _profileDateEdit.Click += SetBithdayPickerDialog;

            _profileEmailTextView.OnFocusChangeListener = this;
            _profileMobileTextView.OnFocusChangeListener = this;
            _profileHomePhoneTextView.OnFocusChangeListener = this;
            _profileLastNameTextView.OnFocusChangeListener = this;
            _profileFirstNameTextView.OnFocusChangeListener = this;
            _profileMiddleNameTextView.OnFocusChangeListener = this;
            _profileBirthPlaceTextView.OnFocusChangeListener = this;

        }

        /// <summary>
        /// Only the three name fields and birthplace follow IsEditAllowed; the contact fields keep
        /// whatever enabled state the layout gives them.
        /// </summary>
        private void SetEnabled()
        {
            _profileLastNameTextView.Enabled = ViewModel.IsEditAllowed;
            _profileFirstNameTextView.Enabled = ViewModel.IsEditAllowed;
            _profileMiddleNameTextView.Enabled = ViewModel.IsEditAllowed;
            _profileBirthPlaceTextView.Enabled = ViewModel.IsEditAllowed;

        }

        public override void OnResume()
        {
            base.OnResume();
            if (ViewModel != null)
            {
                // Check whether we can see edit button
                var isEditButtonVisible = !ViewModel.IsEditAllowed && ViewModel.PersonalData != null && !ViewModel.PersonalData.IsLiteProfile;
                Utils.SetBooleanVisibility(_editButton, isEditButtonVisible);
            }
            // Hides the keyboard on every resume, not only when editing is off.
            HideKeyboard();
        }

        private void HideKeyboardOnLostFocus(View view)
        {
            // Makes this fragment the focus listener for the three name fields, as
            // AddTextChangeListeners also does for its seven fields.
            view.FindViewById<TextView>(Resource.Id.profileLastName).OnFocusChangeListener = this;
            view.FindViewById<TextView>(Resource.Id.profileFirstName).OnFocusChangeListener = this;
            view.FindViewById<TextView>(Resource.Id.profileMiddleName).OnFocusChangeListener = this;
        }

        void ContactDecor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SetCanSave();
        }

        void PersonalDataView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Returns early when the view model or its PersonalData is null, so the checks below
            // can read PersonalData.
            var profileViewModel = ViewModel;
            if (profileViewModel == null || profileViewModel.PersonalData == null)
                return;

            // Any property change in edit mode after the first menu build counts as a savable
            // change.
            if (ViewModel.IsEditAllowed && _dataInitialized)
                SetCanSave();

            // When IsEditAllowed turns true, the name fields become enabled and the edit button
            // hides below.
            if (e.PropertyName == nameof(ViewModel.IsEditAllowed))
                SetEnabled();

            // Check whether we can see edit button
            var isEditButtonVisible = !ViewModel.IsEditAllowed && ViewModel.PersonalData != null && !ViewModel.PersonalData.IsLiteProfile;
            
            Utils.SetBooleanVisibility(_editButton, isEditButtonVisible);
        }

        private void SetCanSave(bool value = true)
        {
            // Invalidating the menu makes Android call OnCreateOptionsMenu again, which recomputes
            // the Save button's enabled state from the new _canSave.
            if (_dataInitialized)
            {
                _canSave = value;
                ((Android.App.Activity)ParentActivity).InvalidateOptionsMenu();
            }
        }

        private void InvalidateEditableFields(bool editable)
        {
            if (editable)
            {
                _profileLastNameTextView.AddTextChangedListener(this);
                _profileFirstNameTextView.AddTextChangedListener(this);
                _profileMiddleNameTextView.AddTextChangedListener(this);
                _profileBirthPlaceTextView.AddTextChangedListener(this);
                _profileSitizenshipTextView.Click += SetСitizenshipDialog;
                _profileGenderTextView.Click += SetGenderDialog;
                _profileBirthdayTextView.Click += SetBithdayPickerDialog;
            }
            else
            {
                _profileLastNameTextView.RemoveTextChangedListener(this);
                _profileFirstNameTextView.RemoveTextChangedListener(this);
                _profileMiddleNameTextView.RemoveTextChangedListener(this);
                _profileBirthPlaceTextView.RemoveTextChangedListener(this);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Marks the fragment ready, so changes from now on can enable Save.
            if (!_dataInitialized) _dataInitialized = true;
            var item = menu.Add(StringResources.Save);
            item.SetActionView(Resource.Layout.SaveActionLayout);
            item.SetShowAsAction(ShowAsAction.Always);

            var saveActionView = item.ActionView.FindViewById<TextView>(Resource.Id.actionSaveTextView);
            // Both flags must hold. For example, typing sets _canSave true, but Save stays
            // disabled while IsDataModified is false.
            saveActionView.Enabled = _canSave && ViewModel.IsDataModified;
            saveActionView.SetText(Resource.String.save);

            // This fragment becomes the click listener only if none is set, and OnClick routes
            // taps by the view's id.
            if (!saveActionView.HasOnClickListeners)
                saveActionView.SetOnClickListener(this);
        }


        private void SetBithdayPickerDialog(object sender, EventArgs e)
        {
            if (!ViewModel.IsEditAllowed)
                return;

            // The picker opens on the stored birth date, or on 1 January 2000 when none is set.
            var selDate = ViewModel.PersonalData.BirthDate.HasValue
                ? ViewModel.PersonalData.BirthDate.Value
                : new DateTime(2000, 1, 1);


            var d = new Extensions.DateTimePickerDialog(ParentActivity, (dialog, selDateArgs) =>
            {
                // The date is written straight into PersonalData. Raising all property changes
                // refreshes the bindings, and SetCanSave then enables Save.
                ViewModel.PersonalData.BirthDate = selDateArgs.Date;
                ViewModel.RaiseAllPropertiesChanged();
                SetCanSave();
            }, selDate);

            HideKeyboard();
            if (ViewModel.IsEditAllowed)
                d.Show();
        }

        private void SetGenderDialog(object sender, EventArgs e)
        {
            HideKeyboard();

            if (!ViewModel.IsEditAllowed)
                return;

            // Entries with an empty key are left out of the choices; only display values are
            // offered.
            var genders = ViewModel.GenderReferenceBook.Dictionary
                .Where(p => p.Key != "")
                .Select(s => s.Value)
                .ToArray();

            var genderListDialogTemplate = new RadioButtonListDialogTemplate
                (genders, "Выберите пол")
            {
                SelectedItemName = ViewModel.GenderReferenceBook.SelectedItem.Value,
            };

            // Maps the chosen display name back to its dictionary entry. The first entry with an
            // equal Value becomes SelectedItem, so with duplicate names the earliest wins.
            genderListDialogTemplate.OnSelectItemDone += (o, eventArgs) =>
            {
                foreach (var value in ViewModel.GenderReferenceBook.Dictionary)
                    if (value.Value.Equals(genderListDialogTemplate.SelectedItemName))
                    {
                        ViewModel.GenderReferenceBook.SelectedItem = value;
                        break;
                    }
                SetCanSave();
            };

            HideKeyboard();
            if (ViewModel.IsEditAllowed)
                genderListDialogTemplate.Show(((Android.Support.V4.App.FragmentActivity)ParentActivity).SupportFragmentManager, "genderListDialogTemplate");
        }

        private void SetСitizenshipDialog(object sender, EventArgs e)
        {
            if (!ViewModel.IsEditAllowed)
                return;

            // Unlike gender, every citizenship entry is offered.
            var citizenships = ViewModel.CitizenshipReferenceBook.Dictionary
                .Select(x => x.Value).ToArray();

            var citizenshipListDialogTemplate = new RadioButtonListDialogTemplate
                (citizenships, "Выберите гражданство")
            {
                SelectedItemName = ViewModel.CitizenshipReferenceBook.SelectedItem.Value
            };

            // Matches the selection by display value, the same way as the gender dialog.
            citizenshipListDialogTemplate.OnSelectItemDone += (o, eventArgs) =>
            {
                foreach (var value in ViewModel.CitizenshipReferenceBook.Dictionary)
                    if (value.Value.Equals(citizenshipListDialogTemplate.SelectedItemName))
                    {
                        ViewModel.CitizenshipReferenceBook.SelectedItem = value;
                        break;
                    }
                SetCanSave();
            };

            HideKeyboard();
            if (ViewModel.IsEditAllowed)
                citizenshipListDialogTemplate.Show(((Android.Support.V4.App.FragmentActivity)ParentActivity).SupportFragmentManager, "citizenshipListDialogTemplate");
        }


        private void SetIdDocumentTypeDialog(object sender, EventArgs e)
        {
            var idDocumentTypes = ViewModel.IdDocumentReferenceBook.Dictionary
                .Select(x => x.Value).ToArray();

            var idDocumentTypeListDialogTemplate = new RadioButtonListDialogTemplate
                (idDocumentTypes, "Выберите документ")
            {
                SelectedItemName = ViewModel.IdDocumentReferenceBook.SelectedItem.Value
            };

            // Matches the selection by display value, as the other reference-book dialogs do.
            idDocumentTypeListDialogTemplate.OnSelectItemDone += (o, eventArgs) =>
            {
                foreach (var value in ViewModel.IdDocumentReferenceBook.Dictionary)
                    if (value.Value.Equals(idDocumentTypeListDialogTemplate.SelectedItemName))
                    {
                        ViewModel.IdDocumentReferenceBook.SelectedItem = value;
                        break;
                    }
                SetCanSave();
            };

            HideKeyboard();
            idDocumentTypeListDialogTemplate.Show(((Android.Support.V4.App.FragmentActivity)ParentActivity).SupportFragmentManager, "IdDocumentReferenceBookListDialogTemplate");
        }

        #region ITextWatcher implementation

        public void AfterTextChanged(IEditable s)
        {

        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {

        }

        /// <summary>
        /// Each character change in a watched field reaches SetCanSave(true). The before and after
        /// hooks do nothing.
        /// </summary>
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            SetCanSave();
        }

        #endregion

        #region IOnClickListener implenetation

        public void OnClick(View v)
        {
            // The Save action view is the only view routed here, and other ids are ignored.
            if (v.Id == Resource.Id.actionSaveTextView)
            {
                var profileViewModel = this.ViewModel;
                profileViewModel.SubmitCommand.Execute(null);

                // Runs right after SubmitCommand.Execute, which resets _canSave and rebuilds the
                // menu so Save shows disabled.
                SetCanSave(false);
                HideKeyboard();
            }
        }
        #endregion
    }
}
