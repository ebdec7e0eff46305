/*
 * Profile screen view model that loads a user's contacts, documents, vehicles, personal data and
 * addresses in parallel and exposes them as bindable properties and display strings.
 * LoadDataAction fetches everything through the profile content provider and applies each result
 * that came back without an error. It then wraps the personal data in a PersonalDataDecor that
 * carries the loaded documents. The collection setters raise change notifications for the display
 * properties computed from them, so bindings refresh when documents or personal data arrive.
 * Commands are created lazily and open the related edit, list or verification screens, and several
 * of them do nothing until personal data has loaded.
 */
namespace SolnoLor.Common.ViewModels.Profile
{
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Input;

	using SolnoLor.Entities.Base;
	using SolnoLor.Entities.Extensions;

	using MvvmCross.Core.ViewModels;
	using MvvmCross.Plugins.Messenger;

	using global::SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
	using global::SolnoLor.Common.Services;

	using SolnoLor.ContentProviders;
	using SolnoLor.Utilities.TargetPlatform;
	using SolnoLor.Entities.Profile;


	public class ProfileViewModel_Personal : ProfileViewModel
	{
		/// <summary>
		/// Each command field stays null until its property getter first runs; from then on the
		/// same instance is returned on every read.
		/// </summary>
		private MvxCommand<FirstVerificationScreen> _additionalPersonalDataCommand;
		private MvxCommand _openMailSettingsCommand;
		private MvxCommand _openInnFormCommand;
		private MvxCommand _editPersonalDataCommand;
		private MvxCommand _openContactsCommand;
		private MvxCommand _openCreditCardsCommand;
		private MvxCommand _openDoumentsCommand;
		private MvxCommand _openVehiclesCommand;
		private PersonalDataDecor _personalData;
		private string _vehiclesCount;

		private PersonalDataContactsResult _contactInfo;

		private Documents _documentsCollection;
		private Vehicles _vehiclesCollection;
		/// <summary>
		/// Held here so LoadDataAction can call the provider's profile fetch methods.
		/// </summary>
		protected readonly IProfileContentProvider _profileContentProvider;

		public ProfileViewModel_Personal(
			IProfileContentProvider profileContentProvider,
			ICommonObjectsService commonObjectsService,
			ITargetPlatform targetPlatform,
			IMvxMessenger messenger)
			: base(profileContentProvider, commonObjectsService, targetPlatform, messenger)
		{
			_profileContentProvider = profileContentProvider;
		}

		#region Commands

		public ICommand OpenMailSettingsCommand
		{
			get
			{
				_openMailSettingsCommand = _openMailSettingsCommand ?? new MvxCommand(DoOpenMailSettingsCommand);
				return _openMailSettingsCommand;
			}
		}

		public ICommand AdditionalPersonalDataCommand
		{
			get
			{
				// Typed command: the bound view supplies a FirstVerificationScreen, which picks
				// the verification screen to open.
				_additionalPersonalDataCommand = _additionalPersonalDataCommand ?? new MvxCommand<FirstVerificationScreen>(DoAdditionalPersonalDataCommand);
				return _additionalPersonalDataCommand;
			}
		}

		public ICommand OpenContactsCommand
		{
			get
			{
				_openContactsCommand = _openContactsCommand ?? new MvxCommand(DoOpenContactsCommand);
				return _openContactsCommand;
			}
		}

		public ICommand OpenCreditCardsCommand
		{
			get
			{
				_openCreditCardsCommand = _openCreditCardsCommand ?? new MvxCommand(DoOpenCreditCardsCommand);
				return _openCreditCardsCommand;
			}
		}

		public ICommand OpenVehiclesCommand
		{
			get
			{
				_openVehiclesCommand = _openVehiclesCommand ?? new MvxCommand(DoOpenVehiclesCommand);
				return _openVehiclesCommand;
			}
		}

		public ICommand OpenDoumentsCommand
		{
			get
			{
				_openDoumentsCommand = _openDoumentsCommand ?? new MvxCommand(DoOpenDoumentsCommand);
				return _openDoumentsCommand;
			}
		}

		public ICommand OpenInnFormCommand
		{
			get
			{
				_openInnFormCommand = _openInnFormCommand ?? new MvxCommand(DoOpenInnFormCommand);
				return _openInnFormCommand;
			}
		}

		public ICommand EditPersonalDataCommand
		{
			get
			{
				_editPersonalDataCommand = _editPersonalDataCommand ?? new MvxCommand(DoEditPersonalDataCommand);
				return _editPersonalDataCommand;
			}
		}

		#endregion

		#region Properties



		public override string ChangeUserButtonText
			=> StringResources.Profile_ChangeUser;

