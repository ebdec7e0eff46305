/*
 * A view model for adding or editing one child profile record: it holds an untouched copy and an
 * editable copy of the child, and the user edits the copy. It tracks whether the copy has unsaved
 * changes, then validates and saves it through the kids content provider, or deletes it. Init must
 * run first to build both copies, and ViewLoaded then hooks up change listeners. The birth
 * certificate can be Russian, USSR or foreign. Switching the type rebuilds the watched field list
 * and moves the listeners onto the matching certificate decor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using static SolnoLor.Common.ViewModels.Entities.DecoratedEntities.ChildDecor;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class ChildViewModel : BaseProfileDataViewModel
    {
        private readonly IKidsContentProvider _kidsContentProvider;
        private readonly IUserDialogs _userDialogService;
        private readonly string _userOid;

        private string _messageError;

        /// <summary>
        /// Pickers read these entries by position through ElementAt in SelectedCountry, so the
        /// insertion order 0, 1, 2 matters as well as the keys.
        /// </summary>
        public Dictionary<int, string> IssueCountries { get; } = new Dictionary<int, string>
        {
            { 0, StringResources.Russia },
            { 1, StringResources.USSR },
            { 2, StringResources.AnotherCountry },
        };

        /// <summary>
        /// Snapshot of the child as it was loaded. CanSubmit compares against it and Cancel
        /// rebuilds from it, so edits must never reach it.
        /// </summary>
        private ChildDecor _initialChild;
        private ChildDecor _child;

        private MvxCommand _cancelCommand;
        private MvxCommand _deleteChildCommand;
        private MvxCommand _goToMapCommand;
        private MvxCommand _changeTypeCommand;

        public ChildViewModel(IKidsContentProvider kidsContentProvider, IUserDialogs userDialogService, IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService) :
            base(profileContentProvider, commonObjectsService)
        {
            _kidsContentProvider = kidsContentProvider;
            _userDialogService = userDialogService;
            _userOid = Helpers.Settings.ValnozoOid;
        }

        /// <summary>
        /// An empty argument means a new child, which gets gender "M" and Trusted false in both
        /// copies so they start out equal. Otherwise the JSON is deserialized once, and the
        /// editable copy wraps a deep copy so edits do not leak into the snapshot.
        /// </summary>
        public void Init(string serializedChild)
        {
            if (serializedChild.HasValue())
            {
                var child = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<Children>(serializedChild);
                _initialChild = new ChildDecor(child);
                _child = new ChildDecor(child.DeepCopy());
            }
            else
            {
                _initialChild = new ChildDecor
                     { Gender = "M", Trusted = false };
                _child = new ChildDecor
                     { Gender = "M", Trusted = false };
            }
            // Builds the watched field list for the current certificate type before any change
            // events can arrive.
            ResetChildDecorEvents();
            _child.PropertyChanged += ChildOnPropertyChanged;
        }

        /// <summary>
        /// Only a change of certificate type matters here. It rebuilds the field list, moves the
        /// Child_PropertyChanged listener from the old certificate decor to the new one, and
        /// refreshes every binding that depends on the type.
        /// </summary>
        private void ChildOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CertificateType"))
            {
                ResetDecorFields();

                ClearDecorFieldsListeners();
                ResetChildDecorEvents();
                RaisePropertyChanged(() => CanDelete);
                RaisePropertyChanged(() => CanSubmit);
                RaisePropertyChanged(() => CertificateType);
                RaisePropertyChanged(() => CurrentCertificate);
                RaisePropertyChanged(() => BirthCertificate);
                RaisePropertyChanged(() => BirthCertificateUSSR);
                RaisePropertyChanged(() => BirthCertificateOther);
            }
        }

        private void ClearDecorFieldsListeners()
        {
            if (BirthCertificate != null) BirthCertificate.PropertyChanged -= Child_PropertyChanged;
            if (BirthCertificateUSSR != null) BirthCertificateUSSR.PropertyChanged -= Child_PropertyChanged;
            if (BirthCertificateOther != null) BirthCertificateOther.PropertyChanged -= Child_PropertyChanged;
        }

        /// <summary>
        /// Rebuilds _fields, then attaches the shared ChangeTypeCommand and the CanSubmit listener
        /// to the single certificate decor matching the current type. Callers detach the old
        /// listeners first with ClearDecorFieldsListeners so handlers are not added twice.
        /// </summary>
        private void ResetChildDecorEvents()
        {
            ResetDecorFields();
            switch (CertificateType)
            {
                case BirthCertificateType.Russia:
                    BirthCertificate.ChangeTypeCommand = ChangeTypeCommand;
                    BirthCertificate.PropertyChanged += Child_PropertyChanged;

                    break;

                case BirthCertificateType.USSR:
                    BirthCertificateUSSR.ChangeTypeCommand = ChangeTypeCommand;
                    BirthCertificateUSSR.PropertyChanged += Child_PropertyChanged;

                    break;

                case BirthCertificateType.Other:
                    BirthCertificateOther.ChangeTypeCommand = ChangeTypeCommand;
                    BirthCertificateOther.PropertyChanged += Child_PropertyChanged;

                    break;
            }
        }

        /// <summary>
        /// Called once the view appears. It subscribes to the child, the current certificate and
        /// the medical insurance decors, then raises every property so bindings pick up values set
        /// in Init. Any exception is logged and the screen is closed rather than shown half-bound.
        /// </summary>
        public override void ViewLoaded()
        {
            try
            {
                Child.PropertyChanged += Child_PropertyChanged;
                CurrentCertificate.PropertyChanged += Child_PropertyChanged;
                MedicalInsurance.PropertyChanged += Child_PropertyChanged;

                this.RaiseAllPropertiesChanged();

                CurrentCertificate.RaiseAllPropertiesChanged();
                MedicalInsurance.RaiseAllPropertiesChanged();

                DataLoaded();
                ReportOpenFormEvent(PageTitle);
            }
            catch (Exception ex)
            {
                MvxTrace.Error(ex.Message);

                Close(this);
            }
        }

        /// <summary>
        /// Ignores property names missing from _fields. For example, a "Series" change re-evaluates
        /// CanSubmit for a USSR or foreign certificate but not for a Russian one.
        /// </summary>
        private void Child_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_fields.Contains(e.PropertyName))
                RaisePropertyChanged(() => CanSubmit);
        }

        /// <summary>
        /// Replaces Cyrillic characters in the Latin series field through RomeNumberConverter; it
        /// does nothing when there is no Russian certificate.
        /// </summary>
        public void UpdateSeriesLatinWithConvert()
        {
            if (Child?.BirthCertificate != null)
                Child.BirthCertificate.SeriesLatin = RomeNumberConverter.ReplaceCyrillicSymbols(Child.BirthCertificate.SeriesLatin);
        }

        /// <summary>
        /// Undoes the subscriptions made in ViewLoaded, with null checks because the decors are
        /// read through Child.
        /// </summary>
        public override void ViewUnloaded()
        {
            if (Child != null) Child.PropertyChanged -= Child_PropertyChanged;
            if (MedicalInsurance != null) MedicalInsurance.PropertyChanged -= Child_PropertyChanged;
            if (CurrentCertificate != null) CurrentCertificate.PropertyChanged -= Child_PropertyChanged;
        }

        public override string PageTitle => !CanDelete ? StringResources.Profile_AddChild : StringResources.Profile_ChildInfo;
        public ChildDecor Child
        {
            get { return _child; }
            // MedicalInsurance and CurrentCertificate are read through Child. Before the
            // assignment they point at the old child's decors and after it at the new one's, so
            // unsubscribing must happen before _child changes and subscribing after.
            set {
                if (Child != null)
                    Child.PropertyChanged -= Child_PropertyChanged;
                if (MedicalInsurance != null)
                    MedicalInsurance.PropertyChanged -= Child_PropertyChanged;
                if (CurrentCertificate != null)
                    CurrentCertificate.PropertyChanged -= Child_PropertyChanged;

                _child = value;

                Child.PropertyChanged += Child_PropertyChanged;
                if (MedicalInsurance != null)
                    MedicalInsurance.PropertyChanged += Child_PropertyChanged;
                if (CurrentCertificate != null)
                    CurrentCertificate.PropertyChanged += Child_PropertyChanged;

                this.RaiseAllPropertiesChanged();

                CurrentCertificate?.RaiseAllPropertiesChanged();
                MedicalInsurance?.RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// True when tracked properties differ from the snapshot, or when the birth certificate or
        /// medical insurance decor reports changes of its own; a null child can never be submitted.
        /// </summary>
        public bool CanSubmit => Child != null &&
                                 (!Child.CompareByTrackChangesAttribute(_initialChild) || Child.BcHasChanges || Child.MiHasChanges);

        /// <summary>
        /// Only a child that already has a server id can be deleted, and the same test chooses
        /// update over create when saving and picks the page title.
        /// </summary>
        public bool CanDelete => Child.Id.HasValue;

        public BirthCertificateType CertificateType
        {
            get { return Child.CertificateType; }
            set
            {
                Child.CertificateType = value;
                RaisePropertyChanged(() => CertificateType);
                RaisePropertyChanged(() => SelectedCountry);
            }
        }

        public BaseBirthCertificateDecor CurrentCertificate => Child.CurrentCertificate;
        public BirthCertificateDecor BirthCertificate => Child.BirthCertificate;
        public BirthCertificateDecorUSSR BirthCertificateUSSR => Child.BirthCertificateUSSR;
        public BirthCertificateDecorOther BirthCertificateOther => Child.BirthCertificateOther;

        public MedicalInsuranceDecor MedicalInsurance
        {
            get { return Child.MedicalInsurance; }
            set {
                Child.MedicalInsurance = value;
                RaisePropertyChanged(() => MedicalInsurance);
            }
        }

        public string SelectedCountryName => SelectedCountry.Value;
        /// <summary>
        /// Maps the certificate type to a dictionary entry; any unlisted type falls back to Russia.
        /// The setter casts the key straight to the enum, so the same pair comes back only if keys
        /// 0, 1 and 2 match the enum values for Russia, USSR and Other.
        /// </summary>
        public KeyValuePair<int, string> SelectedCountry
        {
            get
            {
                switch (CertificateType)
                {
                    case BirthCertificateType.USSR:
                        return IssueCountries.ElementAt(1);

                    case BirthCertificateType.Other:
                        return IssueCountries.ElementAt(2);

                    case BirthCertificateType.Russia:
                    default:
                        return IssueCountries.ElementAt(0);
                }
            }
            set
            {
                CertificateType = (BirthCertificateType)value.Key;
                RaisePropertyChanged(() => SelectedCountryName);
                RaisePropertyChanged(() => SelectedCountry);
            }
        }

        private List<string> _fields;

        /// <summary>
        /// Names of properties whose changes should re-evaluate CanSubmit. A common set is extended
        /// per type: a Russian certificate adds SeriesLatin, SeriesCyrillic, ActNumber and
        /// ActNumberIssueDate; USSR adds Series and ActNumber; foreign adds only Series.
        /// </summary>
        private void ResetDecorFields()
        {
            _fields = new List<string>
            {
                "FirstName", "LastName", "MiddleName", "BirthDate", "MaleGender", "Snils", "Inn",
                "Number", "IssueDate", "IssuedBy", "Number", "ExpiryDate"
            };
            switch (CertificateType)
            {
                case BirthCertificateType.Russia:
                    _fields.AddRange(new[] { "SeriesLatin", "SeriesCyrillic", "ActNumber", "ActNumberIssueDate" });

                    break;

                case BirthCertificateType.USSR:
                    _fields.AddRange(new[] { "Series", "ActNumber" });

                    break;

                case BirthCertificateType.Other:
                    _fields.Add("Series");
                    break;
            }
        }

        /// <summary>
        /// Wipes the data of each certificate decor that exists and detaches the CanSubmit listener
        /// from it.
        /// </summary>
        private void ClearDecorEntries()
        {
            if (BirthCertificate != null)
            {
                BirthCertificate.ClearData();
                BirthCertificate.PropertyChanged -= Child_PropertyChanged;
            }
            if (BirthCertificateUSSR != null)
            {
                BirthCertificateUSSR.ClearData();
                BirthCertificateUSSR.PropertyChanged -= Child_PropertyChanged;
            }
            if (BirthCertificateOther != null)
            {
                BirthCertificateOther.ClearData();
                BirthCertificateOther.PropertyChanged -= Child_PropertyChanged;
            }
        }

        private void SetupAllDecorEntries()
        {
            ClearDecorEntries();
        }

        /// <summary>
        /// The certificate is captured once so the same decor is prepared, validated and filled.
        /// PrepareSave runs before validation, so validation sees the prepared values. Medical
        /// insurance is validated only when it reports ShouldValidate.
        /// </summary>
        protected override async void DoSaveCommand()
        {
            var certificate = CurrentCertificate;
            if (Child == null || certificate == null || MedicalInsurance == null) return;

            if (!CheckHostReachability(DoSaveCommand)) return;

            certificate.PrepareSave();

            if (!Validate(Child) ||
                !Validate(certificate, StringResources.Profile_BirthCertificate) ||
                (MedicalInsurance.ShouldValidate && !(MedicalInsurance.ShouldValidate && Validate(MedicalInsurance, StringResources.Profile_MedicalInsurance))))
                return;
            // Checks the child's birth date against the certificate's issue date and act date.
            // Each error maps to its own alert text and stops the save.
            var res = Child.ValidateBirthAndBcIssueDate();
            if (res != DateInputError.none)
            {
                switch (res)
                {
                    case DateInputError.issueeDateIsLessThanBirthDate:
                        _messageError = StringResources.ChildIssueeDateIsLessThanBirthDate;
                        break;
                    case DateInputError.actDateIsLessThanBirthDate:
                        _messageError = StringResources.ChildActDateIsLessThanBirthDate;
                        break;
                    case DateInputError.actDateIsGreaterThanIssueDate:
                        _messageError = StringResources.ChildActDateIsGreaterThanIssueDate;
                        break;
                    case DateInputError.none:
                    default:
                        break;
                }
                _userDialogService.Alert(new AlertConfig
                {
                    Message = _messageError,
                    OkText = StringResources.Close
                });
                return;
            }

            ShowIndicator(StringResources.SavingData);

            // Copies the decor data into the entity before it is sent, because the provider
            // receives Child.Entity rather than the decors.
            Child.FillDocuments();

            var response = CanDelete ? await _kidsContentProvider.UpdateChild(Child.Entity, _userOid) : await _kidsContentProvider.CreateChild(Child.Entity, _userOid);

            // Only a successful response reports the save and closes the screen. The indicator is
            // hidden on both paths, and CanSubmit and CanDelete are raised again because a create
            // may now have set an id.
            if (CheckServiceResponse(response, DoSaveCommand, CommonStrings.ServiceNotAvailable_ChildDetaills))
            {
                ReportSaveFormEvent(PageTitle);
                Close(this);
            }

            HideIndicator();

            RaisePropertyChanged(() => CanSubmit);
            RaisePropertyChanged(() => CanDelete);
        }

        public ICommand DeleteChildCommand => _deleteChildCommand ?? (_deleteChildCommand = new MvxCommand(DoDeleteChildCommand));

        /// <summary>
        /// Asks for confirmation before deleting. The actual call runs only when OK is pressed and
        /// the id is still present, and the screen closes only on a successful response.
        /// </summary>
        private void DoDeleteChildCommand()
        {
            if (!CanDelete) return;

            _userDialogService.Confirm(new ConfirmConfig
            {
                Message = StringResources.Profile_ConfirmDeleteChildData,
                OkText = StringResources.Delete,
                CancelText = StringResources.Cancel,
                OnAction = async okPressed =>
                {
                    if (!okPressed) return;

                    ShowIndicator();
                    if (Child.Id != null)
                    {
                        var response = await _kidsContentProvider.DeleteChild(_userOid, (int)Child.Id);

                        if (CheckServiceResponse(response, DoDeleteChildCommand, CommonStrings.ServiceNotAvailable_ChildDetaills))
                        {
                            ReportDeleteFormEvent(PageTitle);
                            Close(this);
                        }
                    }

                    HideIndicator();

                    RaisePropertyChanged(() => CanSubmit);
                }
            });
        }

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxCommand(DoCancelCommand));

        /// <summary>
        /// Discards edits by rebuilding the editable copy from a fresh deep copy of the snapshot,
        /// so later edits again leave the snapshot untouched. The type-change handler is taken off
        /// the old copy first, so the discarded copy can no longer trigger listener resets. The
        /// Child setter moves Child_PropertyChanged, and the type listeners are then rebuilt for
        /// the restored certificate type.
        /// </summary>
        private void DoCancelCommand()
        {
            _child.PropertyChanged -= ChildOnPropertyChanged;
            Child = new ChildDecor(_initialChild.Entity.DeepCopy());
            ClearDecorFieldsListeners();
            ResetChildDecorEvents();
            _child.PropertyChanged += ChildOnPropertyChanged;
            RaisePropertyChanged(() => CanSubmit);
        }

        public ICommand GoToMapCommand => _goToMapCommand ?? (_goToMapCommand = new MvxCommand(DoGoToMapCommand));

        private void DoGoToMapCommand() => ShowViewModel<Map.MapViewModel>();

        public ICommand ChangeTypeCommand => _changeTypeCommand ?? (_changeTypeCommand = new MvxCommand(DoChangeTypeCommand));

        /// <summary>
        /// Offers a type picker only for an untrusted certificate on Android; anywhere else the
        /// command does nothing.
        /// </summary>
        private void DoChangeTypeCommand()
        {
            if (!CurrentCertificate.Trusted && Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid)
            {
                Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfigExtended
                {
                    SelectedText = CertificateType.ToString(),
                    UseDefaultSheet = true,
                    UseBottomSheet = true,
                    Options = new List<ActionSheetOption>
                    {
                        new ActionSheetOption(StringResources.Russia, () =>
                        {
                            // Each option writes to Child.CertificateType only when the type
                            // actually changes. Picking the current type therefore causes no
                            // rebuild of fields or listeners.
                            if (CertificateType != BirthCertificateType.Russia)
                                Child.CertificateType = BirthCertificateType.Russia;
                        }),
                        new ActionSheetOption(StringResources.USSR, () =>
                        {
                            if (CertificateType != BirthCertificateType.USSR)
                                Child.CertificateType = BirthCertificateType.USSR;
                        }),
                        new ActionSheetOption(StringResources.AnotherCountry, () =>
                        {
                            if (CertificateType != BirthCertificateType.Other)
                                Child.CertificateType = BirthCertificateType.Other;
                        }),
                    },
                    Cancel = new ActionSheetOption(StringResources.ToCancel, () => { })
                });
            }
        }
    }
}
