/*
 * Backs a screen for viewing and editing a user's personal data and three contacts (email, home
 * phone and mobile), including the flows that verify email and mobile. On load, contacts come from
 * the shared object cache or, failing that, from the server. Each contact is wrapped in a decor,
 * and a placeholder fills any missing type. Edits to any contact value recompute IsDataModified.
 * Submit first deletes or saves changed contacts, then may send the personal data itself. Every
 * contact save or delete refreshes the contact ETags first. Mobile verification runs through a
 * pincode form whose proceed handler is attached in ViewLoaded and detached in ViewUnloaded.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Entities.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.ContentProviders;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Profile
{
	public class PersonalDataViewModel : Base.BasePersonalDataViewModel
	{
		/// <summary>
		/// Invoked each time IsPincodeFormVisible is set to true while a handler is assigned, even
		/// if the form was already visible; setting it to false does not invoke it.
		/// </summary>
		public Action ShowPopup;

		private readonly ICommonObjectsService _commonObjectsService;
		private readonly IUserDialogs _userDialogService;

		private PersonalContactDecor _email;
		private PersonalContactDecor _homePhone;
		private PersonalContactDecor _mobile;

		private bool _isEditAllowed;
		private bool _isEmailVerificationButtonVisible;
		private bool _isMobileVerificationButtonVisible;
		private bool _isPincodeFormVisible;
		/// <summary>
		/// ETag of the whole contacts collection, passed to CreateOrUpdateContact. It is set by
		/// RefreshContactsCollection and by a server load at start; when contacts come from the
		/// cache at start, it stays unset until the first refresh.
		/// </summary>
		private string _parentEtagContacts;

		private MvxCommand _showHideEmailVerificationButtonCommand;
		private MvxCommand _showHideMobileVerificationButtonCommand;
		private MvxCommand _showUntrustedAlertCommand;
		private MvxCommand _submitCommand;
		private MvxCommand _editDataCommand;
		private MvxCommand<PersonalContactDecor> _verificateCommand;

		private readonly PincodeFormViewModel _pincodeFormViewModel;

		public PersonalDataViewModel(IProfileContentProvider profileContentProvider, IUserDialogs userDialogService,
			ICommonObjectsService commonObjectsService)
			: base(profileContentProvider)
		{
			_userDialogService = userDialogService;
			_commonObjectsService = commonObjectsService;

			// One form per view model. OnPincodeProceed calls ClosePopup on success, and that runs
			// the handler below, which hides the form through IsPincodeFormVisible.
			_pincodeFormViewModel = new PincodeFormViewModel(PincodePurpose.ProfileMobileNumber);
			_pincodeFormViewModel.ClosePopup += () => { IsPincodeFormVisible = false; };
		}

		/// <summary>
		/// Re-reads the contacts before approving, so that Mobile.Entity carries the server's
		/// current ETag. The indicator is hidden on every path. If approval fails, the form stays
		/// open for another attempt. Because the method is async void, exceptions do not reach the
		/// form that raised OnProceed.
		/// </summary>
		private async void OnPincodeProceed(string pincodeString)
		{
			var profileProvider = Mvx.Resolve<IProfileContentProvider>();

			_pincodeFormViewModel.ShowIndicator();

			var contactsResponse = await profileProvider.GetContactsData(Settings.ValnozoOid);

			if (CheckServiceResponse(contactsResponse))
			{
				var contact = contactsResponse.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Mobile);

				if (contact != null)
				{
					Mobile.ETag = contact.ETag;
				}

				var serviceResponse =
					await
						profileProvider.ApproveMobileContact(Mobile.Entity, Settings.ValnozoOid, pincodeString);

				_pincodeFormViewModel.HideIndicator();

				if (CheckServiceResponse(serviceResponse))
				{
					// The approved entity from the server replaces the decor, so Mobile.Status
					// reflects the new server state.
					Mobile = new PersonalContactDecor(serviceResponse.Data);
					UpdateMobileProperties();
					_pincodeFormViewModel.ClosePopup();
				}
			}
			else
			{
				_pincodeFormViewModel.HideIndicator();
			}
		}

		/// <summary>
		/// Undoes the OnProceed subscription made in ViewLoaded, so repeated load/unload cycles do
		/// not attach the handler more than once.
		/// </summary>
		public override void ViewUnloaded()
		{
			base.ViewUnloaded();

			if (_pincodeFormViewModel != null)
			{
				_pincodeFormViewModel.OnProceed -= OnPincodeProceed;
			}
		}

		public PincodeFormViewModel PincodeFormViewModel
		{
			get { return _pincodeFormViewModel; }
		}

		public bool IsPincodeFormVisible
		{
			get { return _isPincodeFormVisible; }
			set
			{
				_isPincodeFormVisible = value;

				if (_isPincodeFormVisible && ShowPopup != null)
					ShowPopup();

				RaisePropertyChanged(() => IsPincodeFormVisible);
			}
		}

		public PersonalContactDecor HomePhone
		{
			get { return _homePhone; }
			set
			{
				_homePhone = value;

				RaisePropertyChanged(() => HomePhone);
			}
		}

		public override string PageTitle
		{
			get { return StringResources.PersonalData2; }
		}

		public ICommand ShowUntrustedAlertCommand
		{
			get
			{
				// Each command is created lazily on first get and reused afterwards, so bindings
				// keep seeing the same instance.
				_showUntrustedAlertCommand = _showUntrustedAlertCommand ??
											 new MvxCommand(() => _userDialogService.Alert(StringResources.PersonalData_verificationAlert));
				return _showUntrustedAlertCommand;
			}
		}

		public ICommand SubmitCommand
		{
			get
			{
				_submitCommand = _submitCommand ?? new MvxCommand(DoSubmitCommand);
				return _submitCommand;
			}
		}

		public ICommand EditDataCommand
		{
			get
			{
				_editDataCommand = _editDataCommand ?? new MvxCommand(DoEditDataCommand);
				return _editDataCommand;
			}
		}

		public ICommand ShowHideEmailVerificationButtonCommand
		{
			get
			{
				_showHideEmailVerificationButtonCommand = _showHideEmailVerificationButtonCommand ??
														  new MvxCommand(DoShowHideEmailVerificationButtonCommand);
				return _showHideEmailVerificationButtonCommand;
			}
		}

		public ICommand VerificateCommand
		{
			get
			{
				_verificateCommand = _verificateCommand ??
									 new MvxCommand<PersonalContactDecor>(DoVerificateCommand);
				return _verificateCommand;
			}
		}

		public ICommand ShowHideMobileVerificationButtonCommand
		{
			get
			{
				_showHideMobileVerificationButtonCommand = _showHideMobileVerificationButtonCommand ??
														   new MvxCommand(DoShowHideMobileVerificationButtonCommand);
				return _showHideMobileVerificationButtonCommand;
			}
		}

		public bool IsEditAllowed
		{
			// Has no setter. ViewLoaded and Activated raise its change notification by hand. It is
			// false while PersonalData is null or the profile is not a lite profile, whatever the
			// flag holds.
			get { return _isEditAllowed && PersonalData != null && PersonalData.IsLiteProfile; }
		}

		public PersonalContactDecor Mobile
		{
			get { return _mobile; }
			set
			{
				_mobile = value;

				RaisePropertyChanged(() => Mobile);
			}
		}

		/// <summary>
		/// NotVerified, PollingIsOver and Polling each map to a text; Polling maps to Approve
		/// because the next step is pincode entry. Any other status, or a null Mobile, gives an
		/// empty string.
		/// </summary>
		public string MobileVerificationButtonText
		{
			get
			{
				if (Mobile != null)
				{
					switch (Mobile.Status)
					{
						case ContactStatus.NotVerified:
							return StringResources.PersonalData_VerifyMobile;

						case ContactStatus.PollingIsOver:
							return StringResources.PersonalData_VerifyMobileAgain;

						case ContactStatus.Polling:
							return StringResources.Approve;
					}

					return string.Empty;
				}

				return string.Empty;
			}
		}

		public bool IsMobileVerificationButtonVisible
		{
			get { return _isMobileVerificationButtonVisible; }
			set
			{
				_isMobileVerificationButtonVisible = value;

				RaisePropertyChanged(() => IsMobileVerificationButtonVisible);
			}
		}

		private void DoShowHideMobileVerificationButtonCommand()
		{
			// Toggles visibility only for the three statuses that have button text; for any other
			// status the button stays as it is.
			if (Mobile.Status == ContactStatus.NotVerified || Mobile.Status == ContactStatus.PollingIsOver || Mobile.Status == ContactStatus.Polling)
			{
				IsMobileVerificationButtonVisible = !IsMobileVerificationButtonVisible;
			}
		}

		/// <summary>
		/// Hands the current mobile entity to the form before showing it; the IsPincodeFormVisible
		/// setter then calls ShowPopup.
		/// </summary>
		private void ShowMobileVerificationWindow()
		{
			if (PincodeFormViewModel != null)
			{
				PincodeFormViewModel.MobileContact = Mobile.Entity;
				IsPincodeFormVisible = true;
			}
		}

		/// <summary>
		/// Raises every property that depends on Mobile, including the decor's own Status, so that
		/// bindings to Mobile.Status refresh as well.
		/// </summary>
		private void UpdateMobileProperties()
		{
			RaisePropertyChanged(() => Mobile);
			RaisePropertyChanged(() => MobileVerificationButtonText);
			RaisePropertyChanged(() => IsMobileVerificationButtonVisible);

			if (Mobile != null)
			{
				Mobile.RaisePropertyChanged(() => Mobile.Status);
			}
		}

		public PersonalContactDecor Email
		{
			get { return _email; }
			set
			{
				_email = value;

				RaisePropertyChanged(() => Email);
			}
		}

		/// <summary>
		/// Unlike the mobile text, Polling has no case here and gives an empty string.
		/// </summary>
		public string EmailVerificationButtonText
		{
			get
			{
				if (Email != null)
				{
					switch (Email.Status)
					{
						case ContactStatus.NotVerified:
							return StringResources.PersonalData_VerifiyEmail;

						case ContactStatus.PollingIsOver:
							return StringResources.PersonalData_VerifyEmailAgain;
					}

					return string.Empty;
				}

				return string.Empty;
			}
		}

		public bool IsEmailVerificationButtonVisible
		{
			get { return _isEmailVerificationButtonVisible; }
			set
			{
				_isEmailVerificationButtonVisible = value;

				RaisePropertyChanged(() => IsEmailVerificationButtonVisible);
			}
		}

		private void UpdateEmailProperties()
		{
			RaisePropertyChanged(() => Email);
			RaisePropertyChanged(() => EmailVerificationButtonText);
			RaisePropertyChanged(() => IsEmailVerificationButtonVisible);

			if (Email != null)
			{
				Email.RaisePropertyChanged(() => Email.Status);
			}
		}

		/// <summary>
		/// For PollingIsOver it asks the server again: if the server's email value equals
		/// SavingValue, the email is marked verified and the button is hidden, otherwise the button
		/// is shown. A failed refresh leaves visibility unchanged. NotVerified shows the button,
		/// and Polling only shows an alert. Bindings are refreshed at the end on every path.
		/// </summary>
		private async void DoShowHideEmailVerificationButtonCommand()
		{
			if (Email.Status == ContactStatus.PollingIsOver)
			{
				ShowIndicator(StringResources.PersonalData_UpdatingStatus);
				var refreshResponse = await RefreshContactsCollection();
				HideIndicator();

				if (!refreshResponse.HasError)
				{
					var contact =
						refreshResponse.Data.Elements.FirstOrDefault(xx => xx.ContactType == PersonalContactType.Email);

					if (contact != null && Email.SavingValue == contact.Value)
					{
						Email.IsVerified = true;
						IsEmailVerificationButtonVisible = false;
					}
					else
					{
						IsEmailVerificationButtonVisible = true;
					}
				}
			}
			else if (Email.Status == ContactStatus.NotVerified)
			{
				IsEmailVerificationButtonVisible = true;
			}
			else if (Email.Status == ContactStatus.Polling)
			{
				_userDialogService.Alert(StringResources.PersonalData_VerifyEmailAlert);
			}

			UpdateEmailProperties();
		}

		/// <summary>
		/// Only the argument's type and status are read. The email branch saves the Email property
		/// and the mobile branch saves Mobile. A mobile in Polling state skips the save and goes
		/// straight to the pincode form; a failed save returns before the form opens.
		/// </summary>
		private async void DoVerificateCommand(PersonalContactDecor contact)
		{
			if (contact.ContactType == PersonalContactType.Email)
			{
				var serviceResponse = await SaveContact(Email);

				if (CheckServiceResponse(serviceResponse))
				{
					_userDialogService.Alert(StringResources.PersonalData_VerifyEmailAlert);

					IsEmailVerificationButtonVisible = false;
					UpdateEmailProperties();
				}
			}
			else if (contact.ContactType == PersonalContactType.Mobile)
			{
				if (contact.Status == ContactStatus.PollingIsOver ||
					contact.Status == ContactStatus.NotVerified)
				{
					var serviceResponse = await SaveContact(Mobile);

					if (!CheckServiceResponse(serviceResponse))
					{
						return;
					}
				}

				ShowMobileVerificationWindow();
				IsMobileVerificationButtonVisible = false;
				UpdateMobileProperties();
			}
		}

		private void DoEditDataCommand()
		{
			ShowViewModel<VerificationPersonalDataViewModel>();
		}

		/// <summary>
		/// Besides refreshing the cached collection, it copies each type's current ETag onto the
		/// matching decor, so a later create, update or delete sends an up-to-date ETag. It
		/// dereferences Email, Mobile and HomePhone, which the placeholders created at load keep
		/// non-null. The response is returned even on error so callers can decide.
		/// </summary>
		private async Task<BaseServiceResponse<PersonalDataContactsResult>> RefreshContactsCollection()
		{
			var response = await ProfileContentProvider.GetContactsData(UserOid);
			if (!response.HasError)
			{
				_parentEtagContacts = response.Data.ETag;
				_commonObjectsService.SetObject(response.Data);

				var email = response.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Email);
				if (email != null)
				{
					Email.ETag = email.ETag;
				}

				var mobile = response.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Mobile);
				if (mobile != null)
				{
					Mobile.ETag = mobile.ETag;
				}

				var phone = response.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.HomePhone);
				if (phone != null)
				{
					HomePhone.ETag = phone.ETag;
				}
			}

			return response;
		}

		/// <summary>
		/// The refresh result is ignored; if it fails, the save goes ahead with the ETags already
		/// held. On success, Polled receives the current value.
		/// </summary>
		private async Task<BaseServiceResponse<PersonalContact>> SaveContact(PersonalContactDecor contact)
		{
			await RefreshContactsCollection();

			var saveContent =
				await
					ProfileContentProvider.CreateOrUpdateContact(contact.Entity, UserOid, _parentEtagContacts);

			if (!saveContent.HasError)
			{
				contact.Polled(contact.Value);
			}

			return saveContent;
		}

		/// <summary>
		/// Follows the same refresh-then-act order as SaveContact, but only the contact entity and
		/// user id go to the server.
		/// </summary>
		private async Task<BaseServiceResponse> DeleteContact(PersonalContactDecor contact)
		{
			await RefreshContactsCollection();

			var response =
				await
					ProfileContentProvider.DeleteContact(contact.Entity, UserOid);

			if (!response.HasError)
			{
				contact.Polled(contact.Value);
			}

			return response;
		}

		/// <summary>
		/// Contacts are handled one after another in the order Email, HomePhone, Mobile, and one
		/// failure does not stop the rest. The result is true when any save or delete failed. A
		/// value that is blank or exactly "+7(" counts as cleared.
		/// </summary>
		private async Task<bool> SaveContacts()
		{
			var arr = new[] {Email, HomePhone, Mobile};
			var wasErrorDuringSaving = false;

			for (var i = 0; i < arr.Length; i++)
			{
				if (arr[i].ValueHasChanged())
				{
					if (string.IsNullOrWhiteSpace(arr[i].Value) || arr[i].Value == "+7(")
					{
						// A cleared contact with no Id was never stored on the server; it falls
						// through to the save check below, which skips it because the value is
						// cleared.
						if (arr[i].Id != null && arr[i].Id > 0)
						{
							// For example, if Mobile had Id 5 and was cleared, it is deleted. On
							// success its value is emptied, Id becomes null and its initial value
							// is rebased; continue then skips the save block below.
							var response = await DeleteContact(arr[i]);

							if (CheckServiceResponse(response))
							{
								arr[i].Value = string.Empty;
								arr[i].Id = null;
								arr[i].UpdateInitialValue();
								continue;
							}
							else
							{
								wasErrorDuringSaving = true;
								continue;
							}
						}
					}

					// On success the server's Id is stored and the initial value is rebased onto
					// what was saved.
					if (arr[i].Value.HasValue() && arr[i].Value != "+7(")
					{
						var response = await SaveContact(arr[i]);

						if (CheckServiceResponse(response))
						{
							arr[i].Id = response.Data.Id;
							arr[i].UpdateInitialValue();
						}
						else
						{
							wasErrorDuringSaving = true;
						}
					}
				}
			}

			return wasErrorDuringSaving;
		}

		/// <summary>
		/// The reachability check is given this method as a retry callback. Contacts are saved
		/// first, and all bindings are refreshed before the personal data is looked at. When
		/// CompareByTrackChangesAttribute returns true against TempPersData, it returns here and
		/// the view stays open. Only a lite profile that is neither confirmed nor standard sends
		/// personal data.
		/// </summary>
		private async void DoSubmitCommand()
		{
			if (!CheckHostReachability(DoSubmitCommand))
				return;

			ShowIndicator();

			var wasErrorDuringSavingContacts = await SaveContacts();

			HideIndicator();

			UpdateEmailProperties();
			UpdateMobileProperties();

			if (PersonalData.CompareByTrackChangesAttribute(TempPersData))
				return;

			if (!PersonalData.IsConfirmedProfile && !PersonalData.IsStandardProfile && PersonalData.IsLiteProfile)
			{
				if (Validate(PersonalData))
				{
					ShowIndicator(StringResources.Loading);

					// Citizenship, Inn, Snils and Documents are cleared before sending. Gender
					// takes the selected reference-book key, and an empty key becomes null.
					PersonalData.Citizenship = null;
					PersonalData.Inn = null;
					PersonalData.Snils = null;
					PersonalData.Gender = (string.IsNullOrEmpty(GenderReferenceBook.SelectedItem.Key) ? null : GenderReferenceBook.SelectedItem.Key);
					PersonalData.Documents = null;

					var serviceResponse = await ProfileContentProvider.SetPersonalData(PersonalData.Entity, Settings.ValnozoOid);

					if (CheckServiceResponse(serviceResponse, DoSubmitCommand, CommonStrings.ServiceNotAvailable_ProfileEdit))
					{
						ReportMetricaEvent(MetrikaEvents.PersonalDataUpdated);
						PersonalData = new PersonalDataDecor(serviceResponse.Data);
						Mvx.Resolve<IMvxMessenger>().Publish(new VerificationUpdatePersonalDataMessage(this));
					}
					HideIndicator();

					// The view closes only when both the contact saves and the personal-data call
					// succeeded. On WinRT a fresh PersonalDataViewModel is shown afterwards,
					// whatever the outcome.
					if (!wasErrorDuringSavingContacts && !serviceResponse.HasError)
						Close(this);

					if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WinRT)
						ShowViewModel<PersonalDataViewModel>();
				}
			}
		}

		/// <summary>
		/// A cached collection is used without showing an indicator. On a server failure the
		/// response check is given a callback that closes the view, and the method returns before
		/// any contact is set up. If the collection holds two elements of the same type, the later
		/// one wins.
		/// </summary>
		protected override async Task MultipartDataLoadOnViewLoaded()
		{
			await base.MultipartDataLoadOnViewLoaded();

			var contacts = _commonObjectsService.GetObject<PersonalDataContactsResult>();

			if (contacts == null)
			{
				ShowIndicator();

				var response =
					await ProfileContentProvider.GetContactsData(UserOid);

				if (CheckServiceResponse(response, () => Close(this), true))
				{
					contacts = response.Data;
					_parentEtagContacts = response.Data.ETag;
				}
				else
				{
					return;
				}
			}

			if (contacts.Elements != null)
			{
				foreach (var element in contacts.Elements)
				{
					switch (element.ContactType)
					{
						case PersonalContactType.HomePhone:
							HomePhone = new PersonalContactDecor(element);
							break;

						case PersonalContactType.Email:
							Email = new PersonalContactDecor(element);
							break;

						case PersonalContactType.Mobile:
							Mobile = new PersonalContactDecor(element);
							break;
					}
				}
			}
			// A missing contact type gets an empty placeholder, so the later code can rely on
			// all three being non-null, even when Elements is null.
			if (HomePhone == null)
			{
				HomePhone = new PersonalContactDecor { ContactType = PersonalContactType.HomePhone };
			}
			if (Email == null)
			{
				Email = new PersonalContactDecor { ContactType = PersonalContactType.Email };
			}
			if (Mobile == null)
			{
				Mobile = new PersonalContactDecor { ContactType = PersonalContactType.Mobile };
			}

			// These subscriptions are attached to the decors that exist at this point; a decor
			// assigned later, such as the Mobile replaced after pincode approval, is not
			// subscribed here.
			HomePhone.PropertyChanged += OnContactPropertyChanged;
			Email.PropertyChanged += OnContactPropertyChanged;
			Mobile.PropertyChanged += OnContactPropertyChanged;

			DataLoaded();

			HideIndicator();
		}

		/// <summary>
		/// Reacts only to Value changes and recomputes IsDataModified across all three contacts, so
		/// reverting one field still leaves it true while another differs.
		/// </summary>
		private void OnContactPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Value")
			{
				IsDataModified = HomePhone.ValueHasChanged() || Mobile.ValueHasChanged() || Email.ValueHasChanged();
			}
		}

		/// <summary>
		/// Re-raises the computed properties whenever the view is activated again, for example on
		/// returning from the verification screen.
		/// </summary>
		public override void Activated()
		{
			base.Activated();

			RaisePropertyChanged(() => IsEditAllowed);
			UpdateEmailProperties();
			UpdateMobileProperties();
		}

		/// <summary>
		/// The pincode handler is attached first. When the settings flag marks a verification as in
		/// progress, the server decides: a finished verification allows editing, otherwise an alert
		/// is shown and editing is blocked. If the status check fails, the flag keeps its previous
		/// value, which is false on first load. base.ViewLoaded runs only after this check.
		/// </summary>
		public override async void ViewLoaded()
		{
			_pincodeFormViewModel.OnProceed += OnPincodeProceed;

			if (Settings.VerifiсationInProgress)
			{
				ShowIndicator();
				var serviceResponse = await ProfileContentProvider.GetVerificationProcessStatus(Settings.VerificationRequestId);

				if (CheckServiceResponse(serviceResponse, true))
				{
					if (serviceResponse.Data.VerificationIsOver)
					{
						_isEditAllowed = true;
					}
					else
					{
						_isEditAllowed = false;
						_userDialogService.Alert(StringResources.LevelUpComponent_VerificationInProgress);
					}
				}
			}
			else
			{
				_isEditAllowed = true;
			}

			base.ViewLoaded();

			RaisePropertyChanged(() => IsEditAllowed);
		}
	}
}