		/// <summary>
		/// ?? binds tighter than ?:, so a null _personalData yields false and the property returns
		/// string.Empty; a name for which HasValue is false also gives string.Empty.
		/// </summary>
		public override string FirstName
			=> _personalData?.FirstName.HasValue() ?? false ? _personalData.FirstName : string.Empty;

		public override string LastName
			=> _personalData?.LastName.HasValue() ?? false ? _personalData.LastName : string.Empty;

		public override string MiddleName
			=> _personalData?.MiddleName.HasValue() ?? false ? _personalData.MiddleName : string.Empty;

		public string VehiclesCount
		{
			get { return _vehiclesCount; }
			set
			{
				_vehiclesCount = value;
				RaisePropertyChanged(() => VehiclesCount);
			}
		}

		public PersonalDataContactsResult ContactInfo
		{
			get
			{
				return _contactInfo;
			}
			set
			{
				_contactInfo = value;
				RaisePropertyChanged(() => ContactInfo);
			}
		}

		public Documents DocumentsCollection
		{
			get
			{
				return _documentsCollection;
			}
			// The dependent display properties are re-notified so bindings re-read them after the
			// collection is replaced.
			set
			{
				_documentsCollection = value;
				RaisePropertyChanged(() => DocumentsCollection);
				RaisePropertyChanged(() => Snils);
				RaisePropertyChanged(() => PrivateDataInn);
				RaisePropertyChanged(() => Passport);
				RaisePropertyChanged(() => DrivingLicenseNumber);
				RaisePropertyChanged(() => DriverLicence);
			}
		}

		/// <summary>
		/// Returns the first document whose Type is DocumentType.WarrantId, or null when the
		/// collection, its Elements or a match is missing; the Any check only short-circuits the
		/// empty case, which FirstOrDefault would also turn into null.
		/// </summary>
		public Document DriverLicence
			=> DocumentsCollection?.Elements != null && DocumentsCollection.Elements.Any() ? DocumentsCollection.Elements.FirstOrDefault(x => x.Type == DocumentType.WarrantId) : null;

		public Vehicles VehiclesCollection
		{
			get
			{
				return _vehiclesCollection;
			}
			set
			{
				_vehiclesCollection = value;
				RaisePropertyChanged(() => VehiclesCollection);
			}
		}
		/// <summary>
		/// Falls back to the NotFilled_Single resource both when personal data has not loaded and
		/// when the value fails HasValue.
		/// </summary>
		public string Snils => PersonalData == null
									? StringResources.NotFilled_Single
									: (PersonalData.Snils.HasValue() ? PersonalData.Snils : StringResources.NotFilled_Single);

		public string PrivateDataInn =>
									PersonalData == null
									? StringResources.NotFilled_Single
									: (PersonalData.Inn.HasValue() ? PersonalData.Inn : StringResources.NotFilled_Single);

		/// <summary>
		/// With an issue date the text is series and number, then the Given_m resource and the date
		/// as dd.MM.yyyy; without a date only series and number are joined by a space.
		/// </summary>
		public string Passport => PersonalData != null && PersonalData.Passport != null
									? PersonalData.Passport.IssueDate.HasValue ? string.Format("{0} {1}, {2} {3}", PersonalData.Passport.Series, PersonalData.Passport.Number, StringResources.Given_m, PersonalData.Passport.IssueDate.Value.ToString("dd.MM.yyyy")) : string.Format("{0} {1}", PersonalData.Passport.Series, PersonalData.Passport.Number)
									: StringResources.NotFilled_Single;

		/// <summary>
		/// Needs both PersonalData and a WarrantId document; it is formatted like Passport but uses
		/// the Given_n resource and falls back to NotFilled rather than NotFilled_Single.
		/// </summary>
		public string DrivingLicenseNumber => PersonalData != null && DriverLicence != null
									? DriverLicence.IssueDate.HasValue ? string.Format("{0} {1}, {2} {3:dd.MM.yyyy}", DriverLicence.Series, DriverLicence.Number, StringResources.Given_n, DriverLicence.IssueDate.Value) : string.Format("{0} {1}", DriverLicence.Series, DriverLicence.Number)
									: StringResources.NotFilled;

		public PersonalDataDecor PersonalData
		{
			get { return _personalData; }
			// Raises every property computed from the decor, including the inherited name
			// properties, so the view refreshes all personal fields at once.
			set
			{
				_personalData = value;
				RaisePropertyChanged(() => PersonalData);
				RaisePropertyChanged(() => FirstName);
				RaisePropertyChanged(() => LastName);
				RaisePropertyChanged(() => MiddleName);
				RaisePropertyChanged(() => FullName);
				RaisePropertyChanged(() => FirstAndMiddleName);
				RaisePropertyChanged(() => Snils);
				RaisePropertyChanged(() => PrivateDataInn);
				RaisePropertyChanged(() => Passport);
				RaisePropertyChanged(() => DrivingLicenseNumber);
			}
		}

