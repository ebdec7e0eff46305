/*
 * Edits a single military ID document held inside the user's profile documents collection. On
 * load, the collection comes from the cache or from the content provider. Its military ID entry,
 * or a new blank one of that type, is wrapped as an initial snapshot, and a deep copy of it
 * becomes the editable instance. Edits to the four tracked fields re-evaluate CanSubmit, which
 * compares the editable copy against the snapshot. Save and delete send the entity with the parent
 * collection's ETag, then refetch the collection so the next request uses a current ETag; cancel
 * restores a fresh copy of the snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities.Helpers;
using CommonStrings = SolnoLor.Utilities.CommonStrings;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class MilitaryIdViewModel : BaseProfileDataViewModel, IDocumentViewModel
    {
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IUserDialogs _userDialogService;

        private MvxCommand _cancelCommand;
        private MvxCommand _deleteDocumentCommand;
        private MvxCommand _submitCommand;

        private MilitaryIdDecor _militaryId;
        private MilitaryIdDecor _initialMilitaryId;
        private string _parerntEtag;

        /// <summary>
        /// Decorator property names whose change notifications re-raise CanSubmit; changes to any
        /// other property are ignored by the handler.
        /// </summary>
        private readonly List<string> _fields;

        public MilitaryIdViewModel(
            IUserDialogs userDialogService,
           IProfileContentProvider profileContentProvider,
           ICommonObjectsService commonObjectsService) : base(profileContentProvider, commonObjectsService)
        {
            _profileContentProvider = profileContentProvider;
            _commonObjectsService = commonObjectsService;
            _userDialogService = userDialogService;
            _fields = new List<string>
            {
                nameof(MilitaryIdDecor.Series),
                nameof(MilitaryIdDecor.Number),
                nameof(MilitaryIdDecor.IssueDate),
                nameof(MilitaryIdDecor.IssuedBy)
            };
        }

        /// <summary>
        /// Attached to the editable copy; filters by property name so only Series, Number,
        /// IssueDate or IssuedBy edits refresh the submit state.
        /// </summary>
        private void MilitaryId_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_fields.Contains(e.PropertyName))
            {
                RaisePropertyChanged(() => CanSubmit);
            }
        }

        /// <summary>
        /// Refetches the whole documents collection only to pick up its current ETag, and stores
        /// the returned object through the common objects service; on an error response the stored
        /// ETag is left unchanged.
        /// </summary>
        private async Task RefreshParentEtag()
        {
            var answer = await _profileContentProvider.GetDocuments(this.UserOid);
            if (!answer.HasError)
            {
                _parerntEtag = answer.Data.ETag;
                if (answer.Data != null)
                {
                    _commonObjectsService.SetObject(answer.Data);
                }
            }
        }

        public override async void ViewLoaded()
        {
            try
            {
                Documents documents;
                // A cache hit skips the network call and the busy indicator entirely.
                if (!TryGetFromCache(out documents))
                {
                    ShowIndicator();
                    BaseServiceResponse<Documents> answer = await ProfileContentProvider.GetDocuments(this.UserOid);
                    HideIndicator();
                    // If the response check fails, documents stays null and the method returns
                    // below without subscribing or raising events; ViewLoaded itself is passed so
                    // the check can re-run loading.
                    if (CheckServiceResponse(answer, ViewLoaded, CommonStrings.ServiceNotAvailable_MilitaryIdEdit))
                    {
                        documents = answer.Data;
                    }
                }
                
                if (documents != null)
                {
                    this._parerntEtag = documents.ETag;
                    // When Elements is null or holds no document of this type, a blank Document of
                    // this type is used, so the form opens for creating a new ID.
                    Document militaryId = documents
                                             .Elements?
                                             .Find(doc => doc.Type == this.DocumentType) ??
                                         new Document
                                         {
                                             Type = this.DocumentType
                                         };
                    // The snapshot and the edited object are separate copies, so CanSubmit can
                    // detect edits by comparing them.
                    _initialMilitaryId = new MilitaryIdDecor(militaryId);
                    MilitaryId = _initialMilitaryId.DeepCopy();
                }
                else
                {
                    return;
                }
                MilitaryId.PropertyChanged += MilitaryId_PropertyChanged;
                RaisePropertyChanged(() => CanDelete);
                RaisePropertyChanged(() => CanSubmit);
                DataLoaded();
                this.ReportOpenFormEvent(PageTitle);
            }
            catch (Exception ex)
            {
                // Any exception during loading is logged by message only and the view model
                // closes.
                MvxTrace.Error(ex.Message);
                Close(this);
            }
        }

        public override void ViewUnloaded()
        {
            if (MilitaryId != null)
            {
                // Detaches the handler from the current editable copy when the view goes away.
                MilitaryId.PropertyChanged -= MilitaryId_PropertyChanged;
            }
        }

        #region Properties
        public override string PageTitle => StringResources.Profile_MilitaryID;

        public DocumentType DocumentType => DocumentType.MilitaryId;

        public MilitaryIdDecor MilitaryId
        {
            get
            {
                return _militaryId;
            }
            set
            {
                // Unsubscribing from the previous instance first stops replaced copies from
                // raising CanSubmit; the new value is dereferenced below, so it must not be null.
                if (_militaryId != null)
                {
                    _militaryId.PropertyChanged -= MilitaryId_PropertyChanged;
                }

                _militaryId = value;
                RaisePropertyChanged(() => MilitaryId);
                // Refreshes every binding to the decor's properties, since the whole object was
                // swapped.
                _militaryId.RaiseAllPropertiesChanged();

                _militaryId.PropertyChanged += MilitaryId_PropertyChanged;
            }
        }

        /// <summary>
        /// True only when an editable copy exists and its tracked fields differ from the snapshot
        /// per CompareByTrackChangesAttribute.
        /// </summary>
        public bool CanSubmit => MilitaryId != null && !MilitaryId.CompareByTrackChangesAttribute(_initialMilitaryId);

        /// <summary>
        /// A blank document has no Id, so delete is offered only once an Id is set, for example
        /// from a loaded entry or a previous save.
        /// </summary>
        public bool CanDelete => MilitaryId.Id != null;
        #endregion

        #region Commands
        public ICommand DeleteDocumentCommand
        {
            get
            {
                // Commands are created lazily on first access and the same instance is returned
                // afterwards.
                _deleteDocumentCommand = _deleteDocumentCommand ?? new MvxCommand(DoDeleteDocumentCommand);
                return _deleteDocumentCommand;
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                _submitCommand = _submitCommand ?? new MvxCommand(DoSaveCommand);
                return _submitCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                _cancelCommand = _cancelCommand ?? new MvxCommand(DoCancelCommand);
                return _cancelCommand;
            }
        }

        private void DoCancelCommand()
        {
            // Discards edits by installing a fresh copy of the snapshot; the setter moves the
            // subscription to it.
            MilitaryId = _initialMilitaryId.DeepCopy();
            RaisePropertyChanged(() => CanSubmit);
        }

        private void DoDeleteDocumentCommand()
        {
            // Captures the current instance so the asynchronous confirmation callback deletes and
            // clears the same object even if MilitaryId is replaced meanwhile.
            MilitaryIdDecor mi = MilitaryId;
            if (mi?.Id != null)
            {
                _userDialogService.Confirm(new ConfirmConfig
                {
                    Message = StringResources.Documents_ConfirmDeleteMilitaryId,
                    OkText = StringResources.Delete,
                    CancelText = StringResources.Cancel,
                    OnAction = async okPressed =>
                    {
                        if (okPressed)
                        {
                            ShowIndicator();
                            BaseServiceResponse ans  = await _profileContentProvider.DeleteDocument(mi.Entity, this.UserOid);
                            HideIndicator();
                            // The parent ETag is refreshed whether or not the delete succeeded,
                            // before the response is checked.
                            await RefreshParentEtag();

                            if (CheckServiceResponse(ans, DoDeleteDocumentCommand, CommonStrings.ServiceNotAvailable_MilitaryIdEdit))
                            {
                                // On success the local data is cleared, CanDelete is re-raised and
                                // the view model closes; on failure nothing local changes.
                                mi.ClearData();
                                RaisePropertyChanged(() => CanDelete);
                                ReportDeleteFormEvent(PageTitle);
                                Close(this);
                            }
                        }
                    }
                });
            }
        }

        protected override async void DoSaveCommand()
        {
            MilitaryIdDecor mi = MilitaryId;
            // Reachability and validation both gate the save; passing DoSaveCommand lets the
            // reachability check re-run the save.
            if (mi != null && CheckHostReachability(DoSaveCommand) && Validate(MilitaryId))
            {
                ShowIndicator(StringResources.SavingData);

                // Series is uppercased and then passed through TextHelper.ReplaceLatinWithCyrillic
                // before sending; empty or null Series is sent as is.
                if (!string.IsNullOrEmpty(MilitaryId.Series))
                {
                      MilitaryId.Series = TextHelper.ReplaceLatinWithCyrillic(MilitaryId.Series.ToUpper());
                }

                BaseServiceResponse<Document> ans =
                    await _profileContentProvider.CreateOrUpdateDocument(mi.Entity, this.UserOid, this._parerntEtag);
                if (CheckServiceResponse(ans, DoSaveCommand, CommonStrings.ServiceNotAvailable_MilitaryIdEdit))
                {
                    // Copying server values back and then taking a new snapshot makes the edit
                    // match the snapshot, so CanSubmit becomes false.
                    mi.Id = ans.Data.Id;
                    mi.ETag = ans.Data.ETag;
                    mi.Series = ans.Data.Series;
                    mi.Number = ans.Data.Number;
                    mi.IssueDate = ans.Data.IssueDate;
                    mi.IssuedBy = ans.Data.IssuedBy;
                    _initialMilitaryId = mi.DeepCopy();

                    //необходимо обновить Etag родительского объекта,
                    //иначе при следующем обновлении получим версионный конфликт
                    await RefreshParentEtag();

                    RaisePropertyChanged(() => CanSubmit);
                    RaisePropertyChanged(() => CanDelete);
                    this.ReportSaveFormEvent(this.PageTitle);
                    Close(this);
                }
                // The indicator is hidden after both a successful save and a failed response
                // check.
                HideIndicator();
            }
        }

        
        #endregion
    }
}
