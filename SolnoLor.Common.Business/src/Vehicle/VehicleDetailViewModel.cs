/*
 * Drives a screen for adding or editing one organization vehicle, with name, number plate and
 * registration certificate fields. Init decides the mode from an optional serialized vehicle and
 * builds a form wrapper, and Activated fills the fields once. Each field setter writes to the
 * wrapper and revalidates it, and the resulting messages appear only when OnFieldLostFocus
 * publishes them. The save and cancel button states follow the validation result and, when
 * editing, whether the fields differ from the original values. Save, add and delete call the
 * profile content provider with the current organization id and leave the screen when the response
 * is accepted.
 */
using System;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.ContentProviders;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Profile;
using SolnoLor.Common.Helpers;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.ViewModels.Validation;
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Business.ViewModels.Vehicle
{
    public class VehicleDetailViewModel : BusyCapableViewModel
    {
        private readonly IProfileContentProvider _profileContentProvider;
        /// <summary>
        /// Entity the form edits and the one sent to the provider on save or delete.
        /// </summary>
        private global::SolnoLor.Entities.Profile.Vehicle _item;
        /// <summary>
        /// Baseline for HasChanges and for resets in edit mode. It is null in add mode, which
        /// switches the save and cancel logic to the add-mode rules.
        /// </summary>
        private global::SolnoLor.Entities.Profile.Vehicle _originalEditableItem;
        /// <summary>
        /// Wrapper that every bound field reads and writes, and the object passed to
        /// GetValidationErrors.
        /// </summary>
        private VehicleFormViewModel _itemDecor;
        private bool _isEditMode;
        /// <summary>
        /// The three error fields hold the latest message from CheckErrors without notifying the
        /// view. OnFieldLostFocus republishes them through the setters so the view sees them.
        /// </summary>
        private string _nameError;
        private string _numberPlateError;
        private string _regRectificateStringAlt;
        private string _regCertificateStringError;
        private bool _isDeleteButtonVisible;
        private bool _isHelpInfoCertificateVisible;
        private bool _isCanSave;
        private bool _cancelButtonShouldBeShown;
        private MvxCommand _toggleShowHelpCommand;
        private MvxCommand _deleteCommand;
        private MvxCommand _saveCommand;
        private MvxCommand _cancelCommand;
        /// <summary>
        /// Set false by Init and true by the first Activated, so the fields are filled once per
        /// Init and not on later activations.
        /// </summary>
        private bool _isReady;

        public int MaxLenghtName { get { return 64; } }

        public string Name
        {
            // Both accessors go through the wrapper, so the view and validation always see the
            // same value.
            get { return _itemDecor.Name; }
            set
            {
                _itemDecor.Name = value;
                CheckErrors(nameof(Name));
                RaisePropertyChanged(() => Name);
            }
        }

        public string NameError
        {
            get { return _nameError; }
            set
            {
                _nameError = value;
                RaisePropertyChanged(() => NameError);
            }
        }


        public int MaxLenghtNumberPlate { get { return 10; } }

        public string NumberPlate
        {
            get { return _itemDecor.RegistrationNumber; }
            set
            {
                _itemDecor.RegistrationNumber = value;
                // The key is the wrapper's property name, not NumberPlate, because CheckErrors
                // matches it against the PropertyName values in the validation errors.
                CheckErrors(nameof(VehicleFormViewModel.RegistrationNumber));
                RaisePropertyChanged(() => NumberPlate);
            }
        }

        public string NumberPlateError
        {
            get { return _numberPlateError; }
            set
            {
                _numberPlateError = value;
                RaisePropertyChanged(() => NumberPlateError);
            }
        }

        public int MaxLenghtRegCertificateString { get { return 11; } }

        public string RegCertificateString
        {
            get { return _itemDecor.Sts; }
            set
            {
                _itemDecor.Sts = value;
                CheckErrors(nameof(VehicleFormViewModel.Sts));
                RaisePropertyChanged(() => RegCertificateString);
            }
        }

        public string RegCertificateStringAlt
        {
            get { return _regRectificateStringAlt; }
            set
            {
                _regRectificateStringAlt = value;
                RaisePropertyChanged(() => RegCertificateStringAlt);
                // Forwards to RegCertificateString, so a value typed in this second field is
                // stored and validated the same way as the main field.
                RegCertificateString = value;
            }
        }

        public string RegCertificateStringError
        {
            get { return _regCertificateStringError; }
            set
            {
                _regCertificateStringError = value;
                RaisePropertyChanged(() => RegCertificateStringError);
            }
        }

        public bool IsDeleteButtonVisible
        {
            get { return _isDeleteButtonVisible; }
            set
            {
                _isDeleteButtonVisible = value;
                RaisePropertyChanged(() => IsDeleteButtonVisible);
            }
        }

        public bool IsHelpInfoCertificateVisible
        {
            get { return _isHelpInfoCertificateVisible; }
            set
            {
                _isHelpInfoCertificateVisible = value;
                RaisePropertyChanged(() => IsHelpInfoCertificateVisible);
            }
        }

        public bool IsCanSave
        {
            get { return _isCanSave; }
            set
            {
                _isCanSave = value;
                RaisePropertyChanged(() => IsCanSave);
            }
        }

        public bool CancelButtonShouldBeShown
        {
            get { return _cancelButtonShouldBeShown; }
            set
            {
                _cancelButtonShouldBeShown = value;
                RaisePropertyChanged(() => CancelButtonShouldBeShown);
            }
        }

        public MvxCommand ToggleShowHelpCommand
        {
            get
            {
                _toggleShowHelpCommand = _toggleShowHelpCommand ?? new MvxCommand(ToggleShowHelp);
                return _toggleShowHelpCommand;
            }
        }

        public MvxCommand DeleteCommand
        {
            get
            {
                _deleteCommand = _deleteCommand ?? new MvxCommand(ShowConfirmDeleteDialog);
                return _deleteCommand;
            }
        }

        public MvxCommand SaveCommand
        {
            get
            {
                // The mode is read only when this property is first accessed and the command is
                // then cached. Init must therefore run before the view reads SaveCommand, or a new
                // vehicle could be routed to UpdateVehicle.
                _saveCommand = _saveCommand ?? (_isEditMode ?
                    new MvxCommand(UpdateVehicle) : new MvxCommand(AddVehicle));
                return _saveCommand;
            }
        }

        public MvxCommand CancelCommand
        {
            get
            {
                _cancelCommand = _cancelCommand ?? new MvxCommand(ClearAllFields);
                return _cancelCommand;
            }
        }

        public VehicleDetailViewModel(IProfileContentProvider profileContentProvider, IMvxMessenger messenger)
        {
            _profileContentProvider = profileContentProvider;

        }

        public void Init(Parameter param)
        {
            _isReady = false;
            // A null param or a null serializedItem means add mode. Any serialized vehicle means
            // edit mode.
            _isEditMode = param?.serializedItem != null;
            PageTitle = _isEditMode ? StringResources_Business.EditVehicle : StringResources_Business.AddVehicle;
            IsDeleteButtonVisible = _isEditMode;

            if (_isEditMode)
            {
                // Deserializing the same text twice gives two separate instances. The baseline in
                // _originalEditableItem therefore isn't the object handed to the form wrapper.
                _item = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<global::SolnoLor.Entities.Profile.Vehicle>(param?.serializedItem);
                _originalEditableItem = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<global::SolnoLor.Entities.Profile.Vehicle>(param?.serializedItem);
            }
            else
            {
                _item = new global::SolnoLor.Entities.Profile.Vehicle { RegCertificate = new RegCertificate() };
                _originalEditableItem = null;
            }

            _itemDecor = new VehicleFormViewModel(_item);
            // Set on the backing field, so no change notification is raised and
            // RegCertificateString isn't revalidated here.
            _regRectificateStringAlt = _itemDecor.Sts;
        }

        public override void Activated()
        {
            base.Activated();

            if (!_isReady)
            {
                // Edit mode copies the original values into the fields. Add mode blanks them.
                // Either way the error messages and button states are reset after the setters have
                // run.
                ClearAllFields();
                _isReady = true;
            }
        }


        public void OnFieldLostFocus(string lostFocusPropertyName)
        {
            // Cases not listed, including RegCertificateStringAlt, do nothing. The stored message
            // is reassigned so its setter raises the change event.
            switch (lostFocusPropertyName)
            {
                case nameof(NumberPlate):
                    NumberPlateError = _numberPlateError;
                    break;
                case nameof(RegCertificateString):
                    RegCertificateStringError = _regCertificateStringError;
                    break;
                case nameof(Name):
                    NameError = _nameError;
                    break;
            }
        }


        private void ToggleShowHelp()
        {
            IsHelpInfoCertificateVisible = !IsHelpInfoCertificateVisible;
        }

        private void CheckErrors(string changedPropertyName)
        {
            // Validates the whole wrapper, but only the first error whose PropertyName equals the
            // changed key is kept. If none matches, the message is null, which clears that field's
            // stored error.
            var errorCollection = GetValidationErrors(_itemDecor);
            string message = null;
            foreach (var errorInfo in errorCollection)
            {
                if (errorInfo.PropertyName.Equals(changedPropertyName))
                {
                    message = errorInfo.Message;
                    break;
                }
            }

            switch (changedPropertyName)
            {
                case nameof(VehicleFormViewModel.RegistrationNumber):
                    _numberPlateError = message;
                    break;
                case nameof(VehicleFormViewModel.Sts):
                    _regCertificateStringError = message;
                    break;
                case nameof(Name):
                    _nameError = message;
                    break;
            }

            UpdateCancelButtonState();
            // Uses the overall validity, so an error in any field disables saving, even when the
            // field just edited is valid.
            UpdateSaveButtonState(!errorCollection.IsValid);
        }



        private async void UpdateVehicle()
        {
            ShowIndicator();
            // The indicator is hidden after the await whether or not CheckServiceResponse accepts
            // the response. On acceptance the screen goes back after the analytics event.
            var response = await _profileContentProvider.UpdateOrgVehicle(_item, Settings.UserOrganization.Oid);
            if (CheckServiceResponse(response))
            {
                ReportMetricaEvent(Constants.MetrikaEvents.Profile_Save, Constants.Params.VehicleList, "parameter");
                DoGoBackCommand();
            }

            HideIndicator();
        }

        private async void AddVehicle()
        {
            ShowIndicator();
            // Same flow as UpdateVehicle, but it creates a vehicle from _item.
            var response = await _profileContentProvider.CreateOrgVehicle(_item, Settings.UserOrganization.Oid, "");
            if (CheckServiceResponse(response))
            {
                ReportMetricaEvent(Constants.MetrikaEvents.Profile_Save, Constants.Params.VehicleList, "parameter");
                DoGoBackCommand();
            }

            HideIndicator();
        }

        private void ShowConfirmDeleteDialog()
        {
            var userDialogs = Mvx.Resolve<IUserDialogs>();
            // The message shows the entity's current NumberPlate. DeleteVehicle runs only when the
            // user confirms.
            userDialogs.Confirm(new ConfirmConfig
            {
                Message = string.Format(StringResources_Business.DeleteVehicleConfirmMessage, _item.NumberPlate),
                OkText = StringResources.Yes,
                CancelText = StringResources.Cancel,
                OnAction = (confirmed) =>
                {
                    if (confirmed)
                    {
                        DeleteVehicle(_item);
                    }
                }
            });
        }

        private async void DeleteVehicle(global::SolnoLor.Entities.Profile.Vehicle vehicle)
        {
            ShowIndicator();
            var response = await _profileContentProvider.DeleteOrgVehicle(vehicle, Settings.UserOrganization.Oid);
            if (CheckServiceResponse(response))
            {
                ReportMetricaEvent(Constants.MetrikaEvents.Profile_Delete, Constants.Params.VehicleList, "parameter");
                // On success the view model is closed directly rather than going back through
                // DoGoBackCommand.
                Close(this);
            }
            HideIndicator();
        }

        private void UpdateSaveButtonState(bool hasError)
        {
            if (hasError)
            {
                IsCanSave = false;
            }
            else
            {
                // In edit mode saving also needs a real change. For example, with no errors and
                // all three fields equal to the baseline, IsCanSave becomes false.
                if (_isEditMode && _originalEditableItem != null)
                    IsCanSave = HasChanges;
                else
                    IsCanSave = true;
            }
        }

        private void ClearAllFields()
        {
            // The setters below call CheckErrors, which recomputes IsCanSave and
            // CancelButtonShouldBeShown. The explicit assignments at the end must come after them,
            // or the reset state would be overwritten.
            if (_isEditMode && _originalEditableItem != null)
            {               
                Name = _originalEditableItem.Name;
                NumberPlate = _originalEditableItem.NumberPlate;
                RegCertificateString = _originalEditableItem.RegSertificateString;
                // Setting the Alt field also sets RegCertificateString again through its setter,
                // so validation runs twice for that value.
                RegCertificateStringAlt = _originalEditableItem.RegSertificateString;
                NameError = null;
                NumberPlateError = null;
                RegCertificateStringError = null;

                IsCanSave = false;
                CancelButtonShouldBeShown = false;
                IsHelpInfoCertificateVisible = false;
            }
            else
            {
                // Series and Number are cleared on the entity directly. The following notification
                // tells the view to reread RegCertificateString from the wrapper.
                _itemDecor.Entity.RegCertificate.Series = string.Empty;
                _itemDecor.Entity.RegCertificate.Number = string.Empty;
                RaisePropertyChanged(() => RegCertificateString);

                RegCertificateStringAlt = string.Empty;
                Name = string.Empty;
                NumberPlate = string.Empty;
                NameError = null;
                NumberPlateError = null;
                RegCertificateStringError = null;

                IsCanSave = false;
                CancelButtonShouldBeShown = false;
                IsHelpInfoCertificateVisible = false;
            }
        }

        private void UpdateCancelButtonState()
        {
            if (_isEditMode && _originalEditableItem != null)
            {
                CancelButtonShouldBeShown = HasChanges;
            }
            else
            {
                // In add mode cancel is offered as soon as any field has text. For example, Name
                // "A" with the other two empty shows it.
                CancelButtonShouldBeShown = !String.IsNullOrEmpty(Name)
                    || !String.IsNullOrEmpty(NumberPlate)
                    || !String.IsNullOrEmpty(RegCertificateString);
            }
        }

        private bool HasChanges
        {
            get
            {
                // Compares the current field values with the baseline. With a null baseline each
                // `?.` yields null, so any non-null field counts as a change, but callers only use
                // this when the baseline exists.
                return Name != _originalEditableItem?.Name
                    || NumberPlate != _originalEditableItem?.NumberPlate
                    || RegCertificateString != _originalEditableItem?.RegSertificateString;
            }
        }

        public class Parameter
        {
            public long Time { get; set; }
            /// <summary>
            /// Serialized vehicle for edit mode. Null selects add mode in Init.
            /// </summary>
            public string serializedItem { get; set; }
        }
    }


}