		#endregion

		#region LoadData

		/// <summary>
		/// All five requests start before any is awaited, so they run concurrently; Task.WhenAll
		/// throws if any request faults, before any property is assigned.
		/// </summary>
		protected override async Task LoadDataAction()
		{
			var contactsTask = _profileContentProvider.GetContactsData(_userOid);
			var documentsTask = _profileContentProvider.GetDocuments(_userOid);
			var vehiclesTask = _profileContentProvider.GetVehicles(_userOid);
			var persDataTask = _profileContentProvider.GetPersonalData(_userOid);
			var addressesTask = _profileContentProvider.GetAddresses(_userOid);
			await Task.WhenAll(contactsTask, documentsTask, vehiclesTask, persDataTask, addressesTask);
			// These awaits only unwrap results of tasks that have already completed.
			var contactsResult = await contactsTask;
			var documentsResult = await documentsTask;
			var vehiclesResult = await vehiclesTask;
			var persDataResult = await persDataTask;
			var addressResult = await addressesTask;
			// All results go to the base check together with the message; each is still applied
			// below only when its own HasError is false, so one failed request does not block the
			// others.
			CheckManyServiceResponse(false, null, null, "Профиль временно не доступен", contactsResult, documentsResult, vehiclesResult, persDataResult, addressResult);


			if (!contactsResult.HasError)
				ContactInfo = contactsResult.Data;

			if (!documentsResult.HasError)
				DocumentsCollection = documentsResult.Data;

			if (!vehiclesResult.HasError)
				VehiclesCollection = vehiclesResult.Data;

			// Documents are assigned before this block so the decor can receive them; if the
			// documents request failed, DocumentsCollection keeps any value from an earlier load,
			// and that value is attached instead.
			if (!persDataResult.HasError)
			{
				var result = new PersonalDataDecor(persDataResult.Data);
				if (DocumentsCollection != null)
					result.Documents = DocumentsCollection;
				// Assigned last so the setter's notifications see the decor with documents already
				// attached.
				PersonalData = result;
			}
		}

		#endregion

		#region MvxAction

		private void DoOpenInnFormCommand()
			=> ShowViewModel<InnEditViewModel>();

		private void DoEditPersonalDataCommand()
			=> ShowViewModel<PersonalDataViewModel>();

		/// <summary>
		/// PersonalData.Trusted is needed, so nothing opens until personal data has loaded
		/// successfully.
		/// </summary>
		private void DoOpenContactsCommand()
		{
			if (PersonalData != null)
				ShowViewModel<ContactsViewModel>(new { trusted = PersonalData.Trusted });
		}

		private void DoOpenCreditCardsCommand()
			=> ShowViewModel<CreditCardsViewModel>();

		/// <summary>
		/// Like the contacts command, this does nothing until personal data has loaded, because the
		/// trusted flag comes from it.
		/// </summary>
		private void DoOpenVehiclesCommand()
		{
			if (PersonalData != null)
				ShowViewModel<VehiclesViewModel>(new { trusted = PersonalData.Trusted });
		}

		private void DoOpenDoumentsCommand()
		{
			if (PersonalData != null)
				ShowViewModel<DocumentsViewModel>(new { trusted = PersonalData.Trusted });
		}

		private void DoOpenMailSettingsCommand()
		{
			if (PersonalData != null)
				ShowViewModel<Geps.MailSettingsViewModel>(new { trusted = PersonalData.Trusted });
		}

		private void DoAdditionalPersonalDataCommand(FirstVerificationScreen screen)
		{
			// A verification in progress takes precedence over the requested screen and opens the
			// auto-verification screen instead.
			if (Helpers.Settings.VerifiсationInProgress)
			{
				ShowViewModel<Verification.AutoVerificationViewModel>();
				return;
			}

			// A screen value outside the three handled cases opens nothing.
			switch (screen)
			{
				case FirstVerificationScreen.Passport:
					ShowViewModel<Verification.VerificationPassportViewModel>();
					break;
				case FirstVerificationScreen.Snils:
					ShowViewModel<Verification.VerificationSnilsViewModel>();
					break;
				case FirstVerificationScreen.PersonalData:
					ShowViewModel<Verification.VerificationPersonalDataViewModel>();
					break;
			}
		}
		#endregion
	}
}
