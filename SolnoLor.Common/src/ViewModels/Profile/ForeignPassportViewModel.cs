/*
 * Edits the user's foreign passport in the profile. On load, the documents collection comes from
 * the cache or the profile content provider. The foreign-passport entry, or a new empty one, is
 * wrapped in a decor and kept twice: an unchanged initial copy and an editable deep copy.
 * CanSubmit compares those two copies. Save and delete send the entity with the user id to the
 * provider, then re-read the documents collection to refresh the stored collection ETag, and close
 * the view. Cancel replaces the edited copy with a fresh copy of the initial one.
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
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Component;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.ViewModels.Profile
{
    /// <summary>
    /// Implements IDocumentViewModel with DocumentType fixed to ForeignPassport, and reuses the
    /// base class's loading, validation, indicator and reporting helpers.
    /// </summary>
    public class ForeignPassportViewModel : BaseProfileDataViewModel, IDocumentViewModel
    {
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IProfileComponent _profileComponent;
        private readonly IUserDialogs _userDialogService;

        private MvxCommand _cancelCommand;
        private MvxCommand _deleteDocumentCommand;
        private MvxCommand _submitCommand;
        private MvxCommand _showFaqCommand;

        private ForeignPassportDecor _foreignPassport;
        /// <summary>
        /// Snapshot of the passport as last loaded or saved. It is never bound to the view, so the
        /// edited copy can be compared with it or restored from it.
        /// </summary>
        private ForeignPassportDecor _initialForeignPassport;

        /// <summary>
        /// ETag of the whole documents collection, not of the passport itself. It is passed to
        /// CreateOrUpdateDocument and replaced after each load, save or delete.
        /// </summary>
        private string _parerntEtag;

        public ForeignPassportViewModel(IUserDialogs userDialogService,
            IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService)
            : base(profileContentProvider, commonObjectsService)
        {
            _profileContentProvider = profileContentProvider;
            _commonObjectsService = commonObjectsService;
            _userDialogService = userDialogService;
            // The profile component is resolved from the Mvx container rather than injected, and
            // it is used only to prefill names for a new passport.
            _profileComponent = Mvx.Resolve<IProfileComponent>();
        }

        /// <summary>
        /// Names of the decor properties whose changes re-evaluate CanSubmit. Changes to any other
        /// property do not refresh the submit state.
        /// </summary>
        private static readonly List<string> _fields = new List<string> {
            "FirstName", "LastName", "NumberSeries", nameof(ForeignPassportDecor.ExpiryDate), nameof(ForeignPassportDecor.IssueDate), "IssuedBy"
        };

        private void ForeignPassport_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_fields.Contains(e.PropertyName))
            {
                RaisePropertyChanged(() => CanSubmit);
            }
        }

        /// <summary>
        /// Re-reads the documents collection so the next save uses its current ETag, and stores the
        /// collection through the common objects service. On an error response nothing changes.
        /// </summary>
        private async Task RefreshParentEtag()
        {
            var docs = await _profileContentProvider.GetDocuments(UserOid);
            if (!docs.HasError)
            {
                _parerntEtag = docs.Data.ETag;
                if (docs.Data != null)
                {
                    _commonObjectsService.SetObject(docs.Data);
                }
            }
        }

        public override async void ViewLoaded()
        {
            try
            {
                // A cached documents collection skips the network call and the busy indicator.
                if (!TryGetFromCache(out Documents response))
                {
                    ShowIndicator();
                    var documentsResponse = await ProfileContentProvider.GetDocuments(UserOid);
                    HideIndicator();
                    // The method passes itself as the callback argument. Response stays null
                    // unless the check succeeds.
                    if (CheckServiceResponse(documentsResponse, ViewLoaded, CommonStrings.ServiceNotAvailable_ForeignPassportEdit))
                    {
                        response = documentsResponse.Data;
                    }
                }
                if (response != null)
                {
                    _parerntEtag = response.ETag;
                    // When Elements is null or holds no foreign passport, a new Document of this
                    // type takes its place. The form then opens empty and without an Id, so
                    // CanDelete is false.
                    var doc = response.Elements?.Find(v => v.Type == DocumentType);
                    if (doc == null)
                    {
                        doc = new Document { Type = DocumentType, };
                    }
                    _initialForeignPassport = new ForeignPassportDecor(doc);
                    // The bound passport is a separate deep copy, so edits never reach the initial
                    // snapshot used by CanSubmit and Cancel.
                    ForeignPassport = SerializeHelper.DeepCopy(_initialForeignPassport);
                    // Not awaited, so the profile names may arrive after the rest of loading has
                    // finished.
                    FillNewForeignPassportFromProfile();
                }
                // Reached with a null passport when the service check failed and nothing was
                // cached. The view then stays open without data.
                if (ForeignPassport == null)
                {
                    return;
                }
                ForeignPassport.PropertyChanged += ForeignPassport_PropertyChanged;
                RaisePropertyChanged(() => CanDelete);
                RaisePropertyChanged(() => CanSubmit);
                DataLoaded();

                ReportOpenFormEvent(PageTitle);
            }
            catch (Exception ex)
            {
                // Any exception during loading is logged and the view is closed.
                MvxTrace.Error(ex.Message);
                Close(this);
            }
        }

        private async void FillNewForeignPassportFromProfile()
        {
            // Runs only for a passport without an Id. Names are copied only when both first and
            // last name are non-empty, converted from Cyrillic to Latin letters.
            if (!ForeignPassport.Id.HasValue && _profileComponent != null)
            {
                var persoanlData = await _profileComponent.GetPersonalData();
                if (!(string.IsNullOrEmpty(persoanlData?.FirstName) || string.IsNullOrEmpty(persoanlData?.LastName)))
                {
                    ForeignPassport.FirstName = TextHelper.ReplaceCyrillicWithLatin(persoanlData.FirstName);
                    ForeignPassport.LastName = TextHelper.ReplaceCyrillicWithLatin(persoanlData.LastName);
                }
            }
        }

        public override void ViewUnloaded()
        {
            if (ForeignPassport != null)
            {
                ForeignPassport.PropertyChanged -= ForeignPassport_PropertyChanged;
            }
        }

        public override string PageTitle => StringResources.Profile_MultiPassShort;

        public DocumentType DocumentType => DocumentType.ForeignPassport;

        public ForeignPassportDecor ForeignPassport
        {
            get { return _foreignPassport; }
            set
            {
                // Detaches the handler from the previous passport so a replaced copy stops
                // updating CanSubmit.
                if (_foreignPassport != null)
                {
                    _foreignPassport.PropertyChanged -= ForeignPassport_PropertyChanged;
                }
                _foreignPassport = value;
                RaisePropertyChanged(() => ForeignPassport);
                // Raises change events for every property so bindings refresh all fields of the
                // new copy.
                _foreignPassport.RaiseAllPropertiesChanged();
                _foreignPassport.PropertyChanged += ForeignPassport_PropertyChanged;
            }
        }

        /// <summary>
        /// True while the edited copy differs from the initial snapshot in the properties that
        /// CompareByTrackChangesAttribute checks.
        /// </summary>
        public bool CanSubmit => ForeignPassport != null && !ForeignPassport.CompareByTrackChangesAttribute(_initialForeignPassport);

        public bool CanDelete => ForeignPassport.Id.HasValue;

        /// <summary>
        /// Markup text shown under the form. Its execute tag names ShowFaqCommand, which the view
        /// runs when the link is tapped.
        /// </summary>
        public string CompareForeignPassportText => "Сверьте с загранпаспортом.<br><execute command=\"ShowFaqCommand\">Как происходит перевод на латиницу имени и фамилии</execute>";

        public string ForeignPassportHint => StringResources.ForeignPassport_CheckHint;

        /// <summary>
        /// Each command is created on first access and then reused.
        /// </summary>
        public ICommand DeleteDocumentCommand => _deleteDocumentCommand = _deleteDocumentCommand ?? new MvxCommand(DoDeleteDocumentCommand);

        public ICommand SubmitCommand => _submitCommand = _submitCommand ?? new MvxCommand(DoSaveCommand);

        public ICommand CancelCommand => _cancelCommand = _cancelCommand ?? new MvxCommand(DoCancelCommand);

        private void DoCancelCommand()
        {
            // Discards all edits by binding a fresh copy of the snapshot. The setter moves the
            // change handler to the new copy.
            ForeignPassport = SerializeHelper.DeepCopy(_initialForeignPassport);
            RaisePropertyChanged(() => CanSubmit);
        }

        private void DoDeleteDocumentCommand()
        {
            // Captures the current passport so the confirm callback deletes and clears the same
            // instance, even if ForeignPassport is replaced meanwhile.
            var fp = ForeignPassport;
            if (fp?.Id != null)
            {
                _userDialogService.Confirm(new ConfirmConfig
                {
                    Message = StringResources.Documents_ConfirmDeleteForeignPassport,
                    OkText = StringResources.Delete,
                    CancelText = StringResources.Cancel,
                    OnAction = async okPressed =>
                    {
                        if (okPressed)
                        {
                            ShowIndicator();
                            var response = await _profileContentProvider.DeleteDocument(fp.Entity, UserOid);
                            HideIndicator();
                            // The collection ETag is refreshed before the delete response is
                            // checked, whatever that response was.
                            await RefreshParentEtag();

                            if (CheckServiceResponse(response, DoDeleteDocumentCommand, CommonStrings.ServiceNotAvailable_ForeignPassportEdit))
                            {
                                // Only after a successful delete is the local copy cleared and
                                // CanDelete re-evaluated.
                                fp.ClearData();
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
            var passport = ForeignPassport;
            // Saving needs a passport, a reachable host and a passing Validate. Otherwise nothing
            // is sent and no indicator is shown.
            if (passport != null && CheckHostReachability(DoSaveCommand) && Validate(ForeignPassport, ""))
            {
                ShowIndicator(StringResources.SavingData);
                // NumberSeries is split on spaces into series and number; for example, "75
                // 1234567" gives Series "75" and Number "1234567".
                var numberSeies = passport.NumberSeries.Split(' ');
                passport.Series = numberSeies[0];
                passport.Number = numberSeies[1];
                var response = await _profileContentProvider.CreateOrUpdateDocument(passport.Entity, UserOid, _parerntEtag);
                if (CheckServiceResponse(response, DoSaveCommand, CommonStrings.ServiceNotAvailable_ForeignPassportEdit))
                {
                    // Server values overwrite the local ones, so the Id, the ETag and the
                    // normalized fields come from the saved document.
                    passport.Id = response.Data.Id;
                    passport.ETag = response.Data.ETag;
                    passport.FirstName = response.Data.FirstName;
                    passport.LastName = response.Data.LastName;
                    passport.Series = response.Data.Series;
                    passport.Number = response.Data.Number;
                    passport.NumberSeries = $"{response.Data.Series} {response.Data.Number}";
                    passport.IssueDate = response.Data.IssueDate;
                    passport.ExpiryDate = response.Data.ExpiryDate;
                    passport.IssuedBy = response.Data.IssuedBy;

                    // A new snapshot equal to the saved passport makes CanSubmit false until the
                    // next edit.
                    _initialForeignPassport = SerializeHelper.DeepCopy(passport);

                    // Fetches the collection's new ETag, because the save changed the documents
                    // collection.
                    await RefreshParentEtag();
                    
                    RaisePropertyChanged(() => CanSubmit);
                    RaisePropertyChanged(() => CanDelete);

                    ReportSaveFormEvent(PageTitle);
                    Close(this);
                }
                HideIndicator();
            }
        }
        public ICommand ShowFaqCommand => _showFaqCommand = _showFaqCommand ?? new MvxCommand(DoShowFaqCommand);

        private void DoShowFaqCommand()
        {
            // Opens the support question whose code is the FAQ link about Latin transliteration
            // for the foreign passport.
            ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.LatinTranslateForeignpass });
        }
    }
}
