/*
 * Drives a screen for adding or changing one of the user's profile contacts: the email or the
 * mobile phone, chosen from Settings.IsEmail when Init runs. On activation it loads the contacts
 * collection, keeps its ETag and fills the bound text from the matching contact. Filling the text
 * runs the same validation that each edit runs, which sets ErrorText and IsContactModified.
 * Proceeding in phone mode first asks the authorization provider whether the number is already in
 * use. If it is not, or in email mode, the contact is saved with the stored ETag, and on success
 * the screen navigates to verification with the value to confirm.
 */
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.WeakSubscription;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Security;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using SolnoLor.Entities.Profile;
using PersonalContact = SolnoLor.Entities.Profile.PersonalContact;
using PersonalDataContactsResult = SolnoLor.Entities.Profile.PersonalDataContactsResult;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class EditContactInfoViewModel :
        BasePersonalDataViewModel
    {
        #region Private fields

        /// <summary>
        /// Only the decor matching the current mode is ever assigned by GetContactsCollection, so
        /// the other one stays null in this view model.
        /// </summary>
        private PersonalContactDecor _email;
        private PersonalContactDecor _mobile;
        private readonly ICommonObjectsService _commonObjectsService;
        private MvxCommand _proceedCommand;
        private MvxCommand _restoreAccessCommand;
        private string _errorText;
        private string _pageTitle;
        /// <summary>
        /// ETag of the contacts collection from the last successful load; every save sends it along
        /// with the contact.
        /// </summary>
        private string _parentEtagContacts;
        /// <summary>
        /// Baseline from the last load that validation compares against to tell a real edit from
        /// the loaded value. In email mode it is the pending verifying value, falling back to the
        /// current one; in phone mode it is the stored value.
        /// </summary>
        private string _initialValue;
        private bool _isEmail;
        /// <summary>
        /// Set true only when the phone check reports the number as in use; activation and any edit
        /// that changes the value reset it.
        /// </summary>
        private bool _continueWhiteVisible;
        private bool _isContactModified;
        private bool _restoreAccessVisible;
        private readonly IAuthorizationVALNOZOContentProvider _authorizationVALNOZOContentProvider;
        /// <summary>
        /// True when the loaded contact is not verified; validation then lets the unchanged value
        /// be submitted again.
        /// </summary>
        private bool _isNotConfirmedContact;
        private ICommand _continueCommand;

        #endregion

        public EditContactInfoViewModel(IProfileContentProvider profileContentProvider, IUserDialogs userDialogService,
            ICommonObjectsService commonObjectsService, IAuthorizationVALNOZOContentProvider authenticationContentProvider)
            : base(profileContentProvider)
        {
            _commonObjectsService = commonObjectsService;
            _authorizationVALNOZOContentProvider = authenticationContentProvider;
        }

        /// <summary>
        /// With the default empty infoType, _pageTitle has no value and PageTitle computes a title
        /// from the mode instead.
        /// </summary>
        public void Init(string infoType = "")
        {
            _pageTitle = infoType;
            _isEmail = Settings.IsEmail;
        }

        #region Public fields

        public string FormattedPhone { get; private set; }
        /// <summary>
        /// Without an explicit title, picks an adding or a changing title for the current mode,
        /// depending on whether the contact already has a value.
        /// </summary>
        public override string PageTitle => _pageTitle.HasValue() ? _pageTitle : _isEmail ? !HasEmail ? "Добавление email" : "Изменение email" : 
            !HasMobile ? "Добавление телефона" : "Изменение телефона";
        public bool IsEmail => _isEmail;
        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                _errorText = value;
                RaisePropertyChanged(() => ErrorText);
                RaisePropertyChanged(() => Description);
            }
        }
        public bool RestoreAccessVisible
        {
            get { return _restoreAccessVisible; }
            set
            {
                _restoreAccessVisible = value;
                RaisePropertyChanged(() => RestoreAccessVisible);
            }
        }
        public bool ContinueWhiteVisible
        {
            get { return _continueWhiteVisible; }
            set
            {
                _continueWhiteVisible = value;
                RaisePropertyChanged(() => ContinueWhiteVisible);
            }
        }
        public string Description
        {
            get
            {
                // The hint appears only in phone mode while there is no error text; ErrorText's
                // setter raises this property because of that dependency.
                return _isEmail || ErrorText.HasValue() ? string.Empty : StringResources.DescriptionAboutPhoneNumberOrEmail;
            }
        }
        public string MobileText
        {
            // Reads and writes Mobile directly, so Mobile must be assigned before this setter
            // runs, as GetContactsCollection does; every set reruns validation.
            get { return Mobile.Value; }
            set
            {
                Mobile.Value = value;
                RaisePropertyChanged(() => MobileText);
                ValidateEmailOrMobile(MobileText);
            }
        }
        public string EmailText
        {
            get
            {
                return Email.Value;
            }
            set
            {
                Email.Value = value;
                RaisePropertyChanged(() => EmailText);
                RaisePropertyChanged(EmailText);
                ValidateEmailOrMobile(EmailText);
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
                RaisePropertyChanged(() => HasEmail);
            }
        }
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
                RaisePropertyChanged(() => HasMobile);
            }
        }
        /// <summary>
        /// False when no contact object is loaded yet.
        /// </summary>
        public bool HasEmail => Email?.Value.HasValue() ?? false;
        public bool HasMobile => Mobile?.Value.HasValue() ?? false;
        private string _emailValue;
        private string _confirmedEmail;
        public bool IsContactModified
        {
            get { return _isContactModified; }
            set
            {
                _isContactModified = value;
                RaisePropertyChanged(() => IsContactModified);
            }
        }
        public bool IsNotConfirmedContact
        {
            get { return _isNotConfirmedContact; }
            set
            {
                _isNotConfirmedContact = value;
                RaisePropertyChanged(() => IsNotConfirmedContact);
            }
        }
        #endregion

        #region Public commands  
        public ICommand ProceedCommand => _proceedCommand ?? (_proceedCommand = new MvxCommand(DoProceedCommand));
        public ICommand RestoreAccessCommand => _restoreAccessCommand ?? (_restoreAccessCommand = new MvxCommand(DoRestoreAccessCommand));
        public ICommand ContinueCommand => _continueCommand ?? (_continueCommand = new MvxCommand(DoContinueCommand));
        /// <summary>
        /// Authorization data is cleared only when the host check passes, and the method passes
        /// itself to that check. Navigation to the web authorization screen in recovery mode
        /// happens in both cases.
        /// </summary>
        private void DoRestoreAccessCommand()
        {
            if (CheckHostReachability(DoRestoreAccessCommand)) {
                Settings.ClearAuthorizationData();
            }

            ShowViewModel<WebAuthViewModel>(new { isRecovery = true });
        }

        /// <summary>
        /// In email mode this goes straight to saving. In phone mode the number is checked for
        /// prior use first, and the save is skipped if it is taken.
        /// </summary>
        private async void DoProceedCommand()
        {
            if(!CheckHostReachability(DoProceedCommand))
            {
                return;
            }
            if (!_isEmail)
            {
                // With checkError the formatter warns when the number doesn't have exactly ten
                // digits after the first one, yet the formatted text is still sent to the check.
                FormattedPhone = DoFormatPhoneNumber(MobileText, true);
                ShowIndicator();
                BaseServiceResponse<CheckConfirmMobileResult> serviceResponse =
                        await _authorizationVALNOZOContentProvider.CheckConfirmMobileRequest(FormattedPhone);
                HideIndicator();
                // A true result means the number is already in use: the error and both extra
                // buttons are shown, IsContactModified is cleared and nothing is saved. A null
                // response, a failed check or a false result falls through to saving.
                if (serviceResponse?.Data != null && CheckServiceResponse(serviceResponse) && serviceResponse.Data.Result)
                {
                    ErrorText = StringResources.ThePhoneIsAlreadyInUse;
                    ContinueWhiteVisible = true;
                    RestoreAccessVisible = true;
                    IsContactModified = false;
                    return;
                }
            }
            DoContinueCommand();
        }

        /// <summary>
        /// Property refresh runs whether or not the save failed, so status changes from a partial
        /// save still reach the bindings; only navigation depends on success.
        /// </summary>
        private async void DoContinueCommand()
        {
            ShowIndicator();
            bool thereWasAnError = await SaveContacts();
            HideIndicator();
            UpdateEmailProperties();
            UpdateMobileProperties();
            // verificationValue is the value just saved. primaryValue carries the previously
            // confirmed email only when the email contact's status is Verified, and is empty
            // otherwise and in phone mode. pincodePurpose is 3 for email and 2 for phone.
            if (!thereWasAnError)
                ShowViewModel<VerificationContactInfoViewModel>(new { verificationValue = _isEmail ? EmailText : Mobile.Value, primaryValue = _isEmail ? (Email.Status != ContactStatus.Verified ? string.Empty  : _confirmedEmail) : string.Empty, pincodePurpose = _isEmail ? 3 : 2 });
        }
        #endregion

        public override async void Activated()
        {
            base.Activated();
            ContinueWhiteVisible = false;
            RestoreAccessVisible = false;
            // A failed load closes the screen. ErrorText is reset afterwards because filling the
            // text during the load runs validation, which can set an error message.
            if (!CheckServiceResponse(await GetContactsCollection())) Close(this);
            ErrorText = null;

            RaisePropertyChanged(() => IsEmail);
            RaisePropertyChanged(() => Description);
        }

        /// <summary>
        /// Sends the entity with the user id and the collection ETag from the last load. On success
        /// it calls Polled with the current value, and the response goes back to the caller for
        /// checking.
        /// </summary>
        private async Task<BaseServiceResponse<PersonalContact>> SaveContact(PersonalContactDecor contact)
        {
            BaseServiceResponse<PersonalContact> serviceResponse = await ProfileContentProvider.CreateOrUpdateContact(contact.Entity, UserOid, _parentEtagContacts);

            if (!serviceResponse.HasError)
            {
                contact.Polled(contact.Value);
            }
            return serviceResponse;
        }


        /// <summary>
        /// After the base multipart load completes, the data is marked loaded and the busy
        /// indicator is hidden.
        /// </summary>
        protected override async Task MultipartDataLoadOnViewLoaded()
        {
            await base.MultipartDataLoadOnViewLoaded();
            DataLoaded();
            HideIndicator();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            ErrorText = null;
        }

        protected override void OnError(Error error, Action onError = null)
        {
            // Only the two listed codes are reported as a phone already in use and offer access
            // recovery; other errors go to the base handling.
            if(error.Code == "VALNOZO-039812" ||
                  error.Code == "VALNOZO-039804") {
                ErrorText = StringResources.ThePhoneIsAlreadyInUse;
                RestoreAccessVisible = true;
                IsContactModified = false;
            }
            else
            {
                base.OnError(error, onError);
            }
        }
        /// <summary>
        /// Проверка 
        /// </summary>
        /// <param name="text">значение для проверки</param>
        private void ValidateEmailOrMobile(string text)
        {
            // Empty input clears the error text and disables proceeding.
            if (text.HasValue())
            {
                // Stays empty in email mode; it is only used for the phone comparison with the
                // baseline below.
                string formattedText = string.Empty;
                if (!_isEmail)
                {
                    formattedText = DoFormatPhoneNumber(text);
                }

                // The raw input is lowercased and matched, not its formatted form. The phone
                // pattern needs a +7 prefix followed by ten digits, optionally separated by
                // spaces, hyphens, underscores and parentheses, so "+7(912)345-67-89" matches. The
                // email pattern also accepts Cyrillic letters in the domain part.
                bool isContactValid = new Regex(_isEmail
                    ? "^(?(\")(\".+?(?<!\\\\)\"@)|(([_0-9a-z]((\\.(?!\\.))|[-!#\\$%&'\\*\\+/=\\?\\^`\\{\\}\\|~\\w])*)(?<=[_0-9a-z])@))(?(\\[)(\\[(\\d{1,3}\\.){3}\\d{1,3}\\])|(([0-9a-zа-яё][-\\w]*[0-9a-zа-яё]*\\.)+[a-zа-яё0-9][\\-a-zа-яё0-9]{0,22}[a-zа-яё0-9]))$"
                    : "^(\\+7)[- _]*\\(?[- _]*(\\d{3}[- _]*\\)?([- _]*\\d){7}|\\d\\d[- _]*\\d\\d[- _]*\\)?([- _]*\\d){6})$").IsMatch(text.ToLower());

                // Only an invalid email gets a message; an invalid phone shows no error and only
                // affects IsContactModified through isContactValid.
                if (_isEmail && !isContactValid)
                {
                    ErrorText = StringResources.EditContactInfoView_NotCorrectEmail;
                }
                else
                {
                    ErrorText = string.Empty;
                }
                RaisePropertyChanged(() => Description);

                // Email mode compares the raw text, while phone mode compares the formatted form.
                // For example, "+7 912 3456789" formats to "+7(912)3456789" and counts as
                // unchanged when the baseline is stored that way.
                if (_initialValue != (_isEmail ? EmailText : formattedText))
                {
                    // Both branches yield isContactValid, since the first runs only while
                    // IsNotConfirmedContact is true. A real change also hides the in-use buttons
                    // set by an earlier check or error.
                    if (IsNotConfirmedContact)
                    {
                        IsContactModified = isContactValid && IsNotConfirmedContact;
                    }
                    else
                    {
                        IsContactModified = isContactValid;
                    }

                    RestoreAccessVisible = false;
                    ContinueWhiteVisible = false;
                }
                else
                {
                    // For an unchanged value, an unverified contact may be sent again for
                    // verification; otherwise IsContactModified keeps whatever value it had
                    // before.
                    if (Email != null || Mobile !=null)
                    {
                        if (IsNotConfirmedContact)
                        {
                        IsContactModified = true;
                        }
                    }

                }
            }
            else
            {
                ErrorText = string.Empty;
                IsContactModified = false;
            }
        }



        /// <summary>
        /// Raises change for Email and for its Status so bindings re-read them after a save.
        /// </summary>
        private void UpdateEmailProperties()
        {
            RaisePropertyChanged(() => Email);
            Email?.RaisePropertyChanged(() => Email.Status);
        }


        private void UpdateMobileProperties()
        {
            RaisePropertyChanged(() => Mobile);
            Mobile?.RaisePropertyChanged(() => Mobile.Status);
        }
        /// <summary>
        /// Returns true on failure, not on success. Only the contact of the current mode is saved.
        /// On success the server id is copied into the decor and its initial value is reset; on
        /// failure only email mode gets an error message.
        /// </summary>
        public async Task<bool> SaveContacts()
        {
            PersonalContactDecor elementDecor = _isEmail ? Email : Mobile;
            
            bool wasErrorDuringSaving = false;
            BaseServiceResponse<PersonalContact> serviceResponse = await SaveContact(elementDecor);
            if (CheckServiceResponse(serviceResponse))
            {
                elementDecor.Id = serviceResponse.Data.Id;
                elementDecor.UpdateInitialValue();
            }
            else
            {
                if (_isEmail)
                {
                    ErrorText = StringResources.EditContactInfoView_NotCorrectEmail;
                }
                wasErrorDuringSaving = true;
            }
            return wasErrorDuringSaving;
        }

        /// <summary>
        /// Форматирование номера телефона
        /// </summary>
        /// <param name="text">значение</param>
        /// <returns>форматированный номер</returns>
        private string DoFormatPhoneNumber(string text, bool checkError = false)
        {
            if (text.HasValue())
            {
                // All spaces are removed, only digits are kept and the first digit is dropped
                // whatever it is. For example, "+7 912 345 67 89" gives "79123456789" and then
                // "9123456789", ten digits.
                var cleaned = text.Replace(" ", "").ToCharArray().Where(char.IsDigit).Skip(1);
                var txtNumbers = new string(cleaned.ToArray());

                if (txtNumbers.Length != 10 && checkError)
                {
                    OnWarning(StringResources.InputDataError);
                }


                // For ten digits this yields "+7(912)3456789". Fewer than three digits get no
                // closing parenthesis, so "+7 91" gives "+7(1".
                return ("+7(" + (txtNumbers.Length >= 3 ? txtNumbers.Insert(3, ")") : txtNumbers));
            }
            return string.Empty;
        }

        /// <summary>
        /// On success it stores the ETag for later saves, publishes the collection through the
        /// common objects service and builds the decor for the mode's contact, either the first of
        /// its type or a blank one. On error it leaves state unchanged and returns the response for
        /// Activated to check.
        /// </summary>
        private async Task<BaseServiceResponse<PersonalDataContactsResult>> GetContactsCollection()
        {
            BaseServiceResponse<PersonalDataContactsResult> serviceResponse = await ProfileContentProvider.GetContactsData(UserOid);

            if (!serviceResponse.HasError)
            {
                _parentEtagContacts = serviceResponse.Data.ETag;

                _commonObjectsService.SetObject<PersonalDataContactsResult>(serviceResponse.Data);

                if (_isEmail)
                {
                    PersonalContact mailContact = serviceResponse.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Email);

                    if (mailContact != null)
                    {
                        Email = new PersonalContactDecor(mailContact);
                        // Order matters: IsNotConfirmedContact and IsContactModified are set
                        // before EmailText below, because the EmailText setter runs validation
                        // that reads them.
                        IsNotConfirmedContact = !Email.IsVerifiedEmail;
                        _emailValue = Email.Entity.VerifyingNewValueStatus.HasValue() ? Email.VerifyingValue : Email.Value;
                        _confirmedEmail = Email.Value ?? string.Empty;
                        // A pending new value awaiting verification makes the contact count as
                        // modified, so it can be proceeded without editing.
                        IsContactModified = Email.Entity.VerifyingNewValueStatus.HasValue();
                    }
                    else
                    {
                        Email = new PersonalContactDecor() { ContactType = PersonalContactType.Email };
                    }
                    // A pending verifying value wins over the confirmed one; a contact with
                    // neither ends up with an empty string.
                    _initialValue = Email.VerifyingValue ?? Email.Value ?? string.Empty;
                    EmailText = _initialValue;
                }
                else
                {
                    PersonalContact mobileContact = serviceResponse.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Mobile);
                    if (mobileContact != null)
                    {
                        Mobile = new PersonalContactDecor(mobileContact);
                        IsNotConfirmedContact = !Mobile.IsVerifiedMobile;
                        // Also stored in Settings, so the confirmation state outlives this view
                        // model.
                        Settings.IsNotConfirmedContact = IsNotConfirmedContact;
                    }
                    else
                    {
                        Mobile = new PersonalContactDecor() { ContactType = PersonalContactType.Mobile };
                    }
                    // The stored value is used as is; validation compares the formatted input
                    // against it.
                    _initialValue = Mobile.Value;
                    MobileText = _initialValue;
                }
            }
            return serviceResponse;
        }
    }
}
