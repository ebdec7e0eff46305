/*
 * View model for the identity-document step of profile verification, where the user picks a
 * Russian passport, an MVL document or a foreign citizen's passport and fills it in. When the view
 * loads, it fetches the user's documents and picks which document to edit. It then subscribes to
 * that document's changes and builds the reference book of document types, whose selected key
 * drives every type flag, the description text and the proceed logic. Edits update IsDataChanged
 * and CanProceed. Proceeding validates the data, stores PersonalData in
 * Settings.TempVerificationPersonalData and branches on StepNumber. The type flags read
 * IdDocumentReferenceBook.SelectedItem, which MultipartDataLoadOnViewLoaded assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using Acr.UserDialogs;
using System.Threading.Tasks;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Common.ViewModels.Verification
{
	public class VerificationPassportViewModel : VerificationPersonalDataViewModel
	{
		/// <summary>
		/// Закрытое свойство типа ICommand, привязаннное к локальной действию в коде, делегирующее вызов команды ChooseDocumentTypeCommand
		/// </summary>
		private MvxCommand _chooseDocumentType;

		/// <summary>
		/// Закрытое свойство типа ICommand, привязаннное к локальной действию в коде, делегирующее вызов команды GoToPortalCommand
		/// </summary>
		private MvxCommand _goToPortal;

		public VerificationPassportViewModel (IProfileContentProvider profileContentProvider)
			: base (profileContentProvider)
		{
		}

		/// <summary>
		/// Receives the navigation parameter telling whether the screen was opened from the profile
		/// screen.
		/// </summary>
		public void Init(bool isProfileViewModel = false)
		{
			TransitionFromTheProfileScreen = isProfileViewModel;
		}

		/// <summary>
		/// Признак редактирования паспорта РФ
		/// </summary>
		public bool IsEditDocument =>
			IdDocumentReferenceBook.SelectedItem.Key == DocumentType.Passport.ToString ();

		/// <summary>
		/// Признак редактирования нового типа МВЛ
		/// </summary>
		public bool IsForeignPassport =>
			IdDocumentReferenceBook.SelectedItem.Key == DocumentType.MVL.ToString ();

		/// <summary>
		/// Признак редактирования паспорта РФ
		/// </summary>
		public bool IsRussianDocument => 
			IdDocumentReferenceBook.SelectedItem.Key == DocumentType.Passport.ToString ();

		/// <summary>
		/// Признак редактирования паспорта иностранного гражданина
		/// </summary>
		public bool IsForeignDocument =>
			IdDocumentReferenceBook.SelectedItem.Key == DocumentType.ForeignCitizenPassport.ToString ();

		/// <summary>
		/// Первоисточник визуализации настроек полей ввода документа МВЛ и загранпаспорта
		/// </summary>
		public bool FieldsVisibility { get; set; }

		/// <summary>
		/// All five fields must be filled, and at least one of the three flags must be set. For
		/// example, a fully filled, unchanged document on a profile that is neither
		/// confirmed-without-passport nor in progress gives false.
		/// </summary>
		public override bool CanProceed =>
			IdentityDocument.NumberSeries.HasValue() &&
			IdentityDocument.IssueDate.HasValue &&
			IdentityDocument.IssuedBy.HasValue() &&
			IdentityDocument.IssueId.HasValue()  &&
			PersonalData.BirthPlace.HasValue() &&
			(IsDataModified || IsDataChanged || IsConfirmedNoPassport);

		/// <summary>
		/// Признак что однозначно подтвержден отсутствие паспорт и профиль подтвержден
		/// или профиль находится на проверке
		/// </summary>
		public bool IsConfirmedNoPassport => 
			PersonalData.Passport == null && PersonalData.IsConfirmedProfile || 
			PersonalData.IsInProgressProfile;

		/// <summary>
		/// Only the Russian passport is edited in place; DoProceedCommand sends the other types to
		/// the portal.
		/// </summary>
		public bool ProceedVisible => IsEditAllowed && IsEditDocument;

		public string DescriptionText
		{
			get
			{			
				// For MVL the text depends on FieldsVisibility: choosing MVL in the action sheet
				// sets it false and gives the multipass description, while Activated sets it back
				// to true and gives InfoLabelForeign.
				if (IdDocumentReferenceBook.SelectedItem.Key == DocumentType.MVL.ToString ())
				{
					if (FieldsVisibility)
						return StringResources.InfoLabelForeign;
					else
						return StringResources.DocumentType_MultiPassDescription;
				}
				if (IdDocumentReferenceBook.SelectedItem.Key == DocumentType.ForeignCitizenPassport.ToString ())
					return StringResources.DocumentType_ForeignCitizenPassportDescription;

				// The Russian passport has no description.
				return string.Empty;
			}
		}

		public override string PageTitle => StringResources.AdditionalDataStringDoc;

		/// <summary>
		///  Свойство представляющее текст кнопки заполнения типа документа в ActionSheet
		/// </summary>
		public string DocumentTypeString => IdDocumentReferenceBook.SelectedItem.Value;

		/// <summary>
		/// With no PersonalData the label falls back to Continue.
		/// </summary>
		public string GoToPortalText => (PersonalData?.IsConfirmedProfile ?? false) ? StringResources.Edit : StringResources.Continue;

		/// <summary>
		/// Keys are the enum names, matching the keys passed to SetSelectedItemByKey and compared
		/// by the type flags.
		/// </summary>
		private Dictionary<string,string> SetupDictDocuments ()
		{
			return new Dictionary<string, string>
			{
				{ DocumentType.Passport.ToString(), StringResources.DocumentType_PassportRF },
				{ DocumentType.MVL.ToString(), StringResources.Profile_MultiPass },
				{ DocumentType.ForeignCitizenPassport.ToString(), StringResources.DocumentType_ForeignCitizenPassport }
			};
		}

		public override void Activated ()
		{
			// FieldsVisibility is reset to true on every activation, and all properties are then
			// raised so the view rereads it.
			base.Activated ();			
			FieldsVisibility = true;
			UpdateProperties ();
		}

		/// <summary>
		/// Only a change of the reference book's SelectedItem matters; any other property name is
		/// ignored.
		/// </summary>
		private void UpdateEditDoc (object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
			case "SelectedItem":
				UpdateProperties ();
				DataLoaded ();
				break;
			}
		}

		/// <summary>
		/// Compares the edited document with the unedited snapshot in TempPersData; a lite profile
		/// always counts as changed, so CanProceed can only fail on empty fields.
		/// </summary>
		private void CheckPassportChanges (object sender, PropertyChangedEventArgs e)
		{
			if (IdentityDocument != null && TempPersData.Passport != null)
				IsDataChanged = !IdentityDocument.CompareByTrackChangesAttribute (TempPersData.Passport);

			if (PersonalData.IsLiteProfile)
				IsDataChanged = true;

			RaisePropertyChanged (() => IsEditDocument);
			RaisePropertyChanged (() => CanProceed);
		}

		/// <summary>
		/// The form is invalid if Validate fails, the document is missing or it lacks data to
		/// proceed; the error message is shown only when requested.
		/// </summary>
		protected override bool ValidateInternal(bool showMessageOnError)
		{
			var invalidFields =
				!Validate(IdentityDocument, showMessageOnError) ||
                IdentityDocument == null ||
                !IdentityDocument.HasDataToProceed;
				

			if (invalidFields && showMessageOnError)
				OnError ("Все поля на форме должны быть заполнены");

			return !invalidFields;
		}

		/// <summary>
		/// The base load runs first, and PersonalData is checked only after it.
		/// </summary>
		protected override async Task MultipartDataLoadOnViewLoaded ()
		{
			await base.MultipartDataLoadOnViewLoaded ();

			if (PersonalData != null)
			{
				var documents = await ProfileContentProvider.GetDocuments (UserOid);

				if (CheckServiceResponse (documents))
				{
					// Two separate deep copies keep PersonalData and TempPersData from sharing
					// document instances, so TempPersData stays the unedited baseline for
					// CheckPassportChanges and DoCloseVerificationCommand.
					PersonalData.Documents = SerializeHelper.DeepCopy (documents.Data);
					TempPersData.Documents = SerializeHelper.DeepCopy (PersonalData.Documents);

					// если документ подтвержден - подставляем его в поле ввода
					if ((PersonalData.IsConfirmedProfile || PersonalData.IsStandardProfile) && PersonalData.Passport != null)
					{
						IdentityDocument = PersonalData.Passport;
					}
					// если паспорт уже вводился
					else if (Settings.TempVerificationPersonalData?.Passport != null)
					{
						IdentityDocument = new DocumentDecor (Settings.TempVerificationPersonalData.Entity.Passport);
					}
					else
					{
						IdentityDocument = new DocumentDecor ();
					}
				}
				RaisePropertyChanged (() => CanProceed);
			}

			// The handler is attached after the document is chosen, so it follows the instance
			// that the view edits.
			IdentityDocument.PropertyChanged += CheckPassportChanges;
			// The reference book is rebuilt on every load, and its handler is attached before the
			// selection below, so that selection change can reach UpdateEditDoc.
			IdDocumentReferenceBook = new ReferenceBook (ReferenceBookType.IdDocument, SetupDictDocuments ());
			IdDocumentReferenceBook.PropertyChanged += UpdateEditDoc;

			// установка поискового выпадающего списка на нужный документ
			switch (PersonalData?.Passport?.Type)
			{
			case DocumentType.Passport:
				{
					IdDocumentReferenceBook.SetSelectedItemByKey (DocumentType.Passport.ToString ());
					break;
				}
			case DocumentType.ForeignCitizenPassport:
				{
					IdDocumentReferenceBook.SetSelectedItemByKey (DocumentType.ForeignCitizenPassport.ToString ());
					break;
				}
			case DocumentType.MVL:
				{
					IdDocumentReferenceBook.SetSelectedItemByKey (DocumentType.MVL.ToString ());
					break;
				}
			default:
				{
					IdDocumentReferenceBook.SetSelectedItemByKey (DocumentType.Passport.ToString ());
					break;
				}
			}
		}

		/// <summary>
		/// Переход на следующий экран
		/// </summary>
		protected override async Task NavigateToNextStep ()
		{
			// After validation, PersonalData is written to Settings so that a later load takes the
			// temporary-data branch and restores the entered passport.
			if (Validate (IdentityDocument) && ValidateInternal(true) && !IsBusy)
			{
				if (PersonalData != null)
				{
					PreSavePassport ();
					Settings.TempVerificationPersonalData = PersonalData;
				}

				switch (StepNumber)
				{
				// On step 1, a confirmed or standard profile is verified at once and any other
				// profile goes to the SNILS screen; if editing is not allowed, the data is only
				// reloaded.
				case 1:
					if (IsEditAllowed)
					{
						if (PersonalData.IsConfirmedProfile ||
							PersonalData.IsStandardProfile)
							await DoVerification ();
						else
							ShowViewModel<VerificationSnilsViewModel> (
								new { stepNumber = StepNumber, isAfterRegistration = IsAfterRegistration, personalDataFilled = PersonalDataFilled, errorMessage = ErrorMessage });
					}
					else
						DataLoaded ();
					break;
					
				// On step 2, unfilled personal data sends the user back to the personal data
				// screen instead.
				case 2:
					if (PersonalDataFilled)
					{
						if (PersonalData.IsConfirmedProfile ||
							PersonalData.IsStandardProfile)
							await DoVerification ();
						else
							ShowViewModel<VerificationSnilsViewModel> (
								new { stepNumber = StepNumber, isAfterRegistration = IsAfterRegistration, personalDataFilled = PersonalDataFilled, errorMessage = ErrorMessage });
					}
					else
						ShowViewModel<VerificationPersonalDataViewModel> (
								new { stepNumber = StepNumber, isAfterRegistration = IsAfterRegistration, personalDataFilled = PersonalDataFilled, errorMessage = ErrorMessage });
					break;

				// Step 3 always verifies, and any other step does nothing.
				case 3:
					await DoVerification ();
					break;

				default:
					break;
				}
			}
		}

		public override void UpdateProperties ()
		{
			base.UpdateProperties ();
			// Raising all properties refreshes the computed flags and texts that depend on the
			// selected type.
			RaiseAllPropertiesChanged ();
		}

		private async Task DoVerification ()
		{
			// Builds the request with PrepareRequest and passes it to Verification.
			var req = PrepareRequest ();
			await Verification (req);
		}

		/// <summary>
		/// Each command is created on first access and reused afterwards.
		/// </summary>
		public ICommand ChooseDocumentTypeCommand => _chooseDocumentType ?? (_chooseDocumentType = new MvxCommand (DoChooseDocumentType));

		public ICommand GoToPortalCommand => _goToPortal ?? (_goToPortal = new MvxCommand (DoGoToPortalCommand));

		public Documents DocumentsCollection { get; private set; }

		private void DoGoToPortalCommand()
		{			
			// The portal edit link is built from the base URL, and Settings.GetAuthStringParams is
			// applied to it before it is opened in the external browser.
			var link = $"{RequestUrls.BaseValnozo}profile/user/personal/edit";

			var browserTask = Mvx.Resolve<IMvxWebBrowserTask>();

			browserTask.ShowWebPage (Settings.GetAuthStringParams(link));
		}

		private void DoChooseDocumentType()
		{
			if (!IsEditAllowed)
				return;

			var dialog = Mvx.Resolve<IUserDialogs>();

			// Each option selects its type, sets FieldsVisibility to true only for the Russian
			// passport, and refreshes all properties.
			dialog.ActionSheet(new ActionSheetConfig()
				{
					Title = StringResources.DocumentType,
					Options = new []
					{
						new ActionSheetOption(
							StringResources.DocumentType_PassportRF,
							() =>
							{
								IdDocumentReferenceBook.SetSelectedItemByKey (DocumentType.Passport.ToString ());
								FieldsVisibility = true;
								UpdateProperties ();
							}),
						new ActionSheetOption(
							StringResources.Profile_MultiPass,
							() =>
							{
								IdDocumentReferenceBook.SetSelectedItemByKey (DocumentType.MVL.ToString ());
								FieldsVisibility = false;
								UpdateProperties ();
							}),
						new ActionSheetOption(
							StringResources.DocumentType_ForeignCitizenPassport,
							() =>
							{
								IdDocumentReferenceBook.SetSelectedItemByKey (DocumentType.ForeignCitizenPassport.ToString ());
								FieldsVisibility = false;
								UpdateProperties ();
							})
					}
				});
		}
		/// <summary>
		/// Нажатие на кнопку "Продолжить"
		/// </summary>
		public override void DoProceedCommand ()
		{
			// The Russian passport follows the base proceed flow; the other types open the portal.
			if (IsEditDocument)
				base.DoProceedCommand ();
			else
				DoGoToPortalCommand ();
		}

		public override void DoCloseVerificationCommand ()
		{
			// For a lite profile on step 1 with no document, DoClose gets false. If a document
			// exists, DoClose gets true when any field is filled or the birth place differs from
			// the snapshot. Any other step passes true.
			if (PersonalData?.IsLiteProfile ?? false)
			{
				// сценарий 07 для литного профиля (открываем из профиля)
				if (StepNumber == 1)
				{
					if (IdentityDocument == null)
					{
						DoClose (false);
						return;
					}

					// любые данные в ПД или статус "в процессе" у личности говорят о том что личность либо меняет либо вводит паспорт
					var isModified = 
						IdentityDocument.NumberSeries.HasValue() ||
						IdentityDocument.IssueDate.HasValue ||
						IdentityDocument.IssuedBy.HasValue() ||
						IdentityDocument.IssueId.HasValue() ||
						!PersonalData.BirthPlace.CompareIgnoreCaseAndTrim(TempPersData?.BirthPlace);

					DoClose (isModified);
				}
				else
					DoClose(true);

				return;
			}

			// сценарий 06/16 для стандартного в процессе (открываем из профиля)
			if (TempPersData?.Passport != null)
			{
				// With a snapshot passport, the flag is true when the document or the birth place
				// differs from the snapshot.
				DoClose (!IdentityDocument.CompareByTrackChangesAttribute (TempPersData.Passport) || !PersonalData.BirthPlace.CompareIgnoreCaseAndTrim (TempPersData.BirthPlace));
				return;
			}

			// сценарий 06/16 для муравья в процессе (открываем из профиля)
			DoClose (StepNumber != 0 && IsRussianСitizenship);
		}

		/// <summary>
		/// PreSavePassport runs before the base deactivation.
		/// </summary>
		public override void Deactivated ()
		{
			PreSavePassport ();
			base.Deactivated ();
		}
	}
}
