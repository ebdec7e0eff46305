/*
 * A view model for editing one employee's corporate phone, corporate contact and position, and for
 * blocking or deleting that employee or opening one of their powers of attorney. Init deserializes
 * the same JSON twice, giving an untouched original and an editable copy, and builds a decor
 * object from the copy for the bound properties to read and write. Each field setter validates the
 * whole decor and stores that field's error without notifying the view. The error is pushed to the
 * view later, through OnFieldLostFocus. Save, block and delete call the content provider, publish
 * the result under a key in the common objects service, and close the screen.
 */
using SolnoLor.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Validation;
using SolnoLor.ContentProviders.Employee;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.ViewModels.Employee
{
    public class EmployeeEditViewModel : BusyCapableViewModel
    {
        private readonly IEmployeeContentProvider _employeeContentProvider;
        /// <summary>
        /// The untouched baseline, deserialized separately from the editable copy so that edits
        /// never reach it. The cancel check compares against it, and block and delete read its
        /// Blocked flag and PrnOid.
        /// </summary>
        private FullEmployeeAttributes _originalEmployee;
        /// <summary>
        /// The copy that save sends to the service and that is passed on to the power-of-attorney
        /// detail screen.
        /// </summary>
        private FullEmployeeAttributes _editableEmployee;
        private EmployeeFormEditDecor _decor;
        /// <summary>
        /// Holds the source for the running reload. Each new reload cancels the previous one before
        /// replacing it.
        /// </summary>
        private CancellationTokenSource _cancellationToken;
        private string _blockUnlockBtnText;
        private MvxCommand _saveCommand;
        private bool _isChief;
        private readonly ICommonObjectsService _commonObjectsService;
        private string _blockButtonText;
        private bool _isCanSave;
        /// <summary>
        /// This and the next two fields hold the latest validation message for each field.
        /// OnChangeField writes them silently, and the view only sees them once OnFieldLostFocus
        /// re-raises them through the public setters.
        /// </summary>
        private string _corporatePhoneError;
        private string _corporateContactError;
        private string _positionError;
        private List<PowerOfAttorneyRow> _powerOfAttorneyDataList;
        /// <summary>
        /// The character that replaces every '*' in the corporate phone, both in Init and in
        /// ClearAllFields, so the reset value matches what is being edited.
        /// </summary>
        private string _androidAsteriskSymbol = "✱";
        private bool _cancelButtonShouldBeShown;
        private MvxCommand _cancelCommand;
        private MvxCommand _blockUnblockCommand;
        private MvxCommand _deleteEmployeeCommand;
        /// <summary>
        /// Set after the first activation, so the fields are reset to the original values only once
        /// and not on every return to the screen.
        /// </summary>
        private bool _isReady;
        private MvxCommand<PowerOfAttorneyRow> _openPowerOfAttorneyCommand;
        public FullEmployeeAttributes CurrentOriginalEmployee => _originalEmployee;
        public string FioTitleText => $"{_editableEmployee.Employee.LastName} {_editableEmployee.Employee.FirstName} {_editableEmployee.Employee.MiddleName}";
        public string EmployeeCorporatePhone => StringResources_Business.CorporatePhone;
        public string EmployeeCorporateContact => StringResources_Business.EmployeeCorporateContact;
        public string PowerOfAttorneysTitle => StringResources_Business.PowerOfAttorneys;
        public string EmployeePosition => StringResources_Business.CorporatePosition;
        public int MaxLenghtCommonText => 60;
        public int MaxLenghtCorporatePhoneText => 25;
        /// <summary>
        /// This depends on both the chief flag and the list, which is why the list setter raises it
        /// as well.
        /// </summary>
        public bool PowerOfAttorneyListVisible => _isChief && !_powerOfAttorneyDataList.IsNullOrEmpty();
        /// <summary>
        /// Hidden for the chief, and for the employee whose PrnOid text equals Settings.ValnozoOid.
        /// </summary>
        public bool IsBlockDeleteVisible => !_originalEmployee.Chief && Settings.ValnozoOid != _originalEmployee.PrnOid.ToString();

        public string BlockButtonText
        {
            get { return _blockButtonText; }
            set
            {
                _blockButtonText = value;
                RaisePropertyChanged(() => BlockButtonText);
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

        public string CorporatePhone
        {
            get
            {
                return _decor.CorporatePhone;
            }
            set
            {
                // The value is written only on a real change. Validation then runs before
                // notification, so the error and save flags are current when the view reacts.
                if (IsValueChangedFromDecor(value, _decor.CorporatePhone))
                {
                    _decor.CorporatePhone = value;
                    OnChangeField(nameof(CorporatePhone));
                    RaisePropertyChanged(() => CorporatePhone);
                }
            }
        }

        public string CorporatePhoneError
        {
            get
            {
                return _corporatePhoneError;
            }
            set
            {
                _corporatePhoneError = value;
                RaisePropertyChanged(() => CorporatePhoneError);
            }
        }

        public string CorporateContact
        {
            get
            {
                return _decor.CorporateContact;
            }
            set
            {
                if (IsValueChangedFromDecor(value, _decor.CorporateContact))
                {
                    _decor.CorporateContact = value;
                    OnChangeField(nameof(CorporateContact));
                    RaisePropertyChanged(() => CorporateContact);
                }
            }
        }

        public string CorporateContactError
        {
            get
            {
                return _corporateContactError;
            }
            set
            {
                _corporateContactError = value;
                RaisePropertyChanged(() => CorporateContactError);
            }
        }

        public string Position
        {
            get
            {
                return _decor.Position;
            }
            set
            {
                if (IsValueChangedFromDecor(value, _decor.Position))
                {
                    _decor.Position = value;
                    OnChangeField(nameof(Position));
                    RaisePropertyChanged(() => Position);
                }
            }
        }

        public string PositionError
        {
            get
            {
                return _positionError;
            }
            set
            {
                _positionError = value;
                RaisePropertyChanged(() => PositionError);
            }
        }

        public List<PowerOfAttorneyRow> PowerOfAttorneyDataList
        {
            get
            {
                return _powerOfAttorneyDataList;
            }
            set
            {
                _powerOfAttorneyDataList = value;
                RaisePropertyChanged(() => PowerOfAttorneyListVisible);
                RaisePropertyChanged(() => PowerOfAttorneyDataList);
            }
        }

        /// <summary>
        /// Null and empty count as equal. For example, null against "" gives false, "a" against
        /// null gives true, and "a" against "a" gives false. Without this, a blank entry would
        /// count as an edit and show the cancel button.
        /// </summary>
        private bool IsValueChangedFromDecor(string value, string decorValue)
        {
            return (!string.IsNullOrEmpty(value) || !string.IsNullOrEmpty(decorValue)) && value != decorValue;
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

        public MvxCommand CancelCommand
        {
            get
            {
                // The command is created once on first access and reused afterwards, so bindings
                // keep the same instance.
                _cancelCommand = _cancelCommand ?? new MvxCommand(ClearAllFields);
                return _cancelCommand;
            }
        }

        public MvxCommand BlockUnblockCommand
        {
            get
            {
                _blockUnblockCommand = _blockUnblockCommand ?? new MvxCommand(BlockUnBlockEmployee);
                return _blockUnblockCommand;
            }
        }

        public MvxCommand DeleteEmployeeCommand
        {
            get
            {
                _deleteEmployeeCommand = _deleteEmployeeCommand ?? new MvxCommand(DeleteEmployee);
                return _deleteEmployeeCommand;
            }
        }

        public MvxCommand SaveCommand
        {
            get
            {
                _saveCommand = _saveCommand ?? new MvxCommand(UpdateEmployee);
                return _saveCommand;
            }
        }

        public MvxCommand<PowerOfAttorneyRow> OpenPowerOfAttorneyCommand
        {
            get
            {
                _openPowerOfAttorneyCommand = _openPowerOfAttorneyCommand ?? new MvxCommand<PowerOfAttorneyRow>(OpenPowerOfAttorneyDetail);
                return _openPowerOfAttorneyCommand;
            }
        }

        public EmployeeEditViewModel(IEmployeeContentProvider employeeContentProvider, ICommonObjectsService commonObjectsService)
        {
            _employeeContentProvider = employeeContentProvider;
            _commonObjectsService = commonObjectsService;
        }

        /// <summary>
        /// Every argument is a JSON string. Deserializing the employee twice yields two independent
        /// objects, so edits to the copy leave the original intact. Only the copy gets the asterisk
        /// substitution.
        /// </summary>
        public void Init(string employee, string isChief, string time)
        {
            _isReady = false;
            PageTitle = StringResources_Business.EditEmployeeTitle;
            _isChief = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<bool>(isChief);
            _originalEmployee = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<FullEmployeeAttributes>(employee);
            _editableEmployee = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<FullEmployeeAttributes>(employee);
            if (_editableEmployee.CorporatePhone != null)
            {
                _editableEmployee.CorporatePhone = _editableEmployee.CorporatePhone.Replace("*", _androidAsteriskSymbol);
            }
            _decor = new EmployeeFormEditDecor(_editableEmployee);
            // The button offers the opposite of the current state, so a blocked employee sees the
            // unblock text.
            BlockButtonText = _editableEmployee.Blocked ? StringResources_Business.DoUnblock : StringResources_Business.DoBlock;
        }

        /// <summary>
        /// Re-assigning the stored message through the public setter raises the change. Errors
        /// therefore appear only when the user leaves a field, not on every keystroke. Names not
        /// listed here are ignored.
        /// </summary>
        public void OnFieldLostFocus(string lostFocusPropertyName)
        {
            switch (lostFocusPropertyName)
            {
                case nameof(CorporatePhone):
                    CorporatePhoneError = _corporatePhoneError;
                    break;
                case nameof(CorporateContact):
                    CorporateContactError = _corporateContactError;
                    break;
                case nameof(Position):
                    PositionError = _positionError;
                    break;
            }
        }

        /// <summary>
        /// Validates the whole decor, not just the changed field. The message for this field is the
        /// first error whose PropertyName matches, or null when there is none, which clears the old
        /// error.
        /// </summary>
        private void OnChangeField(string changedPropertyName)
        {
            IErrorCollection collection = GetValidationErrors(_decor);
            string message = null;
            foreach (var errorInfo in collection)
            {
                if (changedPropertyName.Equals(errorInfo.PropertyName))
                {
                    message = errorInfo.Message;
                    break;
                }
            }

            // For example, suppose the collection holds errors for CorporatePhone and Position and
            // the user has just changed Position. Then _positionError gets the Position message
            // and the phone error stays as it was.
            switch (changedPropertyName)
            {
                case nameof(CorporatePhone):
                    _corporatePhoneError = message;
                    break;
                case nameof(CorporateContact):
                    _corporateContactError = message;
                    break;
                case nameof(Position):
                    _positionError = message;
                    break;
            }

            // The cancel button appears as soon as any of the three fields differs from the
            // original, whichever field triggered the change.
            CancelButtonShouldBeShown =
                _editableEmployee.CorporatePhone != _originalEmployee.CorporatePhone ||
                _editableEmployee.CorporateContact != _originalEmployee.CorporateContact ||
                _editableEmployee.Position != _originalEmployee.Position;

            // Saving depends on the validity of every field. One remaining error elsewhere keeps
            // save disabled even when the changed field is valid.
            IsCanSave = collection.IsValid;
        }

        /// <summary>
        /// On first activation the fields are reset to the original. The power-of-attorney list is
        /// reloaded on every activation.
        /// </summary>
        public override void Activated()
        {
            base.Activated();
            if (!_isReady)
            {
                ClearAllFields();
                _isReady = true;
            }
            StartReloadData();
        }

        /// <summary>
        /// An async void wrapper, so the synchronous Activated override can start the reload
        /// without awaiting it.
        /// </summary>
        private async void StartReloadData()
        {
            await ReloadData();
        }

        private async Task ReloadData()
        {
            try
            {
                // The previous source may already have been disposed by its using block once its
                // load finished. Cancel then throws ObjectDisposedException, which is ignored
                // here.
                _cancellationToken?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }

            using (_cancellationToken = new CancellationTokenSource())
            {
                // A cancelled load ends quietly. Any other exception leaves this method.
                try
                {
                    await LoadData();
                }
                catch (TaskCanceledException)
                {
                }
            }
        }

        private async Task LoadData()
        {
            await LoadPowerOfAttorneyList();
            // Raised after the list arrives, so the view re-reads the three fields from the decor
            // once data is loaded.
            RaisePropertyChanged(() => CorporatePhone);
            RaisePropertyChanged(() => CorporateContact);
            RaisePropertyChanged(() => Position);
            DataLoaded();
        }

        private void ClearAllFields()
        {
            // Each assignment goes through the property setter, so it triggers validation only if
            // the value differs from the decor. The errors and flags are then cleared explicitly,
            // which leaves the form in a clean state.
            CorporatePhone = _originalEmployee.CorporatePhone?.Replace("*", _androidAsteriskSymbol);
            CorporateContact = _originalEmployee.CorporateContact;
            Position = _originalEmployee.Position;
            CorporatePhoneError = null;
            CorporateContactError = null;
            PositionError = null;
            IsCanSave = false;
            CancelButtonShouldBeShown = false;
        }

        private async Task LoadPowerOfAttorneyList()
        {
            ShowIndicator();
            // The indicator is shown before the request and hidden after it, whatever the outcome.
            var response = await _employeeContentProvider.GetPowerOfAttorneyList(_originalEmployee.PrnOid.ToString());
            // The list is replaced only on a successful response. Otherwise the previous list and
            // its visibility stay as they were.
            if (CheckServiceResponse(response))
            {
                PowerOfAttorneyDataList = response.Data.Elements.Select(PowerOfAttorneyRow.CreateFrom).ToList();
            }

            HideIndicator();
        }

        private async void BlockUnBlockEmployee()
        {
            ShowIndicator();
            // Requests the opposite of the original's current Blocked state.
            var response = await _employeeContentProvider.ChangeBlockingStatus(Settings.UserOrganization.Oid, _originalEmployee, !_originalEmployee.Blocked);
            if (CheckServiceResponse(response))
            {
                // The metric is chosen from the Blocked state the service returns. A returned
                // false reports unlocking, and true reports blocking.
                ReportMetricaEvent(!response.Data.Blocked
                    ? Constants.MetrikaEvents.Unlocking_Employee
                    : Constants.MetrikaEvents.Blocking_Employee);
                // The local flag is flipped only after success, then the original is published
                // under "employee_updated" so the screen that opened this one can pick it up.
                _originalEmployee.Blocked = !_originalEmployee.Blocked;
                _commonObjectsService.SetObjectWithKey("employee_updated", _originalEmployee);
                Close(this);
            }

            HideIndicator();
        }

        private async void UpdateEmployee()
        {
            ShowIndicator();
            // Sends the editable copy, including any substituted asterisk characters in the phone.
            var response = await _employeeContentProvider.UpdateEmployee(Settings.UserOrganization.Oid, _editableEmployee);
            if (CheckServiceResponse(response))
            {
                ReportMetricaEvent(Constants.MetrikaEvents.Profile_Save, Constants.Params.EmployeesList, "parameter");
                // Publishes under the same key that block uses, so the caller handles both results
                // the same way.
                _commonObjectsService.SetObjectWithKey("employee_updated", _editableEmployee);
                Close(this);
            }

            HideIndicator();
        }

        private async void DeleteEmployee()
        {
            ShowIndicator();
            // The employee is identified by the original's PrnOid, while the editable copy is what
            // gets published under "employee_deleted".
            var response = await _employeeContentProvider.DeleteEmployee(Settings.UserOrganization.Oid, _originalEmployee.PrnOid.ToString());
            if (CheckServiceResponse(response))
            {
                ReportMetricaEvent(Constants.MetrikaEvents.Profile_Delete, Constants.Params.EmployeesList, "parameter");
                _commonObjectsService.SetObjectWithKey("employee_deleted", _editableEmployee);
                Close(this);
            }

            HideIndicator();
        }

        /// <summary>
        /// The employee and the selected row's data are passed to the detail screen as JSON
        /// strings, under the parameter names that screen reads.
        /// </summary>
        private void OpenPowerOfAttorneyDetail(PowerOfAttorneyRow row)
        {
            string serializedEmployee = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(_editableEmployee);
            string serializedPowerOfAttorneyData = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(row.PowerOfAttorneyData);
            var dictionary = new Dictionary<string, string>
            {
                { "fullEmployeeAttributes", serializedEmployee },
                { "powerOfAttorneyData", serializedPowerOfAttorneyData }
            };
            ShowViewModel<EmployeePowerOfAttorneyDetailViewModel>(dictionary);
        }
    }
}
