/*
 * Drives the user's profile screen. On activation it first shows cached documents, vehicles and
 * personal data from the common objects service. It then refetches contacts, documents, vehicles,
 * personal data and addresses for the current user oid from the profile content provider and
 * rebuilds the two bound lists of profile items. Bindable properties turn each document,
 * identifier and contact into display text, falling back to "not filled" resources, and their
 * setters raise notifications for every dependent text. Commands and list items open other view
 * models, log out, and start avatar editing from the camera or gallery with platform-specific
 * permission checks. Much state is shared through the static Settings, which this class reads
 * (user oid, verification flags, pending email confirmation) and writes (avatar URL, first name,
 * edit and contact flags).
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.PictureChooser;
using Newtonsoft.Json;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.Common.ViewModels.Social;
using SolnoLor.Common.ViewModels.Consents;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.ContentProviders;
using SolnoLor.Data;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

#endregion

namespace SolnoLor.Common.ViewModels.Profile
{
    /// <summary>
    /// Busy handling comes from the base class: ShowIndicator, HideIndicator and IsBusy are used
    /// around the network round trips below, and several methods leave the indicator showing for
    /// their caller to hide.
    /// </summary>
    public class ProfileViewModel : BusyCapableViewModel
    {
        private readonly ITargetPlatform _targetPlatform;
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;
        /// <summary>
        /// Document types that count as a birth certificate. BirthCertificate shows the first
        /// element of DocumentsCollection whose type is in this list, so collection order decides,
        /// not the order of this list.
        /// </summary>
        private readonly List<DocumentType> _bcTypes = new List<DocumentType> { DocumentType.Rid, DocumentType.Birthid15, DocumentType.BirthId14, DocumentType.BirthId45 };
        /// <summary>
        /// Backing lists for Documentation and AdditionalInformation. They are created once in the
        /// constructor and refilled in place by GenerateProfileList, so the list instances a view
        /// binds to never change.
        /// </summary>
        private readonly List<ProfileListItem> _documentation;
        private readonly List<ProfileListItem> _additionalInformation;

        /// <summary>
        /// Current user's oid, read from Settings in the constructor and again on every Activated.
        /// LoadAllPersonalData closes the screen when it has no value.
        /// </summary>
        protected string _userOid;

        private MvxCommand<FirstVerificationScreen> _additionalPersonalDataCommand;
        private MvxCommand _logoutCommand;
        private MvxCommand _editPersonalDataCommand;
        private MvxCommand _socialCommand;
        private MvxCommand _pushOptionsCommand;
        private MvxCommand _permissionsOptionsCommand;
        private MvxCommand _selectInformationBlockCommand;
        private MvxCommand<ProfileListItem> _selectDocumentCommand;
        private MvxCommand<string> _goToEditContactInfoCommand;
        private MvxCommand _editAvatarCommand;
        private MvxCommand _bioMethricInfoCommand;

        private PersonalDataDecor _personalData;
        private InformationBlock _informationBlock;
        private Documents _documentsCollection;
        private Vehicles _vehiclesCollection;
        private string _vehiclesCount;
        private bool _isInformationBlockVisible;
        private IMvxMessenger _messenger;
        private PersonalContactDecor _mobile;
        private PersonalContactDecor _email;
        /// <summary>
        /// Pending email confirmation id, copied from Settings by HandleConfirmEmail.
        /// </summary>
        private string _verifyId;

        #region Constructors

        /// <summary>
        /// Only stores dependencies and creates the empty lists; nothing is loaded until Activated
        /// runs.
        /// </summary>
        public ProfileViewModel(IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService, ITargetPlatform targetPlatform, IMvxMessenger messenger)
        {
            _commonObjectsService = commonObjectsService;
            _profileContentProvider = profileContentProvider;
            _targetPlatform = targetPlatform;
            _userOid = Settings.ValnozoOid;
            _messenger = messenger;

            _documentation = new List<ProfileListItem>();
            _additionalInformation = new List<ProfileListItem>();
        }

        /// <summary>
        /// Handler for AvatarUpdateMessage, subscribed on the main thread in ViewLoaded. It reloads
        /// all data only if personal data was loaded before, then hides the indicator that
        /// LoadAllPersonalData left showing. Being async void, the messenger cannot await it.
        /// </summary>
        private async void OnAvatarUpdated(AvatarUpdateMessage obj)
        {
            if (PersonalData != null)
            {
                await LoadAllPersonalData();
                HideIndicator();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each command property builds its MvxCommand on first read and returns the cached
        /// instance on later reads.
        /// </summary>
        public ICommand SocialCommand
        {
            get
            {
                _pushOptionsCommand = _pushOptionsCommand ?? new MvxCommand(DoSocialCommand);
                return _pushOptionsCommand;
            }
        }

        public ICommand PushOptionsCommand
        {
            get
            {
                _socialCommand = _socialCommand ?? new MvxCommand(DoPushOptionsCommand);
                return _socialCommand;
            }
        }

        public ICommand PermissionsOptionsCommand
        {
            get
            {
                _permissionsOptionsCommand = _permissionsOptionsCommand ?? new MvxCommand(DoPermissionsOptionsCommand);
                return _permissionsOptionsCommand;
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

        public ICommand LogoutCommand
        {
            get
            {
                _logoutCommand = _logoutCommand ?? new MvxCommand(DoLogoutCommand);
                return _logoutCommand;
            }
        }

        /// <summary>
        /// The FirstVerificationScreen argument selects the verification screen;
        /// DoAdditionalPersonalDataCommand does the routing.
        /// </summary>
        public ICommand AdditionalPersonalDataCommand
        {
            get
            {
                _additionalPersonalDataCommand = _additionalPersonalDataCommand ?? new MvxCommand<FirstVerificationScreen>(DoAdditionalPersonalDataCommand);
                return _additionalPersonalDataCommand;
            }
        }

        public ICommand SelectInformationBlockCommand
        {
            get
            {
                _selectInformationBlockCommand = _selectInformationBlockCommand ?? new MvxCommand(DoSelectInformationBlockCommand);
                return _selectInformationBlockCommand;
            }
        }

        public ICommand SelectDocumentCommand
        {
            get
            {
                _selectDocumentCommand = _selectDocumentCommand ?? new MvxCommand<ProfileListItem>(DoSelectDocumentCommand);
                return _selectDocumentCommand;
            }
        }

        public ICommand EditAvatarCommand
        {
            get
            {
                _editAvatarCommand = _editAvatarCommand ?? new MvxCommand(DoEditAvatarCommand);
                return _editAvatarCommand;
            }
        }

        public ICommand GoToEditContactInfoCommand
        {
            get
            {
                _goToEditContactInfoCommand = _goToEditContactInfoCommand ?? new MvxCommand<string>(DoGoToEditContactInfoCommand);
                return _goToEditContactInfoCommand;
            }
        }

        /// <summary>
        /// Any argument other than the exact string "Mobile", null included, is treated as email
        /// and stored in Settings.IsEmail for the edit screen. The infoType title is the "change"
        /// resource when a value exists and the "add" resource otherwise: a mobile with a value
        /// gives ProfileView_ChangePhone, a null Mobile gives ProfileView_AddPhone.
        /// </summary>
        private void DoGoToEditContactInfoCommand(string obj)
        {
            Settings.IsEmail = obj != "Mobile";

            if (Settings.IsEmail)
            {
                ShowViewModel<EditContactInfoViewModel>(new { infoType = Email?.Value?.HasValue() == true ? StringResources.ProfileView_ChangeEmail : StringResources.ProfileView_AddEmail });
            }
            else
            {
                ShowViewModel<EditContactInfoViewModel>(new { infoType = Mobile?.Value?.HasValue() == true ? StringResources.ProfileView_ChangePhone : StringResources.ProfileView_AddPhone });
            }
        }

        /// <summary>
        /// When personal data has both an avatar uuid and an avatar, the current image is fetched
        /// and opened in the editor as base64 with isNew false. With no avatar, or when the fetch
        /// returns null, no data or an error, control falls through to the action sheet offering
        /// camera or gallery. The cancel option has an empty action and just closes the sheet.
        /// </summary>
        public virtual async void DoEditAvatarCommand()
        {
            if (PersonalData?.AvatarUuid?.HasValue() == true &&
                PersonalData.Avatar.HasValue())
            {
                ShowIndicator(StringResources.Loading);

                var result = await _profileContentProvider.GetAvatarSource(Settings.ValnozoOid);

                HideIndicator();

                if (result != null && result.Data != null && !result.HasError)
                {
                    ShowViewModel<AvatarEditViewModel>(new { avatarBody = Convert.ToBase64String(result.Data), isNew = false });
                    return;
                }
            }

            Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfigExtended
            {
                Cancel = new ActionSheetOption(StringResources.Cancel, () => { }),
                UseDefaultSheet = true,
                Options = new List<ActionSheetOption>
                {
                    new ActionSheetOption(StringResources.TakePhoto, PrepareTakePhoto),
                    new ActionSheetOption(StringResources.ChooseFromGallery, ChooseFromGallery)
                }
            });
        }

        /// <summary>
        /// Runs the Open delegate that GenerateProfileList set for the tapped item.
        /// </summary>
        private void DoSelectDocumentCommand(ProfileListItem profileListItem)
        {
            profileListItem.Open();
        }

        /// <summary>
        /// Routes by the block's exact Type value. The switch matches whole values, so a type
        /// combining several flags either hits one of the explicit no-op cases or matches no case,
        /// and nothing happens either way.
        /// </summary>
        private void DoSelectInformationBlockCommand()
        {
            if (InformationBlock == null)
            {
                return;
            }

            switch (InformationBlock.Type)
            {
                case InformationBlockType.None:
                // Combinations of the verification flags are listed to do nothing; only a single
                // flag value navigates.
                case InformationBlockType.InputPassportSnils | InformationBlockType.VerificationInProgress:
                case InformationBlockType.InputPassportSnils | InformationBlockType.VerificationFailed:
                case InformationBlockType.VerificationInProgress | InformationBlockType.VerificationFailed:
                case InformationBlockType.InputPassportSnils | InformationBlockType.VerificationInProgress | InformationBlockType.VerificationFailed:
                case InformationBlockType.ApproveYourAccount:
                    break;

                case InformationBlockType.InputPassportSnils:
                    ShowViewModel<VerificationPassportViewModel>(new { isVerificationAsFirst = true });
                    break;

                // An ongoing and a failed verification both open the same auto-verification
                // screen.
                case InformationBlockType.VerificationInProgress:
                case InformationBlockType.VerificationFailed:
                    ShowViewModel<AutoVerificationViewModel>();
                    break;

                case InformationBlockType.InputInn:
                    ShowViewModel<InnEditViewModel>();
                    break;
                // A profile in progress opens the map screen.
                case InformationBlockType.InProgressProfile:
                    ShowViewModel<Map.MapViewModel>();
                    break;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Ignored while busy. The metric event is reported as soon as the command runs, before the
        /// user answers and whatever the answer is.
        /// </summary>
        private void DoLogoutCommand()
        {
            if (IsBusy)
            {
                return;
            }
            ReportMetricaEvent(MetrikaEvents.ProfileExit);
            Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
            {
                Message = StringResources.Profile_ExitConfirm,
                OnAction = async (ok) =>
                {
                    if (ok)
                    {
                        ShowIndicator(StringResources.Loading);

                        // RevokeRequest reads Settings.EntToken, so it has to run before
                        // ClearAuthorizationData. Its response is not inspected: local data is
                        // cleared and login shown after it completes, whatever it returned.
                        await Mvx.Resolve<IAuthorizationVALNOZOContentProvider>().RevokeRequest(Settings.EntToken);

                        HideIndicator();
                        Settings.ClearAuthorizationData();
                        ShowViewModel<LoginViewModel>();

                        // The badge plugin is optional; TryResolve leaves the badge untouched on
                        // platforms where none is registered.
                        IBadgePlugin badgePlugin;
                        if (Mvx.TryResolve(out badgePlugin))
                        {
                            badgePlugin.Badge = 0;
                        }

                        // Also drops verification personal data kept in Settings, so the next user
                        // starts without it.
                        Settings.TempVerificationPersonalData = null;
                    }
                },
                OkText = StringResources.Yes,
                CancelText = StringResources.No
            });
        }

        private void DoSocialCommand()
        {
            // Passes the current time as updateDate to the social list screen.
            ShowViewModel<SocialListViewModel>(new { updateDate = DateTime.Now });
        }

        protected virtual void DoPushOptionsCommand()
        {
            ShowViewModel<PushOptionsViewModel>();
        }

        private void DoPermissionsOptionsCommand()
        {
            ShowViewModel<PermissionsOptionsViewModel>();
        }

        private void DoEditPersonalDataCommand()
        {
            ShowViewModel<VerificationPersonalDataViewModel>();
        }

        /// <summary>
        /// A verification already in progress, per the Settings flag, overrides the requested
        /// screen and opens the auto-verification screen. Screen values other than the three listed
        /// do nothing.
        /// </summary>
        private void DoAdditionalPersonalDataCommand(FirstVerificationScreen screen)
        {
            if (Settings.VerifiсationInProgress)
            {
                ShowViewModel<AutoVerificationViewModel>();
                return;
            }

            switch (screen)
            {
                case FirstVerificationScreen.Passport:
                    ShowViewModel<VerificationPassportViewModel>(new { isVerificationAsFirst = true });
                    break;
                case FirstVerificationScreen.Snils:
                    ShowViewModel<VerificationSnilsViewModel>();
                    break;
                case FirstVerificationScreen.PersonalData:
                    ShowViewModel<VerificationPersonalDataViewModel>();
                    break;
            }
        }

        #endregion

        #region OverridePropertyies

        public override string PageTitle
        {
            get
            {
                return StringResources.Profile;
            }
        }

        public List<ProfileListItem> Documentation { get { return _documentation; } }
        public List<ProfileListItem> AdditionalInformation { get { return _additionalInformation; } }

        /// <summary>
        /// Setting the block also recomputes IsInformationBlockVisible from its IsVisible flag; a
        /// null block hides it.
        /// </summary>
        public InformationBlock InformationBlock
        {
            get
            {
                return _informationBlock;
            }
            set
            {

                _informationBlock = value;
                IsInformationBlockVisible = InformationBlock?.IsVisible ?? false;
                RaisePropertyChanged(() => InformationBlock);
            }
        }

        public bool IsInformationBlockVisible
        {
            get
            {
                return _isInformationBlockVisible;
            }
            set
            {
                _isInformationBlockVisible = value;
                RaisePropertyChanged(() => IsInformationBlockVisible);
            }
        }

        /// <summary>
        /// Last, first and middle name joined by single spaces. Missing parts become empty strings,
        /// so a profile with only last and first name gives "Last First " with a trailing space.
        /// </summary>
        public string FullName
        {
            get
            {
                return $"{LastName} {FirstName} {MiddleName}";
            }
        }
        /// <summary>
        /// Returns an empty string when personal data or its first name is null or has no value;
        /// LastName and MiddleName follow the same rule.
        /// </summary>
        public virtual string FirstName
        {
            get
            {
                if (_personalData?.FirstName?.HasValue() != true)
                {
                    return string.Empty;
                }
                return _personalData.FirstName;
            }
        }
        public virtual string LastName
        {
            get
            {
                if (_personalData?.LastName?.HasValue() != true)
                {
                    return string.Empty;
                }
                return _personalData.LastName;
            }
        }
        public virtual string MiddleName
        {
            get
            {
                if (_personalData?.MiddleName?.HasValue() != true)
                {
                    return string.Empty;
                }
                return _personalData.MiddleName;
            }
        }

        /// <summary>
        /// Same joining rule as FullName, without the last name.
        /// </summary>
        public string FirstAndMiddleName
        {
            get
            {
                return $"{FirstName} {MiddleName}";
            }
        }

        public virtual string ChangeUserButtonText
        {
            get
            {
                return StringResources.Profile_ChangeUser;
            }
        }

        /// <summary>
        /// The setter notifies every name, identifier and DrivingLicense property derived from
        /// personal data, then mirrors the avatar and first name into Settings; assigning null
        /// writes null to both settings.
        /// </summary>
        public PersonalDataDecor PersonalData
        {
            get
            {
                return _personalData;
            }
            set
            {
                _personalData = value;

                RaisePropertyChanged(() => PersonalData);
                RaisePropertyChanged(() => FirstName);
                RaisePropertyChanged(() => LastName);
                RaisePropertyChanged(() => FirstAndMiddleName);
                RaisePropertyChanged(() => FullName);
                RaisePropertyChanged(() => Passport);
                RaisePropertyChanged(() => Snils);
                RaisePropertyChanged(() => Inn);
                RaisePropertyChanged(() => DrivingLicense);

                Settings.AvatarUrl = _personalData?.Avatar;
                Settings.FirstName = _personalData?.FirstName;
            }
        }

        /// <summary>
        /// The setter notifies every document-derived text property, so the bound labels refresh
        /// together.
        /// </summary>
        public Documents DocumentsCollection
        {
            get
            {
                return _documentsCollection;
            }
            set
            {
                _documentsCollection = value;

                RaisePropertyChanged(() => DocumentsCollection);
                RaisePropertyChanged(() => DrivingLicense);
                RaisePropertyChanged(() => BirthCertificate);
                RaisePropertyChanged(() => MedicalInsurance);
                RaisePropertyChanged(() => InternationalPassport);
                RaisePropertyChanged(() => MilitaryID);
            }
        }

        public string VehiclesCount
        {
            get
            {
                return _vehiclesCount;
            }
            set
            {
                _vehiclesCount = value;
                RaisePropertyChanged(() => VehiclesCount);
            }
        }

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

        public string Passport
        {
            get
            {
                return GetDulInfo();
            }
        }

        /// <summary>
        /// Takes the first document that is both an identity document (IsDul) and verified;
        /// unverified ones are skipped. The text is "Series Number", followed by a comma, the
        /// Given_m resource and the issue date as dd.MM.yyyy when an issue date is set. With no
        /// such document it returns NotFilled_Single.
        /// </summary>
        private string GetDulInfo()
        {
            var dul = _documentsCollection?.Elements?.FirstOrDefault(x => x.IsDul && x.IsVerified);
            if (dul != null)
            {
                var info = $"{dul.Series} {dul.Number}";
                if (dul.IssueDate.HasValue)
                {
                    info += $", {StringResources.Given_m} {dul.IssueDate.Value:dd.MM.yyyy}";
                }
                return info;
            }

            return StringResources.NotFilled_Single;
        }

        /// <summary>
        /// Only null counts as missing; an empty SNILS string is returned as is. Inn follows the
        /// same rule.
        /// </summary>
        public string Snils
        {
            get
            {
                if (PersonalData?.Snils == null)
                {
                    return StringResources.NotFilled_Single;
                }

                return PersonalData.Snils;
            }
        }

        public string Inn
        {
            get
            {
                if (PersonalData?.Inn == null)
                {
                    return StringResources.NotFilled_Single;
                }

                return PersonalData.Inn;
            }
        }

        /// <summary>
        /// First document of type DriverLicence, shown as series and number plus Given_n and the
        /// issue date in dd.MM.yyyy when present. Its fallback is NotFilled, while most sibling
        /// properties use NotFilled_Single.
        /// </summary>
        public string DrivingLicense
        {
            get
            {
                if (DocumentsCollection?.Elements?.Any() == true)
                {
                    var document = DocumentsCollection.Elements.FirstOrDefault(x => x.Type == DocumentType.DriverLicence);
                    if (document != null)
                    {
                        return document.IssueDate.HasValue ? $"{document.Series} {document.Number}, {StringResources.Given_n} {document.IssueDate.Value:dd.MM.yyyy}" : $"{document.Series} {document.Number}";
                    }
                }

                return StringResources.NotFilled;
            }
        }

        /// <summary>
        /// Same format as DrivingLicense, for the first document whose type is one of the birth
        /// certificate types.
        /// </summary>
        public string BirthCertificate
        {
            get
            {
                if (DocumentsCollection?.Elements?.Any() == true)
                {
                    var document = DocumentsCollection.Elements.FirstOrDefault(x => _bcTypes.Contains(x.Type));
                    if (document != null)
                    {
                        return document.IssueDate.HasValue ? $"{document.Series} {document.Number}, {StringResources.Given_n} {document.IssueDate.Value:dd.MM.yyyy}" : $"{document.Series} {document.Number}";
                    }
                }

                return StringResources.NotFilled;
            }
        }

        /// <summary>
        /// Medical insurance shows only the number, with no series, followed by the expiry date in
        /// dd.MM.yyyy when one is set.
        /// </summary>
        public string MedicalInsurance
        {
            get
            {
                if (DocumentsCollection?.Elements?.Any() == true)
                {
                    var insurance = DocumentsCollection.Elements.FirstOrDefault(x => x.Type == DocumentType.MedicalInsurance);
                    if (insurance != null)
                    {
                        return insurance.ExpiryDate.HasValue ? $"{insurance.Number}, до {insurance.ExpiryDate.Value:dd.MM.yyyy}" : insurance.Number;
                    }
                }

                return StringResources.NotFilled_Single;
            }
        }

        /// <summary>
        /// The foreign passport text uses the expiry date instead of the issue date.
        /// </summary>
        public string InternationalPassport
        {
            get
            {
                if (DocumentsCollection?.Elements?.Any() == true)
                {
                    var document = DocumentsCollection.Elements.FirstOrDefault(x => x.Type == DocumentType.ForeignPassport);
                    if (document != null)
                    {
                        return document.ExpiryDate.HasValue ? $"{document.Series} {document.Number}, до {document.ExpiryDate.Value:dd.MM.yyyy}" : $"{document.Series} {document.Number}";
                    }
                }

                return StringResources.NotFilled_Single;
            }
        }

        /// <summary>
        /// Military ID uses the Given_m resource with the issue date, like the identity document
        /// text.
        /// </summary>
        public string MilitaryID
        {
            get
            {
                if (DocumentsCollection?.Elements?.Any() == true)
                {
                    var document = DocumentsCollection.Elements.FirstOrDefault(x => x.Type == DocumentType.MilitaryId);
                    if (document != null)
                    {
                        return document.IssueDate.HasValue ? $"{document.Series} {document.Number}, {StringResources.Given_m} {document.IssueDate.Value:dd.MM.yyyy}" : $"{document.Series} {document.Number}";
                    }
                }

                return StringResources.NotFilled_Single;
            }
        }

        public PersonalContactDecor ContactInfo { get; set; }

        /// <summary>
        /// Falls back to ProfileView_EmptyPhone when there is no mobile or its value is empty.
        /// </summary>
        public string MobileText
        {
            get
            {
                return Mobile?.Value?.HasValue() == true ? Mobile.Value : StringResources.ProfileView_EmptyPhone;
            }
        }

        /// <summary>
        /// The setter also notifies MobileText and MobileStatusDescription, which are derived from
        /// it.
        /// </summary>
        public PersonalContactDecor Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;

                RaisePropertyChanged(() => Mobile);
                RaisePropertyChanged(() => MobileText);
                RaisePropertyChanged(() => MobileStatusDescription);
            }
        }

        /// <summary>
        /// Non-empty only when a mobile exists and is explicitly unverified; a null Mobile gives
        /// empty text.
        /// </summary>
        public string MobileStatusDescription { get { return Mobile?.IsVerified == false ? StringResources.ProfileView_InputSmsForVerify : string.Empty; } }

        /// <summary>
        /// Unlike MobileText, only a null value falls back here; an empty email string is shown as
        /// is.
        /// </summary>
        public string EmailText
        {
            get
            {
                return Email?.Value ?? StringResources.ProfileView_EmptyEmail;
            }
        }

        public PersonalContactDecor Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;

                RaisePropertyChanged(() => Email);
                RaisePropertyChanged(() => EmailText);
                RaisePropertyChanged(() => EmailStatusDescription);
            }
        }

        /// <summary>
        /// Checked in order when an email exists. An expired code on an unverified email gives the
        /// expired-link text with VerifyingValue if IsVerified is set, and the new-email-expired
        /// text otherwise. Any other unverified email gives the change-in-process text with
        /// VerifyingValue if IsVerified is set, and the follow-link text otherwise. A verified
        /// email, or no email, gives an empty string.
        /// </summary>
        public string EmailStatusDescription
        {
            get
            {
                if (Email != null)
                {
                    if (Email.IsCfmCodeExpired && !Email.IsVerifiedEmail)
                    {
                        if (Email.IsVerified)
                        {
                            return string.Format(StringResources.ProfileView_ChangeEmailExpiredLink, Email.VerifyingValue);
                        }

                        return StringResources.ProfileView_NewEmailIsExpired;
                    }

                    if (!Email.IsVerifiedEmail)
                    {
                        if (Email.IsVerified)
                        {
                            return string.Format(StringResources.ProfileView_ChangeEmailInProcess, Email.VerifyingValue);
                        }
                        return StringResources.ProfileView_GoToLinkForVerify;
                    }
                }

                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Subscribes to avatar updates on the main thread. The token is kept in Settings because
        /// the MvvmCross messenger holds subscriptions weakly by default and drops one once its
        /// token is collected.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            Settings.AvatarUpdateMessageToken = _messenger.SubscribeOnMainThread<AvatarUpdateMessage>(OnAvatarUpdated);
        }
        /// <summary>
        /// Activated вызывается на BusyCabaleViewModel 
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            // The block stays hidden until UpdateInformationalBlock sets it again.
            IsInformationBlockVisible = false;

            // Re-read on every activation, so a change of user after construction is picked up.
            _userOid = Settings.ValnozoOid;
            // CheckHostReachability receives this method as a retry callback. When it returns
            // false, the screen closes instead of loading.
            if (CheckHostReachability(() => Activated()))
            {
                // Cached data is shown first. needLoadData is true if documents, vehicles or
                // personal data were missing from the cache.
                var needLoadData = GetCachedOjects();
                // A pending email confirmation is sent before the profile is fetched, so the
                // contacts loaded afterwards are requested after it.
                await HandleConfirmEmail();

                // With an incomplete cache the information block is deferred, because
                // UpdateInformationalBlock dereferences PersonalData without a null check. With a
                // complete cache PersonalData is already set, and the block is built before the
                // refresh.
                if (needLoadData)
                {
                    ShowIndicator();
                }
                else
                {
                    await UpdateInformationalBlock();
                }

                await LoadDataAction();

                // The information block that waited for fresh data is built now, unless the
                // personal data could not be loaded either.
                if (needLoadData && PersonalData != null)
                {
                    await UpdateInformationalBlock();
                }

                // Hides any indicator left by this method, UpdateInformationalBlock or
                // LoadAllPersonalData.
                if (IsBusy)
                {
                    HideIndicator();
                }

                // Raised again so the view rereads the block after the refresh, even when its
                // value was assigned before loading.
                RaisePropertyChanged(() => InformationBlock);

                DataLoaded();
            }
            else
            {
                Close(this);
            }
        }

        /// <summary>
        /// Consumes the confirmation id once. It is sent for the current user and cleared from
        /// Settings whatever the response, so a later activation does not send it again.
        /// </summary>
        private async Task HandleConfirmEmail()
        {
            _verifyId = Settings.EmailConfirmationId;
            if (!string.IsNullOrEmpty(_verifyId))
            {
                await _profileContentProvider.ConfirmEmail(_userOid, _verifyId);
                Settings.EmailConfirmationId = null;
            }
        }

        /// <summary>
        /// Requires PersonalData to be set. When a verification is pending and not marked failed, a
        /// block with the in-progress flag is published first, so the view shows it during the
        /// status request. A valid response for a verification that is still running keeps the
        /// flag; a finished one records failure from VerificationSucceed. If the response check
        /// fails, the final block is built with in-progress false. The indicator shown here is left
        /// for the caller to hide.
        /// </summary>
        private async Task UpdateInformationalBlock()
        {
            var verifInProg = false;
            if (Settings.VerifiсationInProgress && !Settings.IsVerificationFailed)
            {
                InformationBlock = InformationBlock.Create(PersonalData.Snils.HasValue(),
                    true,
                    Settings.IsVerificationFailed,
                    PersonalData.Inn.HasValue(),
                    PersonalData.IsConfirmedProfile,
                    PersonalData.IsInProgressProfile);

                ShowIndicator();
                var checkResultResponse = await _profileContentProvider.GetVerificationProcessStatus(
                    Settings.VerificationRequestId);

                if (CheckServiceResponse(checkResultResponse))
                {
                    if (!checkResultResponse.Data.VerificationIsOver)
                    {
                        verifInProg = true;
                    }
                    else
                    {
                        Settings.IsVerificationFailed = !checkResultResponse.Data.VerificationSucceed;
                    }
                }
            }

            // The final block always replaces the provisional one, using the failed flag as just
            // updated.
            InformationBlock = InformationBlock.Create(PersonalData.Snils.HasValue(),
                verifInProg,
                Settings.IsVerificationFailed,
                PersonalData.Inn.HasValue(),
                PersonalData.IsConfirmedProfile,
                PersonalData.IsInProgressProfile);

        }

        /// <summary>
        /// Applies each cached object that exists and reports whether any of the three is missing.
        /// For example, with documents and personal data cached but vehicles missing,
        /// DocumentsCollection and PersonalData are set, the result is true, and the lists are not
        /// built here because the refresh will build them.
        /// </summary>
        private bool GetCachedOjects()
        {
            bool needLoadData = false;
            var documentsObject = _commonObjectsService.GetObject<Documents>();
            if (documentsObject == null)
            {
                needLoadData = true;
            }
            else
            {
                DocumentsCollection = documentsObject;
            }

            var vehiclesObject = _commonObjectsService.GetObject<Vehicles>();
            if (vehiclesObject == null)
            {
                needLoadData = true;
            }
            else
            {
                VehiclesCollection = vehiclesObject;
            }

            var personalDataObject = _commonObjectsService.GetObject<PersonalData>();
            if (personalDataObject == null)
            {
                needLoadData = true;
            }
            else
            {
                // Cached documents are attached to the decorator when they exist, before it is
                // assigned to PersonalData.
                var decoratedPersonalData = new PersonalDataDecor(personalDataObject);
                if (documentsObject != null)
                {
                    decoratedPersonalData.Documents = documentsObject;
                }

                PersonalData = decoratedPersonalData;
            }

            if (!needLoadData)
            {
                GenerateProfileList();
            }

            return needLoadData;
        }

        /// <summary>
        /// Loads the screen's data on activation; the personal profile loads all personal data.
        /// </summary>
        protected virtual Task LoadDataAction()
        {
            return LoadAllPersonalData();
        }

        /// <summary>
        /// Loads every profile part for the current oid and applies each part separately. The
        /// indicator is not hidden here; Activated and OnAvatarUpdated hide it.
        /// </summary>
        private async Task LoadAllPersonalData()
        {
            if (_userOid.HasValue())
            {
                ShowIndicator();

                var contactResponseTaks = _profileContentProvider.GetContactsData(_userOid);
                var documentsResponseTask = _profileContentProvider.GetDocuments(_userOid);
                var vehiclesResponseTask = _profileContentProvider.GetVehicles(_userOid);
                var personalDataResponseTask = _profileContentProvider.GetPersonalData(_userOid);
                var addressesResponseTask = _profileContentProvider.GetAddresses(_userOid);

                // The five requests run concurrently, so the wait is set by the slowest request
                // rather than the sum. The awaits that follow only read results of tasks that have
                // already completed.
                await Task.WhenAll(contactResponseTaks,
                    documentsResponseTask,
                    vehiclesResponseTask,
                    personalDataResponseTask,
                    addressesResponseTask);

                var contactResponse = await contactResponseTaks;
                var documentsResponse = await documentsResponseTask;
                var vehiclesResponse = await vehiclesResponseTask;
                var personalDataResponse = await personalDataResponseTask;
                var addressResponse = await addressesResponseTask;

                // Errors are reported once for the whole batch. The per-response checks below only
                // decide which parts are applied, and any part whose request failed keeps its
                // earlier value.
                CheckManyServiceResponse(false, null, null,
                    "Профиль временно не доступен",
                    contactResponse, documentsResponse, vehiclesResponse, personalDataResponse, addressResponse);

                if (!contactResponse.HasError)
                {
                    // Only the first mobile contact is used, and its verification state also sets
                    // Settings.IsNotConfirmedContact. When the data holds no mobile, Mobile is
                    // cleared.
                    if (contactResponse?.Data?.Elements?.Any(x => x.ContactType == PersonalContactType.Mobile) == true)
                    {
                        Mobile = new PersonalContactDecor(contactResponse.Data?.Elements?.FirstOrDefault(x => x.ContactType == PersonalContactType.Mobile));
                        Settings.IsNotConfirmedContact = !Mobile.IsVerifiedMobile;
                    }
                    else
                    {
                        Mobile = null;
                    }

                    // Only the first email contact is used; when none is present, Email is
                    // cleared.
                    if (contactResponse?.Data?.Elements?.Any(x => x.ContactType == PersonalContactType.Email) == true)
                    {
                        Email = new PersonalContactDecor(contactResponse.Data?.Elements?.FirstOrDefault(x => x.ContactType == PersonalContactType.Email));
                    }
                    else
                    {
                        Email = null;
                    }
                }

                if (!documentsResponse.HasError)
                {
                    DocumentsCollection = documentsResponse.Data;
                }

                if (!vehiclesResponse.HasError)
                {
                    VehiclesCollection = vehiclesResponse.Data;
                }

                // Editing is allowed only for an unconfirmed profile. Documents are attached from
                // DocumentsCollection, which by now holds the fresh collection or, if that request
                // failed, the earlier one; this is why documents are applied before personal data.
                if (!personalDataResponse.HasError)
                {
                    var decoratedPersonalData = new PersonalDataDecor(personalDataResponse.Data);
                    Settings.IsEditAllowed = !decoratedPersonalData.IsConfirmedProfile;
                    if (DocumentsCollection != null)
                    {
                        decoratedPersonalData.Documents = DocumentsCollection;
                    }

                    PersonalData = decoratedPersonalData;
                }

               
                // Rebuilt even when some requests failed, so the subtitles reflect whatever data
                // is now held.
                GenerateProfileList();

                // Notifies other view models listening for this message that the personal data was
                // reloaded.
                Mvx.Resolve<IMvxMessenger>().Publish(new VerificationUpdatePersonalDataMessage(this));
            }
            else
            {
                // With no user oid there is nothing to load, so the screen closes.
                Close(this);
            }
        }

        /// <summary>
        /// Arguments to the MvvmCross picture chooser are maximum pixel dimension and quality
        /// percent: iOS uses 0 and 95, Android uses 1920 and 100 after storage permission is
        /// granted, and other platforms use 800 and 100. A chosen picture goes to OnPicture;
        /// cancelling goes to OnPictureCancel.
        /// </summary>
        protected async void ChooseFromGallery()
        {
            var chooserTask = Mvx.Resolve<IMvxPictureChooserTask>();
            switch (Mvx.Resolve<ITargetPlatform>().Platform)
            {
                case Platform.iOS:
                    chooserTask.ChoosePictureFromLibrary(0, 95, OnPicture, OnPictureCancel);
                    break;
                case Platform.Droid:
                    await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage, () =>
                    {
                        chooserTask.ChoosePictureFromLibrary(1920, 100, OnPicture, OnPictureCancel);
                    });
                    break;
                default:
                    chooserTask.ChoosePictureFromLibrary(800, 100, OnPicture, OnPictureCancel);
                    break;
            }
        }

        /// <summary>
        /// On Android, camera and then storage permission are required before TakePhoto runs; other
        /// platforms require only the camera.
        /// </summary>
        private async void PrepareTakePhoto()
        {
            if (Mvx.Resolve<ITargetPlatform>().IsAndroidPlatform())
            {
                await PrepareTakePhotoDroid();
            }
            else
            {
                await PrepareTakePhotoIos();
            }
        }

        private async Task PrepareTakePhotoDroid()
        {
            // A denied camera permission stops here without asking for storage.
            if (!await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Camera))
            {
                return;
            }

            await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage, TakePhoto);
        }

        private async Task PrepareTakePhotoIos()
        {
            await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Camera, TakePhoto);
        }

        /// <summary>
        /// Camera permission is checked again before the camera opens, with the same per-platform
        /// size and quality values as ChooseFromGallery.
        /// </summary>
        protected async void TakePhoto()
        {
            if (await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Camera))
            {
                var chooserTask = Mvx.Resolve<IMvxPictureChooserTask>();
                switch (Mvx.Resolve<ITargetPlatform>().Platform)
                {
                    case Platform.iOS:
                        chooserTask.TakePicture(0, 95, OnPicture, OnPictureCancel);
                        break;
                    case Platform.Droid:
                        chooserTask.TakePicture(1920, 100, OnPicture, OnPictureCancel);
                        break;
                    default:
                        chooserTask.TakePicture(800, 100, OnPicture, OnPictureCancel);
                        break;
                }
            }
        }

        /// <summary>
        /// Cancelling the chooser does nothing.
        /// </summary>
        private void OnPictureCancel()
        {
        }

        /// <summary>
        /// Waits 700 ms before reading the picture; a null stream is ignored. The whole image is
        /// copied into memory and accepted only from 3072 bytes (3 KB) up to 5242880 bytes (5 ×
        /// 1024 × 1024, 5 MB), inclusive; outside that range an alert is shown. For example, a
        /// 2000-byte picture gets the too-small alert. Accepted bytes go to the avatar editor as
        /// base64, without the isNew argument used on the existing-avatar path.
        /// </summary>
        private async void OnPicture(Stream avatar)
        {
            await Task.Delay(700);
            if (avatar != null)
            {
                using (var ms = new MemoryStream())
                {
                    avatar.CopyTo(ms);
                    var bytes = ms.ToArray();
                    if (bytes.Length > 5242880)
                    {
                        Mvx.Resolve<IUserDialogs>().Alert("Размер изображения не должен превышать 5 MB");
                        return;
                    }
                    if (bytes.Length < 3072)
                    {
                        Mvx.Resolve<IUserDialogs>().Alert("Размер изображения не должен быть менее 3 КБ");
                        return;
                    }
                    var bitmapString = Convert.ToBase64String(bytes);
                    ShowViewModel<AvatarEditViewModel>(new { avatarBody = bitmapString });
                }
            }
        }

        /// <summary>
        /// Rebuilds both bound lists from the current properties. Subtitles are copied as strings
        /// at this point, so the lists go stale until this runs again after the data changes, while
        /// Open delegates read PersonalData only when tapped. The lists are plain List instances,
        /// so the change notifications at the end are what make bound views reload them.
        /// </summary>
        private void GenerateProfileList()
        {
            if (_documentation.Any())
            {
                _documentation.Clear();
            }

            _documentation.Add(new ProfileListItem
            {
                Title = StringResources.AdditionalDataStringDoc,
                SubTitle = Passport,
                Open = () => DoAdditionalPersonalDataCommand(FirstVerificationScreen.Passport),
                ImageUrlPart = ProfileItemsImageMnemonics.Passport
            });

            // Goes through AdditionalPersonalDataCommand, which ends in the same
            // DoAdditionalPersonalDataCommand the passport item calls directly.
            _documentation.Add(new ProfileListItem
            {
                Title = StringResources.PrivateDataSnils,
                SubTitle = Snils,
                Open = () => AdditionalPersonalDataCommand.Execute(FirstVerificationScreen.Snils),
                ImageUrlPart = ProfileItemsImageMnemonics.Snils
            });

            // INN is listed only when personal data exists and is not a lite profile; a null
            // PersonalData leaves it out.
            if (PersonalData?.IsLiteProfile == false)
            {
                _documentation.Add(new ProfileListItem
                {
                    Title = StringResources.PrivateDataInn,
                    SubTitle = Inn,
                    Open = () => ShowViewModel<InnEditViewModel>(),
                    ImageUrlPart = ProfileItemsImageMnemonics.Inn
                });
            }

            _documentation.Add(new ProfileListItem
            {
                Title = StringResources.DrivingLicenseNumber,
                SubTitle = DrivingLicense,
                Open = () => ShowViewModel<DocumentsViewModel>(new { trusted = PersonalData.Trusted }),
                ImageUrlPart = ProfileItemsImageMnemonics.License
            });

            _documentation.Add(new ProfileListItem
            {
                Title = StringResources.Profile_BirthCertificate,
                SubTitle = BirthCertificate,
                Open = () => ShowViewModel<BirthCertificateViewModel>(),
                ImageUrlPart = ProfileItemsImageMnemonics.Birth
            });

            _documentation.Add(new ProfileListItem
            {
                Title = StringResources.Profile_MedicalInsurance,
                SubTitle = MedicalInsurance,
                Open = () => ShowViewModel<MedicalInsuranceViewModel>(),
                ImageUrlPart = ProfileItemsImageMnemonics.Medical
            });

            _documentation.Add(new ProfileListItem
            {
                Title = StringResources.Profile_MultiPass,
                SubTitle = InternationalPassport,
                Open = () => ShowViewModel<ForeignPassportViewModel>(),
                ImageUrlPart = ProfileItemsImageMnemonics.Multipass
            });

            _documentation.Add(new ProfileListItem
            {
                Title = StringResources.Profile_MilitaryID,
                SubTitle = MilitaryID,
                Open = () => ShowViewModel<MilitaryIdViewModel>(),
                ImageUrlPart = ProfileItemsImageMnemonics.Military
            });

            if (_additionalInformation.Any())
            {
                _additionalInformation.Clear();
            }

            // Children are offered only for a confirmed profile, and the item is placed first in
            // the list.
            if (PersonalData?.IsConfirmedProfile == true)
            {
                _additionalInformation.Add(new ProfileListItem
                {
                    SubTitle = StringResources.Profile_Children,
                    Open = () => ShowViewModel<KidsListViewModel>(),
                    ImageUrlPart = ProfileItemsImageMnemonics.Children
                });
            }

            _additionalInformation.Add(new ProfileListItem
            {
                SubTitle = StringResources.PrivateDataTransportVehicles,
                Open = () => ShowViewModel<VehiclesViewModel>(new { trusted = PersonalData.Trusted, date = DateTime.Now.Ticks }),
                ImageUrlPart = ProfileItemsImageMnemonics.Wheel
            });

            _additionalInformation.Add(new ProfileListItem
            {
                SubTitle = StringResources.Profile_BankCards,
                Open = () => ShowViewModel<CreditCardsViewModel>(),
                ImageUrlPart = ProfileItemsImageMnemonics.Card
            });

            _additionalInformation.Add(new ProfileListItem
            {
                SubTitle = StringResources.Addresses,
                Open = () => ShowViewModel<ContactsViewModel>(new { trusted = PersonalData.Trusted }),
                ImageUrlPart = ProfileItemsImageMnemonics.Address
            });
          
            _additionalInformation.Add(new ProfileListItem
            {
                SubTitle = StringResources.MailSettings_OnlineSettings,
                Open = () => ShowViewModel<MailSettingsViewModel>(new { trusted = PersonalData.Trusted }),
                ImageUrlPart = ProfileItemsImageMnemonics.Mail
            });

            // The biometrics item appears only when flagged visible, and its icon shows whether
            // the data is verified.
            if (PersonalData?.BiomethricVisible == true)
            {
                _additionalInformation.Add(new ProfileListItem
                {
                    SubTitle = StringResources.BiomethricData,
                    Open = () => ShowViewModel<BiomethricViewModel>(new { verified = PersonalData.BiomethricVerified }),
                    ImageUrlPart = PersonalData.BiomethricVerified ? ProfileItemsImageMnemonics.BioVerified : ProfileItemsImageMnemonics.BioNotVerified
                });
            }
            
            // The consents item appears only when personal data flags it as visible.
            if (PersonalData?.ConsentsVisible == true)
            {
                _additionalInformation.Add(new ProfileListItem
                {
                    SubTitle = StringResources.ConsentProcessingPersonalData,
                    Open = () => ShowViewModel<ConsentsViewModel>(),
                    ImageUrlPart = ProfileItemsImageMnemonics.Consents
                });
            }

            RaisePropertyChanged(() => Documentation);
            RaisePropertyChanged(() => AdditionalInformation);
        }
    }
}
