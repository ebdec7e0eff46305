/*
 * Loads, edits, saves and deletes a user's driver licence. ViewLoaded reads the documents from the
 * cache or from the profile content provider. It keeps an untouched snapshot of the licence and
 * exposes an editable deep copy as the only item of Documents. Edits to tracked fields re-raise
 * CanSubmit, which compares the copy against the snapshot. Saving normalizes the number and
 * series, then either deletes a stored licence left blank or validates it and sends it with the
 * parent ETag. Save and delete both fetch the parent ETag again afterwards.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using System;
using System.Threading.Tasks;
using System.ComponentModel;

namespace SolnoLor.Common.ViewModels.Profile
{
	public class DocumentsViewModel : BaseProfileDataViewModel, IDocumentViewModel
	{
		#region fields

		readonly IUserDialogs _userDialogService;

		ObservableCollection<DocumentDecor> _documents;

		/// <summary>
		/// Licence as loaded or last saved; CanSubmit compares against it, so it must stay a
		/// separate object from the editable one.
		/// </summary>
		DocumentDecor _initialDriverLicence;
		DocumentDecor _driverLicence;

		MvxCommand _deleteCommand;

		/// <summary>
		/// ETag of the whole documents collection, sent with each create or update and replaced
		/// after load, save and delete.
		/// </summary>
		string _parerntEtag;


		/// <summary>
		/// Only changes to these licence properties make CanSubmit re-evaluate.
		/// </summary>
		readonly List<string> _fields = new List<string>
		{
			"NumberSeries",
			"IssueDate",
			"ExpiryDate"
		};

		#endregion


		#region ctor

		public DocumentsViewModel(IUserDialogs userDialogService, 
			IProfileContentProvider profileContentProvider,
			ICommonObjectsService commonObjectsService)
			: base(profileContentProvider, commonObjectsService)
		{
			_userDialogService = userDialogService;
		}


		#endregion


		#region overriden members

		public override string PageTitle
		{
			get { return StringResources.PrivateDataRights; }
		}

		#endregion

		public DocumentType DocumentType
		{
			get { return DocumentType.DriverLicence; }
		}

		#region Driverlicence property

		public DocumentDecor Driverlicence
		{
			get { return _driverLicence; }
			// Moves the change handler from the old licence to the new one; assigning null throws,
			// because RaiseAllPropertiesChanged is called on the new value unchecked.
			set
			{
				if (_driverLicence != null)
				{
					_driverLicence.PropertyChanged -= DriverLicencePropertyChanged;
				}

				_driverLicence = value;

				RaisePropertyChanged(() => Driverlicence);
				_driverLicence.RaiseAllPropertiesChanged();
				_driverLicence.PropertyChanged += DriverLicencePropertyChanged;
			}
		}


		void DriverLicencePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_fields.Contains(e.PropertyName))
			{
				RaisePropertyChanged(() => CanSubmit);
			}
		}


		/// <summary>
		/// Detaches the handler so the licence no longer raises into this view model.
		/// </summary>
		public override void ViewUnloaded()
		{
			if (_driverLicence != null)
			{
				_driverLicence.PropertyChanged -= DriverLicencePropertyChanged;
			}
		}

		public bool CanSubmit
		{
			get
			{
				// Needs both dates and a change against the snapshot; a comparison result other
				// than true counts as a change.
				if (Driverlicence != null && Driverlicence.IssueDate.HasValue && Driverlicence.ExpiryDate.HasValue && Driverlicence.CompareByTrackChangesAttribute(_initialDriverLicence) != true)
				{
					// If the snapshot already had a number, an emptied number/series also enables
					// submit, which the save turns into a delete.
					if (_initialDriverLicence.Number.HasValue())
					{
						return Driverlicence.ValidateNumberSeries() || !Driverlicence.NumberSeries.HasValue();
					}
					return Driverlicence.ValidateNumberSeries();
				}
				return false;
			}
		}
		#endregion

		#region Documents property

		public ObservableCollection<DocumentDecor> Documents
		{
			get { return _documents; }
			set
			{
				_documents = value;
				RaisePropertyChanged(() => Documents);
			}
		}

		#endregion



		#region DeleteCommand

		public ICommand DeleteCommand
		{
			get
			{
				_deleteCommand = _deleteCommand ?? new MvxCommand(DoDeleteCommand);
				return _deleteCommand;
			}
		}

		#endregion


		#region SaveCommand

		protected override async void DoSaveCommand()
		{
			if (Documents.Any())
			{
				if (CheckHostReachability(DoSaveCommand))
				{
					var driverLicence = Driverlicence;
					if (driverLicence != null)
					{
						// Latin letters become Cyrillic before the combined value is split into
						// number and series.
						driverLicence.NumberSeries = driverLicence.NumberSeries.ReplaceLatinWithCyrillic();

						DocumentDecor.NumberSerialDivision(driverLicence);	

						// A blank number/series on a record with a positive Id is deleted instead
						// of saved.
						if (string.IsNullOrWhiteSpace(driverLicence.NumberSeries) && driverLicence.Id != null && driverLicence.Id > 0)
						{
							DoDeleteCommand();
						}
						else
						{
							string errorText;
							if (driverLicence.ValidateDriverLicenceFields(out errorText))
							{
								ShowIndicator(StringResources.SavingData);
								var response = await ProfileContentProvider.CreateOrUpdateDocument(driverLicence.Entity, UserOid, _parerntEtag);
								HideIndicator();
								if (CheckServiceResponse(response, DoSaveCommand,
									CommonStrings.ServiceNotAvailable_DriverLicenseEdit))
								{
									// Takes the server-assigned Id, ETag and dates, then retakes
									// the snapshot, so CanSubmit is false until the next edit.
									driverLicence.Id = response.Data.Id;
									driverLicence.ETag = response.Data.ETag;
									driverLicence.IssueDate = response.Data.IssueDate;
									driverLicence.ExpiryDate = response.Data.ExpiryDate;
									
									_initialDriverLicence = SerializeHelper.DeepCopy(driverLicence);

									RaisePropertyChanged(() => CanSubmit);
								}
								// Runs whether or not the response passed the check.
								RefreshParentEtag();
							}
							else
							{
								OnError(errorText);
							}
						}					

					}
				}
				RaisePropertyChanged(() => CanDelete);
				RaisePropertyChanged(() => CanSubmit);
			}
		}

		/// <summary>
		/// Fetches the documents again, stores their ETag and hands them to the common objects
		/// service.
		/// </summary>
		private async Task RefreshParentEtag()
		{
			var response = await ProfileContentProvider.GetDocuments(UserOid);
			if (!response.HasError)
			{
				_parerntEtag = response.Data.ETag;
				if (response.Data!=null)
				{
					Mvx.Resolve<ICommonObjectsService>().SetObject(response.Data);
				}
			}
		}
		#endregion

		/// <summary>
		/// True only for a stored licence: both number and series present and an Id above zero.
		/// </summary>
		public bool CanDelete
		{
			get
			{
				var driverLicence = Documents.FirstOrDefault(x => x.Type == DocumentType.DriverLicence);
				if (driverLicence != null && driverLicence.Number.HasValue() && driverLicence.Series.HasValue())
				{
					if (driverLicence.Id != null)
					{
						return driverLicence.Id.Value > 0;
					}
				}
				return false;
			}
		}


		void DoDeleteCommand()
		{
			var dl = Documents.FirstOrDefault(x => x.Type == DocumentType.DriverLicence);

			if (dl != null)
			{
				// The deletion runs inside OnAction and only when OK is pressed.
				_userDialogService.Confirm(new ConfirmConfig
				{
					Message = StringResources.Documents_ConfirmDeleteDriverLicense,
					OkText = StringResources.Yes,
					CancelText = StringResources.Cancel,
					OnAction = async okPressed =>
					{
						if (okPressed)
						{
							ShowIndicator();
							var response = await ProfileContentProvider.DeleteDocument(dl.Entity, UserOid);
							HideIndicator();
							// The ETag is refreshed before the response is checked, so it is
							// current even after a failed delete.
							await RefreshParentEtag();
							if (CheckServiceResponse(response, DoDeleteCommand,
								CommonStrings.ServiceNotAvailable_DriverLicenseEdit))
							{
								// After a successful delete, the local licence is cleared and the
								// view closes.
								dl.ClearData();
								RaisePropertyChanged(() => Documents);
								RaisePropertyChanged(() => CanDelete);

								Close(this);
							}
						}
					}
				});
			}
		}

		public override async void ViewLoaded()
		{
			try
			{
				Documents documents;

				// The network is used only on a cache miss; if that response fails, documents
				// stays null and no properties are set, but DataLoaded still runs.
				if (TryGetFromCache(out documents) == false)
				{
					ShowIndicator();
					var response = await ProfileContentProvider.GetDocuments(UserOid);
					HideIndicator();
					if (CheckServiceResponse(response, ViewLoaded,
					CommonStrings.ServiceNotAvailable_DriverLicenseEdit))
					{
						documents = response.Data;
					}
				}

				if (documents != null)
				{
					// With no licence element, an empty Document of this type is created, so the
					// page always has an object to edit.
					var driverLicense = documents.Elements.FirstOrDefault(x => x.Type == DocumentType)
						?? new Document { Type = DocumentType };

					_initialDriverLicence = new DocumentDecor(driverLicense);

					// The editable licence is a deep copy, so edits never reach the snapshot.
					Driverlicence = SerializeHelper.DeepCopy(_initialDriverLicence);

					Driverlicence.PropertyChanged += OnDriverLicencePropertyChanged;

					Documents = new ObservableCollection<DocumentDecor>
					{
						Driverlicence
					};

					_parerntEtag = documents.ETag;

				}

				RaisePropertyChanged(() => CanDelete);
				RaisePropertyChanged(() => CanSubmit);
				
				DataLoaded();

			}
			catch (System.Exception ex)
			{
				// Any exception is logged and the view is closed.
				MvxTrace.Error(ex.Message);
				Close(this);
			}
		}

		void OnDriverLicencePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			
		}

	}
}
