/*
 * Edit-screen view model for one medical-insurance document in the user's profile. ViewLoaded
 * takes the documents collection from TryGetFromCache or from the content provider, picks the
 * element of this document type (or a new empty one), keeps it as an untouched baseline and
 * exposes a deep copy for editing. CanSubmit compares the working copy with the baseline, and
 * edits to Number or ExpiryDate re-raise it. Save and delete send the entity along with the
 * collection's ETag, then refetch the collection to update that ETag and the object held by the
 * common objects service before closing.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class MedicalInsuranceViewModel : BaseProfileDataViewModel, Interfaces.IDocumentViewModel
    {
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IUserDialogs _userDialogService;

        private MvxCommand _cancelCommand;
        private MvxCommand _deleteDocumentCommand;
        private MvxCommand _submitCommand;

        private MedicalInsuranceDecor _medicalInsurance;
        private MedicalInsuranceDecor _initialMedicalInsurance;

        /// <summary>
        /// ETag of the whole documents collection, not of the single document; it is passed to
        /// CreateOrUpdateDocument and replaced after each load and each successful refetch.
        /// </summary>
        private string _parerntEtag;

        public MedicalInsuranceViewModel(IUserDialogs userDialogService, IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService)
            : base(profileContentProvider, commonObjectsService)
        {
            _profileContentProvider = profileContentProvider;
            _commonObjectsService = commonObjectsService;
            _userDialogService = userDialogService;
        }

        /// <summary>
        /// Only Number and ExpiryDate trigger a new CanSubmit evaluation; other property changes on
        /// the working copy are ignored here.
        /// </summary>
        private void MedicalInsurancePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(MedicalInsuranceDecor.Number)) ||
                e.PropertyName.Equals(nameof(MedicalInsuranceDecor.ExpiryDate)))
            {
                RaisePropertyChanged(() => CanSubmit);
            }
        }

        /// <summary>
        /// Declared async void, so any exception is caught below, logged and the screen closed. If
        /// the service check fails, documents stays null and the method returns before subscribing
        /// or calling DataLoaded.
        /// </summary>
        public override async void ViewLoaded()
        {
            try
            {
                Documents documents;
                if (!this.TryGetFromCache(out documents))
                {
                    ShowIndicator();
                    var response = await ProfileContentProvider.GetDocuments(UserOid);
                    HideIndicator();
                    if (CheckServiceResponse(response, ViewLoaded, CommonStrings.ServiceNotAvailable_MedicalInsuranceEdit))
                        documents = response.Data;
                }

                if (documents != null)
                {
                    _parerntEtag = documents.ETag;

                    // Elements may be null or lack this type; either way a fresh Document with
                    // only Type set is used, so its Id is empty and CanDelete stays false.
                    var medicalInsurance = (documents.Elements?.Find(doc => doc.Type == DocumentType)) ??
                                           new Document {Type = DocumentType};
                    _initialMedicalInsurance = new MedicalInsuranceDecor(medicalInsurance);
                    // The working copy is a separate deep copy so that edits never touch the
                    // baseline CanSubmit compares against.
                    MedicalInsurance = _initialMedicalInsurance.DeepCopy();
                }

                if (documents == null) return;

                MedicalInsurance.PropertyChanged += MedicalInsurancePropertyChanged;
                MedicalInsurance.RaiseAllPropertiesChanged();

                RaisePropertyChanged(() => CanSubmit);
                RaisePropertyChanged(() => CanDelete);

                DataLoaded();

                ReportOpenFormEvent(PageTitle);
            }
            catch (Exception e)
            {
                MvxTrace.Error(e.Message);
                Close(this);
            }
        }

        /// <summary>
        /// If the refetch reports an error, the previous ETag and cached object are left unchanged.
        /// </summary>
        private async Task RefreshParentEtag()
        {
            var response = await _profileContentProvider.GetDocuments(UserOid);
            if (!response.HasError)
            {
                _parerntEtag = response.Data.ETag;

                if (response.Data != null)
                {
                    _commonObjectsService.SetObject(response.Data);
                }
            }
        }

        public override void ViewUnloaded()
        {
            if (MedicalInsurance != null) MedicalInsurance.PropertyChanged -= MedicalInsurancePropertyChanged;
        }

        public override string PageTitle => StringResources.Profile_MedicalInsurance;

        /// <summary>
        /// True only once the document has an Id, meaning the service has stored it.
        /// </summary>
        public bool CanDelete => MedicalInsurance?.Id.HasValue == true;

        public bool CanSubmit
        {
            get
            {
                // Submit is blocked when Number is blank or the tracked fields still match the
                // baseline; for example, baseline Number "A1" edited to "A2" passes this check and
                // ValidateFields decides.
                if (string.IsNullOrWhiteSpace(MedicalInsurance?.Number) ||
                    MedicalInsurance.CompareByTrackChangesAttribute(_initialMedicalInsurance))
                    return false;
                return MedicalInsurance.ValidateFields();
            }
        }

        public MedicalInsuranceDecor MedicalInsurance
        {
            get { return _medicalInsurance; }
            // Moves the handler from the old instance to the new one and raises every property of
            // the new instance so bindings refresh.
            set
            {
                if (_medicalInsurance != null) _medicalInsurance.PropertyChanged -= MedicalInsurancePropertyChanged;
                _medicalInsurance = value;
                RaisePropertyChanged(() => MedicalInsurance);
                _medicalInsurance.RaiseAllPropertiesChanged();
                _medicalInsurance.PropertyChanged += MedicalInsurancePropertyChanged;
            }
        }

        public DocumentType DocumentType => DocumentType.MedicalInsurance;

        /// <summary>
        /// Each command is created on first access and reused afterwards.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand = _cancelCommand ?? new MvxCommand(DoCancelCommand);
        public ICommand DeleteDocumentCommand => _deleteDocumentCommand = _deleteDocumentCommand ?? new MvxCommand(DoDeleteDocumentCommand);
        public ICommand SubmitCommand => _submitCommand = _submitCommand ?? new MvxCommand(DoSaveCommand);

        /// <summary>
        /// Deletion only starts for a stored document and runs only after the user confirms in the
        /// dialog.
        /// </summary>
        private void DoDeleteDocumentCommand()
        {
            if (MedicalInsurance?.Id != null)
            {
                _userDialogService.Confirm(new ConfirmConfig
                {
                    Message = StringResources.Documents_ConfirmDeleteMedicalInsurance,
                    OkText = StringResources.Delete,
                    CancelText = StringResources.Cancel,
                    OnAction = async okPressed =>
                    {
                        if (!okPressed) return;
                        ShowIndicator();
                        var response = await _profileContentProvider.DeleteDocument(MedicalInsurance.Entity,
                            UserOid);
                        HideIndicator();

                        var result = response;
                        // The ETag is refetched right after the delete call, before the response
                        // is checked, so it updates whether or not the delete succeeded.
                        await RefreshParentEtag();

                        if (CheckServiceResponse(result, DoDeleteDocumentCommand, CommonStrings.ServiceNotAvailable_MedicalInsuranceEdit))
                        {
                            // On success the fields are cleared and CanDelete re-raised before the
                            // screen closes.
                            MedicalInsurance.ClearData();
                            RaisePropertyChanged(() => CanDelete);
                            ReportDeleteFormEvent(PageTitle);
                            Close(this);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Saves only when the host is reachable and the fields validate; the indicator is hidden
        /// and both flags re-raised whether or not the service call succeeds.
        /// </summary>
        protected override async void DoSaveCommand()
        {
            if (MedicalInsurance != null && CheckHostReachability(DoSaveCommand))
            {
                if (MedicalInsurance.ValidateFields())
                {
                    ShowIndicator(StringResources.SavingData);

                    var response = await _profileContentProvider.CreateOrUpdateDocument(MedicalInsurance.Entity, UserOid, _parerntEtag);
                    if (CheckServiceResponse(response, DoSaveCommand, CommonStrings.ServiceNotAvailable_MedicalInsuranceEdit))
                    {
                        // Values returned by the service are copied back so the working copy
                        // carries the new Id and ETag.
                        MedicalInsurance.Id = response.Data.Id;
                        MedicalInsurance.ETag = response.Data.ETag;
                        MedicalInsurance.Number = response.Data.Number;
                        MedicalInsurance.ExpiryDate = response.Data.ExpiryDate;
                       
                        // Resetting the baseline to the saved state makes CanSubmit false until
                        // the next edit.
                        _initialMedicalInsurance = MedicalInsurance.DeepCopy();

                        await RefreshParentEtag();

                        ReportSaveFormEvent(PageTitle);
                        Close(this);
                    }

                    HideIndicator();
                    RaisePropertyChanged(() => CanSubmit);
                    RaisePropertyChanged(() => CanDelete);
                }
            }
        }

        /// <summary>
        /// Discards edits by replacing the working copy with a fresh copy of the baseline; the
        /// setter moves the change handler.
        /// </summary>
        private void DoCancelCommand()
        {
            MedicalInsurance = _initialMedicalInsurance.DeepCopy();
            RaisePropertyChanged(() => CanSubmit);
        }

    }
}
