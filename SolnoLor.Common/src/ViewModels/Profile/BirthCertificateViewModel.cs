/*
 * Edits a user's birth certificate by loading the documents list from the cache or the service and
 * keeping the first birth-certificate element as the initial entry. That entry is deep-copied into
 * a working document, which the decor for the chosen certificate type wraps. A second decor, built
 * over the untouched entry, serves as the baseline that CanSubmit compares against. Changing
 * CertificateType rebuilds the tracked field list and the active decor, then raises notifications.
 * Save and delete go through the content provider; afterwards the parent ETag and the shared
 * documents object are refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Profile
{
	public class BirthCertificateViewModel : BaseProfileDataViewModel, IDocumentViewModel
	{
		public override string PageTitle => StringResources.Profile_BirthCertificate;

		public DocumentType DocumentType => DocumentType.BirthCertificate;

		private readonly IProfileContentProvider _profileContentProvider;
		private readonly IUserDialogs _userDialogService;
		private readonly ICommonObjectsService _commonObjectsService;

		public BirthCertificateViewModel(IUserDialogs userDialogService,
			IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService)
			: base(profileContentProvider, commonObjectsService)
		{
			_profileContentProvider = profileContentProvider;
			_commonObjectsService = commonObjectsService;
			_userDialogService = userDialogService;
		}

		/// <summary>
		/// Document types that count as a birth certificate; ViewLoaded keeps the first element
		/// whose type is in this list.
		/// </summary>
		private readonly DocumentType[] _docTypes = new[]
		{
			DocumentType.BirthCertificate,
			DocumentType.SovietBirthCertificate
		};

		private BirthCertificateType _certificateType;
		public BirthCertificateType CertificateType
		{
			get
			{
				return _certificateType;
			}
			set
			{
				_certificateType = value;

				// The field list is rebuilt before the decor so that any change raised by
				// SpecifyFields is filtered against the new type's fields; on the very first call
				// _fields is still null. The setter has no equality check, so assigning the same
				// value still rebuilds the decor.
				ResetDecorFields();
				SetupAllDecors();

				RaisePropertyChanged(() => CanDelete);
				RaisePropertyChanged(() => CanSubmit);
				RaisePropertyChanged(() => CertificateType);
				RaisePropertyChanged(() => CurrentCertificate);
			}
		}

		/// <summary>
		/// Only the decor for the current type is rebuilt by SetupAllDecors, so the other two
		/// properties may be null or hold a decor from an earlier selection. Unknown values fall
		/// back to the Russian decor.
		/// </summary>
		public BaseBirthCertificateDecor CurrentCertificate
		{
			get
			{
				switch (CertificateType)
				{
					case BirthCertificateType.Russia: return BirthCertificate;
					case BirthCertificateType.USSR: return BirthCertificateUSSR;
					case BirthCertificateType.Other: return BirthCertificateOther;
					default: return BirthCertificate;
				}
			}
		}

		private BirthCertificateDecor _birthCertificate;
		public BirthCertificateDecor BirthCertificate
		{
			get
			{
				return _birthCertificate;
			}
			set
			{
				// Detaching the old decor stops it from re-evaluating CanSubmit; the new value
				// must not be null, because it is used right away. The USSR and Other setters
				// follow the same pattern.
				if (_birthCertificate != null)
				{
					_birthCertificate.PropertyChanged -= BirthCertificate_PropertyChanged;
				}

				_birthCertificate = value;
				RaisePropertyChanged(() => BirthCertificate);
				_birthCertificate.RaiseAllPropertiesChanged();
				_birthCertificate.ChangeTypeCommand = ChangeTypeCommand;
				_birthCertificate.PropertyChanged += BirthCertificate_PropertyChanged;
			}
		}

		private BirthCertificateDecorUSSR _birthCertificateUSSR;
		public BirthCertificateDecorUSSR BirthCertificateUSSR
		{
			get
			{
				return _birthCertificateUSSR;
			}
			set
			{
				if (_birthCertificateUSSR != null)
				{
					_birthCertificateUSSR.PropertyChanged -= BirthCertificate_PropertyChanged;
				}

				_birthCertificateUSSR = value;
				RaisePropertyChanged(() => BirthCertificateUSSR);
				_birthCertificateUSSR.RaiseAllPropertiesChanged();
				_birthCertificateUSSR.ChangeTypeCommand = ChangeTypeCommand;
				_birthCertificateUSSR.PropertyChanged += BirthCertificate_PropertyChanged;
			}
		}

		private BirthCertificateDecorOther _birthCertificateOther;
		public BirthCertificateDecorOther BirthCertificateOther
		{
			get
			{
				return _birthCertificateOther;
			}
			set
			{
				if (_birthCertificateOther != null)
				{
					_birthCertificateOther.PropertyChanged -= BirthCertificate_PropertyChanged;
				}

				_birthCertificateOther = value;
				RaisePropertyChanged(() => BirthCertificateOther);
				_birthCertificateOther.RaiseAllPropertiesChanged();
				_birthCertificateOther.ChangeTypeCommand = ChangeTypeCommand;
				_birthCertificateOther.PropertyChanged += BirthCertificate_PropertyChanged;
			}
		}

		/// <summary>
		/// A type that differs from the loaded one is enough to allow submitting: for example,
		/// loaded Russia and picked USSR gives true without any field edits. Otherwise the result
		/// is true only when tracked fields differ from _compare; a null current decor yields
		/// false.
		/// </summary>
		public bool CanSubmit
		{
			get
			{
				if (_initialEntry.CertType != CertificateType)
				{
					return true;
				}

				return CurrentCertificate?.CompareByTrackChangesAttribute(_compare) == false;
			}
		}

		/// <summary>
		/// Depends on what was loaded or last saved, not on the current edits.
		/// </summary>
		public bool CanDelete => !_initialEntry.IsEmpty;

		public Dictionary<int, string> IssueCountries { get; }

		MvxCommand _deleteDocumentCommand;
		public ICommand DeleteDocumentCommand => _deleteDocumentCommand ?? (_deleteDocumentCommand = new MvxCommand(DoDeleteDocumentCommand));

		MvxCommand _submitCommand;
		public ICommand SubmitCommand => _submitCommand ?? (_submitCommand = new MvxCommand(DoSaveCommand));

		MvxCommand _cancelCommand;
		public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxCommand(DoCancelCommand));

		MvxCommand _changeTypeCommand;
		public MvxCommand ChangeTypeCommand => _changeTypeCommand ?? (_changeTypeCommand = new MvxCommand(DoChangeTypeCommand));

		public string SelectedCountryName => SelectedCountry.Value;

		/// <summary>
		/// Countries are picked by position: entries 0, 1 and 2 stand for Russia, USSR and Other.
		/// The setter casts the key straight to BirthCertificateType, so keys must match the enum
		/// values.
		/// </summary>
		public KeyValuePair<int, string> SelectedCountry
		{
			get
			{
				switch(CertificateType)
				{
					case BirthCertificateType.Russia: return IssueCountries.ElementAt(0);
					case BirthCertificateType.USSR: return IssueCountries.ElementAt(1);
					case BirthCertificateType.Other: return IssueCountries.ElementAt(2);
					default: return IssueCountries.ElementAt(0);
				}
			}
			set
			{
				CertificateType = (BirthCertificateType)value.Key;
				RaisePropertyChanged(() => SelectedCountry);
				RaisePropertyChanged(() => SelectedCountryName);
			}
		}

		/// <summary>
		/// ViewLoaded is passed to CheckServiceResponse as the retry action. When no birth
		/// certificate exists, a new document of type SovietBirthCertificate is created, with its
		/// issue date prefilled from the cached birth date when personal data is cached. Any
		/// exception is traced and the view closes.
		/// </summary>
		public override async void ViewLoaded()
		{
			try
			{
				Documents documents;

				if (!TryGetFromCache(out documents))
				{
					ShowIndicator();
					var resp = await ProfileContentProvider.GetDocuments(UserOid);
					HideIndicator();

					if (CheckServiceResponse(resp, ViewLoaded, CommonStrings.ServiceNotAvailable_BirthCertificateEdit))
						documents = resp.Data;
				}

				if(documents != null)
				{
					_parerntEtag = documents.ETag;
					_initialEntry.BirthCert = documents.Elements?.Find(doc => _docTypes.Contains(doc.Type));
				}

				if (_initialEntry.IsEmpty)
				{
					_initialEntry.BirthCert = new Document { Type = DocumentType.SovietBirthCertificate };

					PersonalData personalData;
					if (TryGetFromCache(out personalData))
					{
						_initialEntry.BirthCert.IssueDate = personalData.BirthDate;
					}
				}

				SetupInitialEntry();
				DataLoaded();

				ReportOpenFormEvent(PageTitle);
			}
			catch (Exception ex)
			{
				MvvmCross.Platform.Platform.MvxTrace.Error(ex.Message);
				Close(this);
			}
		}

		/// <summary>
		/// Detaches only the decor that is current at unload time.
		/// </summary>
		public override void ViewUnloaded()
		{
			if (CurrentCertificate != null)
			CurrentCertificate.PropertyChanged -= BirthCertificate_PropertyChanged;
		}

		/// <summary>
		/// Works on the Russian decor whatever the selected type is.
		/// </summary>
		public void UpdateSeriesLatinWithConvert()
		{
			BirthCertificate.SeriesLatin = RomeNumberConverter.ReplaceCyrillicSymbols(BirthCertificate.SeriesLatin);
		}

		/// <summary>
		/// ActNumberIssueDate is set to now only while PrepareSave and Validate run. It is cleared
		/// before the request, so that value is not sent. If validation fails, no request is made.
		/// </summary>
		protected override async void DoSaveCommand()
		{
			var certificate = CurrentCertificate;

			if (certificate != null && CheckHostReachability(DoSaveCommand))
			{
				certificate.Entity.ActNumberIssueDate = DateTime.Now;
				certificate.PrepareSave();

				if (Validate(certificate))
				{
					certificate.Entity.ActNumberIssueDate = null;
					ShowIndicator(StringResources.SavingData);
					var resp = await _profileContentProvider.CreateOrUpdateDocument(certificate.Entity, UserOid, _parerntEtag);

					// On success, the returned document becomes the new initial entry and baseline
					// before the view closes. The indicator is hidden whether or not the response
					// passed the check.
					if (CheckServiceResponse(resp, DoSaveCommand, CommonStrings.ServiceNotAvailable_BirthCertificateEdit))
					{
						_initialEntry.BirthCert = resp.Data;
						SetupInitialEntry();

						await RefreshParentEtag();

						RaisePropertyChanged(() => CanSubmit);
						RaisePropertyChanged(() => CanDelete);
						ReportSaveFormEvent(PageTitle);
						Close(this);
					}

					HideIndicator();
				}
			}
		}

		/// <summary>
		/// Deletion is offered only for a decor that has an Id. The ETag is refreshed after the
		/// response whatever its outcome. Data is cleared and the view closed only when the
		/// response check passes.
		/// </summary>
		private void DoDeleteDocumentCommand()
		{
			var bc = CurrentCertificate;
			if (bc?.Id != null)
			{
				_userDialogService.Confirm(new ConfirmConfig
				{
					Message = StringResources.Documents_ConfirmDeleteBirthCertificate,
					OkText = StringResources.Delete,
					CancelText = StringResources.Cancel,
					OnAction = async (okPressed) =>
					{
						if (okPressed)
						{
							ShowIndicator();

							var response = await _profileContentProvider.DeleteDocument(bc.Entity, UserOid);

							HideIndicator();
							await RefreshParentEtag();

							if (CheckServiceResponse(response, DoDeleteDocumentCommand, CommonStrings.ServiceNotAvailable_BirthCertificateEdit))
							{
								bc.ClearData();
								RaisePropertyChanged(() => CanDelete);
								ReportDeleteFormEvent(PageTitle);
								Close(this);
							}

						}
					}
				});
			}
		}

		/// <summary>
		/// Discards edits by rebuilding the working copy, the baseline and the type from the
		/// initial entry.
		/// </summary>
		private void DoCancelCommand()
		{
			SetupInitialEntry();
		}

		/// <summary>
		/// Only changes to fields tracked for the current type re-evaluate CanSubmit.
		/// </summary>
		private void BirthCertificate_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_fields.Contains(e.PropertyName))
				RaisePropertyChanged(() => CanSubmit);
		}

		/// <summary>
		/// The type picker opens only when the current certificate is not Trusted. Each option
		/// assigns CertificateType, which rebuilds the decor; Cancel does nothing.
		/// </summary>
		private void DoChangeTypeCommand()
		{
			if (!CurrentCertificate.Trusted)
			{
				Mvx.Resolve<IUserDialogs>().ActionSheet(new CustomPlugins.ActionSheetConfigExtended
				{
					SelectedText = CertificateType.ToString(),
					UseDefaultSheet = true,
					UseBottomSheet = true,
					Options = new List<ActionSheetOption>
					{
						new ActionSheetOption(StringResources.Russia, () =>
						{
							CertificateType = BirthCertificateType.Russia;
						}),

						new ActionSheetOption(StringResources.USSR, () =>
						{
							CertificateType = BirthCertificateType.USSR;
						}),

						new ActionSheetOption(StringResources.AnotherCountry, () =>
						{
							CertificateType = BirthCertificateType.Other;
						})
					},
					Cancel = new ActionSheetOption(StringResources.ToCancel, () =>
					{
					})
				});
			}
		}

		/// <summary>
		/// The deep copy keeps edits made through the decor from reaching BirthCert, which _compare
		/// wraps. When CertType matches none of the cases, _compare keeps its previous value.
		/// </summary>
		private void SetupInitialEntry()
		{
			_document = _initialEntry.BirthCert.DeepCopy();

			switch (_initialEntry.CertType)
			{
				case BirthCertificateType.Russia:
					_compare = new BirthCertificateDecor(_initialEntry.BirthCert);
					break;

				case BirthCertificateType.USSR:
					_compare = new BirthCertificateDecorUSSR(_initialEntry.BirthCert);
					break;

				case BirthCertificateType.Other:
					_compare = new BirthCertificateDecorOther(_initialEntry.BirthCert);
					break;
			}

			CertificateType = _initialEntry.CertType;
		}

		private void SetupAllDecors()
		{
			switch (_certificateType)
			{
				case BirthCertificateType.Russia:
					BirthCertificate = new BirthCertificateDecor(_document);
					break;

				case BirthCertificateType.USSR:
					BirthCertificateUSSR = new BirthCertificateDecorUSSR(_document);
					break;

				case BirthCertificateType.Other:
					BirthCertificateOther = new BirthCertificateDecorOther(_document);
					break;
			}

			// SpecifyFields is called only when the user picked a type other than the loaded one.
			if (_initialEntry.CertType != _certificateType)
			{
				CurrentCertificate.SpecifyFields();
			}
		}

		private void ResetDecorFields()
		{
			// The three base fields are tracked for every type, and each type adds its own: Russia
			// adds three, USSR two, Other one.
			_fields = new List<string> { nameof(BaseBirthCertificateDecor.Number), nameof(BaseBirthCertificateDecor.IssueDate), nameof(BaseBirthCertificateDecor.IssuedBy) };

			switch (_certificateType)
			{
				case BirthCertificateType.Russia:
					_fields.AddRange(new[] { nameof(BirthCertificateDecor.SeriesLatin), nameof(BirthCertificateDecor.SeriesCyrillic), nameof(BirthCertificateDecor.ActNumber) });
					break;

				case BirthCertificateType.USSR:
					_fields.AddRange(new[] { nameof(BirthCertificateDecorUSSR.Series), nameof(BirthCertificateDecorUSSR.ActNumber) });
					break;
				case BirthCertificateType.Other:
					_fields.Add(nameof(BirthCertificateDecorOther.Series));
					break;
			}
		}

		private List<string> _fields;

		/// <summary>
		/// On error, the old ETag is kept and the shared object is not updated. The ETag is read
		/// before the null check on Data.
		/// </summary>
		private async Task RefreshParentEtag()
		{
			var resp = await _profileContentProvider.GetDocuments(UserOid);
			if (!resp.HasError)
			{
				_parerntEtag = resp.Data.ETag;

				if (resp.Data != null)
				{
					_commonObjectsService.SetObject(resp.Data);
				}
			}
		}

		private string _parerntEtag;
		private Document _document;
		/// <summary>
		/// Holds the state as last loaded or saved; CanDelete, SetupInitialEntry and the type
		/// comparisons read it.
		/// </summary>
		private BirthCertDocument _initialEntry = new BirthCertDocument();
		private BaseBirthCertificateDecor _compare;
	}
}
