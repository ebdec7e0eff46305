/*
 * Backs a form for entering a new employee's first, last and middle names, SNILS number and
 * corporate contact, and sends them to the employee content provider. Init creates a fresh
 * employee entity and a form decorator over it, and every bound property reads and writes that
 * decorator. Each edit re-runs validation over the whole decorator, stores the edited field's
 * message privately, and recomputes whether Save and Cancel are offered. Messages become visible
 * only when the view reports that the field lost focus. A separate row type turns a
 * power-of-attorney record into display texts, a status color and a status label.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Employee;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Validation;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.Business.ViewModels.Employee
{
	/// <summary>
	/// Navigation parameter accepted by Init; Init does not read its values.
	/// </summary>
	public class Parameter
	{
		public long Time { get; set; }

		public string serializedItem { get; set; }
	}

	public class EmployeeAddViewModel : BusyCapableViewModel
	{
		private readonly IEmployeeContentProvider _employeeContentProvider;

		/// <summary>
		/// Created in Init and wrapped by _decor, so Init must run before any field property is
		/// read or written, since both are null until then.
		/// </summary>
		private FullEmployeeAttributes _newEmployee;
		private EmployeeFormAddDecor _decor;
		private CancellationTokenSource _cancellationToken;

		public FullEmployeeAttributes CurrentOriginalEmployee => _newEmployee;

		#region PropertyName

		public string EmployeeFirstName => StringResources_Business.EmployeeFirstName;
		public string EmployeeLastName => StringResources_Business.EmployeeLastName;

		public string EmployeePatronymic => StringResources_Business.EmployeePatronymic;
		public string EmployeeSnils => StringResources_Business.EmployeeSnils;
		public string EmployeeCorporateContact => StringResources_Business.EmployeeCorporateContact;

		public int MaxLenghtCommonText => 60;
		public int MaxLenghtSnilsText => 14;

		#endregion

		#region Property 

		#region Getting Services

		private readonly ICommonObjectsService _commonObjectsService;


		#endregion
		#region IsCanSave

		private bool _isCanSave;

		public bool IsCanSave
		{
			get { return _isCanSave; }
			set
			{
				_isCanSave = value;
				RaisePropertyChanged(() => IsCanSave);
			}
		}

		#endregion

		#region FirstName

		/// <summary>
		/// Each field setter writes through the decorator and then validates before notifying, so
		/// the stored error and IsCanSave already match the new value when the view refreshes.
		/// </summary>
		public string FirstName
		{
			get { return _decor.FirstName; }
			set
			{
				_decor.FirstName = value;
				OnChangeField(nameof(FirstName));
				RaisePropertyChanged(() => FirstName);
			}
		}

		#region FirstNameError

		private string _firstNameError;

		public string FirstNameError
		{
			get { return _firstNameError; }
			set
			{
				_firstNameError = value;
				RaisePropertyChanged(() => FirstNameError);
			}
		}

		#endregion
		#endregion
		#region LastName

		public string LastName
		{
			get { return _decor.LastName; }
			set
			{
				_decor.LastName = value;
				OnChangeField(nameof(LastName));
				RaisePropertyChanged(() => LastName);
			}
		}

		#region LastNameError

		private string _lastNameError;

		public string LastNameError
		{
			get { return _lastNameError; }
			set
			{
				_lastNameError = value;
				RaisePropertyChanged(() => LastNameError);
			}
		}

		#endregion
		#endregion
		#region MiddleName

		public string MiddleName
		{
			get { return _decor.MiddleName; }
			set
			{
				_decor.MiddleName = value;
				OnChangeField(nameof(MiddleName));
				RaisePropertyChanged(() => MiddleName);
			}
		}
		#region MiddleNameError

		private string _middleNameError;

		public string MiddleNameError
		{
			get { return _middleNameError; }
			set
			{
				_middleNameError = value;
				RaisePropertyChanged(() => MiddleNameError);
			}
		}

		#endregion
		#endregion
		#region Snils

		public string Snils
		{
			get { return _decor.Snils; }
			set
			{
				_decor.Snils = value;
				OnChangeField(nameof(Snils));
				RaisePropertyChanged(() => Snils);
			}
		}


		#region SnilsError

		private string _snilsError;

		public string SnilsError
		{
			get { return _snilsError; }
			set
			{
				_snilsError = value;
				RaisePropertyChanged(()=> SnilsError);
			}
		}

		#endregion
		#endregion
		#region CorporateContact

		public string CorporateContact
		{
			get { return _decor.CorporateContact; }
			set
			{
				_decor.CorporateContact = value;
				OnChangeField(nameof(CorporateContact));
				RaisePropertyChanged(() => CorporateContact);
			}
		}

		#region CorporateContactError

		private string _corporateContactError;

		public string CorporateContactError
		{
			get { return _corporateContactError; }
			set
			{
				_corporateContactError = value;
				RaisePropertyChanged(()=> CorporateContactError);
			}
		}

		#endregion
		#endregion

		#region CancelButtonShouldBeShown

		private bool _cancelButtonShouldBeShown;

		public bool CancelButtonShouldBeShown
		{
			get { return _cancelButtonShouldBeShown; }
			set
			{
				_cancelButtonShouldBeShown = value;
				RaisePropertyChanged(()=> CancelButtonShouldBeShown);
			}
		}

		#endregion

		private bool _isReady;

		private MvxCommand _cancelCommand;

		public MvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxCommand(ClearAllFields));

		private MvxCommand _saveCommand;

		public MvxCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxCommand(AddEmployee));

		#endregion

		#region constructor

		public EmployeeAddViewModel(IEmployeeContentProvider employeeContentProvider, ICommonObjectsService commonObjectsService)
		{
			_employeeContentProvider = employeeContentProvider;
			_commonObjectsService = commonObjectsService;
		}

		#endregion

		#region private methods
		public void Init(Parameter param)
		{
			_isReady = false;
			PageTitle = StringResources_Business.AddEmployeeTitle;
			_newEmployee = new FullEmployeeAttributes { Employee = new EmployeeData() };
			_decor = new EmployeeFormAddDecor(_newEmployee);
		}

		/// <summary>
		/// Error messages computed while typing sit only in the backing fields. Reassigning a field
		/// to its own property raises PropertyChanged, so a field's message appears only after it
		/// loses focus. Unknown names are ignored.
		/// </summary>
		public void OnFieldLostFocus(string lostFocusPropertyName)
		{
			switch (lostFocusPropertyName)
			{
				case nameof(FirstName):
					FirstNameError = _firstNameError;
					break;
				case nameof(LastName):
					LastNameError = _lastNameError;
					break;
				case nameof(MiddleName):
					MiddleNameError = _middleNameError;
					break;
				case nameof(Snils):
					SnilsError = _snilsError;
					break;
				case nameof(CorporateContact):
					CorporateContactError = _corporateContactError;
					break;
			}
			
		}

		/// <summary>
		/// Validates the whole decorator on every change but keeps only the first message whose
		/// PropertyName equals the changed field; the other fields' stored messages stay as they
		/// were.
		/// </summary>
		private void OnChangeField(string changedPropertyName)
		{
			var validationErrors = GetValidationErrors(_decor);
			var errorMessage = validationErrors.Where(error => changedPropertyName.Equals(error.PropertyName))
												.Select(error => error.Message)
												.FirstOrDefault();

			switch (changedPropertyName)
			{
				case nameof(FirstName):
					_firstNameError = errorMessage;
					break;
				case nameof(LastName):
					_lastNameError = errorMessage;
					break;
				case nameof(MiddleName):
					_middleNameError = errorMessage;
					break;
				case nameof(Snils):
					// A validator message wins. Otherwise a non-empty SNILS that fails the
					// checksum test gets SnilsSumError, and an empty one gets null, so a blank
					// SNILS never shows the checksum error.
					_snilsError = errorMessage ?? (!string.IsNullOrEmpty(Snils) && !global::SolnoLor.Entities.Extensions.PersonDataExtensions.Snils.SnilsValidate(Snils) ? StringResources_Business.SnilsSumError : null);
					break;
				case nameof(CorporateContact):
					_corporateContactError = errorMessage;
					break;
				default:
					break;
			}

			// Reads the underlying entity's fields rather than the decorator's; Cancel is offered
			// as soon as any one of the five is non-empty.
			CancelButtonShouldBeShown =
					   !string.IsNullOrEmpty(_newEmployee.Employee.FirstName) ||
					   !string.IsNullOrEmpty(_newEmployee.Employee.LastName) ||
					   !string.IsNullOrEmpty(_newEmployee.Employee.MiddleName) ||
					   !string.IsNullOrEmpty(_newEmployee.Employee.Snils) ||
					   !string.IsNullOrEmpty(_newEmployee.CorporateContact);

			// Saving needs both a clean validation result and no SNILS error, because the checksum
			// test runs outside the validator. _snilsError only changes when SNILS itself is
			// edited, so a checksum error blocks saving until the number is corrected.
			IsCanSave = validationErrors.IsValid && _snilsError == null;
		}

		/// <summary>
		/// _isReady is reset by Init, so the form is cleared on the first activation after Init
		/// only; later activations just reload and keep what the user typed.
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

		private async void StartReloadData()
		{
			await ReloadData();
		}

		/// <summary>
		/// Cancels the source from any earlier reload before replacing it. An
		/// ObjectDisposedException from a source already disposed by its using block is ignored,
		/// and so is a TaskCanceledException from the load.
		/// </summary>
		private async Task ReloadData()
		{

			try
			{
				_cancellationToken?.Cancel();
			}
			catch (ObjectDisposedException)
			{
			}

			using (_cancellationToken = new CancellationTokenSource())
			{
				try
				{
					await LoadData();
				}
				catch (TaskCanceledException) { }
			}
		}

		/// <summary>
		/// Assigning each field goes through OnChangeField, which may store a message such as a
		/// required-field error and recompute both flags. The error and flag resets therefore have
		/// to come after the assignments, or those stored values would survive the clear.
		/// </summary>
		private void ClearAllFields()
		{
			FirstName = string.Empty;
			LastName = string.Empty;
			MiddleName = string.Empty;
			Snils = string.Empty;
			CorporateContact = string.Empty;

			FirstNameError = null;
			LastNameError = null;
			MiddleNameError = null;
			SnilsError = null;
			CorporateContactError = null;

			IsCanSave = false;
			CancelButtonShouldBeShown = false;
		}

		/// <summary>
		/// Re-raises the field notifications so the view re-reads values held in the decorator,
		/// then reports the data as loaded.
		/// </summary>
		private async Task LoadData()
		{
			RaisePropertyChanged(() => FirstName);
			RaisePropertyChanged(() => LastName);
			RaisePropertyChanged(() => MiddleName);
			RaisePropertyChanged(() => Snils);
			RaisePropertyChanged(() => CorporateContact);
			DataLoaded();
		}

		/// <summary>
		/// The busy indicator stays on until the provider call completes, and it is hidden on both
		/// outcomes. The organization and branch come from the current user's settings, and the
		/// fixed false is passed positionally.
		/// </summary>
		private async void AddEmployee()
		{
			ShowIndicator();

            var response = await _employeeContentProvider.CreateEmployee(Settings.UserOrganization.Oid, CorporateContact,
				FirstName, LastName, MiddleName, Snils, false, Settings.UserOrganization.BranchOid);

            // A response whose error code string is "204" is handled the same as one that passes
            // CheckServiceResponse. In either case the metric event is reported, the
            // "employee_created" flag is stored in the shared objects service for other screens to
            // read, and the view model closes.
            if (response.HasError && response.Error.Code == 204.ToString() ||
				CheckServiceResponse(response))
			{
				ReportMetricaEvent(Constants.MetrikaEvents.Profile_Save, Constants.Params.EmployeesList, "parameter");

				_commonObjectsService.SetObjectWithKey("employee_created", true);

				Close(this);
			}

			HideIndicator();
		}
		#endregion
	}

	/// <summary>
	/// Immutable display model for one power-of-attorney entry; CreateFrom derives every text and
	/// the color from the record.
	/// </summary>
	public class PowerOfAttorneyRow
	{
        public readonly SolnoLor.Entities.Orgs.PowerOfAttorneyData PowerOfAttorneyData;
		public readonly String System;
		public readonly string OrgProvidePowerOfAttorneyText;
		public readonly string ValidityPeriodText;
		public readonly MvvmCross.Platform.UI.MvxColor StatusColor;
		public readonly string StatusText;

		public PowerOfAttorneyRow(SolnoLor.Entities.Orgs.PowerOfAttorneyData powerOfAttorneyData, string system, string orgProvidePowerOfAttorneyText, string validityPeriodText, MvvmCross.Platform.UI.MvxColor statusColor, string statusText)
		{
			PowerOfAttorneyData = powerOfAttorneyData;
			System = system;
			OrgProvidePowerOfAttorneyText = orgProvidePowerOfAttorneyText;
			ValidityPeriodText = validityPeriodText;
			StatusColor = statusColor;
			StatusText = statusText;
		}

        public static PowerOfAttorneyRow CreateFrom(SolnoLor.Entities.Orgs.PowerOfAttorneyData item)
		{
			var orgProvidePowerOfAttorneyText = string.Format(StringResources_Business.PowerOfAttorneySubjectTemplate, item.SubjectContext.Name);

			// Both dates are formatted as day.month.year before insertion into the template, for
			// example 01.02.2024 and 31.12.2024.
			var validityPeriodText = string.Format(StringResources_Business.PowerOfAttorneyValidityPeriodTemplate, item.NotBefore.ToString("dd.MM.yyyy"), item.Expired.ToString("dd.MM.yyyy"));

			// The expiry moment counts as expired, because the comparison uses >= against local
			// time.
			var expired = DateTime.Now >= item.Expired;

			MvvmCross.Platform.UI.MvxColor statusColor;
			string statusText;
			// A non-null Revoked takes precedence over expiry, so a revoked record that has also
			// expired still shows as revoked. Only the expired and active labels are upper-cased;
			// the revoked text is used as it stands.
			if (item.Revoked == null)
			{
				statusColor = expired
					? new MvvmCross.Platform.UI.MvxColor(255, 55, 55, 255) // Expired
					: new MvvmCross.Platform.UI.MvxColor(43, 210, 74, 255); // NotExpired
				statusText = expired ? StringResources_Business.PowerOfAttorneyExpired.ToUpper() : StringResources_Business.PowerOfAttorneyActive.ToUpper();
			}
			else
			{
				statusColor = new MvvmCross.Platform.UI.MvxColor(255, 55, 55, 255); // Revoked
				statusText = StringResources_Business.PowerOfAttorneyRevoked;
			}

			// Takes the system name of the first empowerment entry. The result is null when the
			// list is null.
			var system = item.EmpowermentList?.First()?.SystemName;

            return new PowerOfAttorneyRow(item, system, orgProvidePowerOfAttorneyText, validityPeriodText,
				statusColor, statusText);
		}
	}
}
