/*
 * Drives the personal-data step of a multi-step verification flow. On activation it loads a
 * country list into a citizenship reference book, then checks name, surname, birth date and
 * gender. On proceed it either sends the user to contact editing, forwards to the passport step
 * (step 1), or builds and submits the verification request (step 3). Each navigation stores data
 * in Settings: the temporary personal data, the submitted request and its request id. Closing
 * picks a path from three things: whether a verification is pending, whether data changed, and the
 * platform. The _proceedRuning flag, handled with Interlocked, keeps proceed runs from
 * overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Security;
using SolnoLor.Entities.Services;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using Settings = SolnoLor.Common.Helpers.Settings;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Common.ViewModels.Verification
{
    public class VerificationPersonalDataViewModel : BasePersonalDataViewModel
    {
        public Action<bool> ClosePopup;

        private readonly IProfileContentProvider _profileContentProvider;
        private readonly IAuthorizationVALNOZOContentProvider _authorizationVALNOZOContentProvider;
        private MvxCommand _proceedCommand;
        private MvxCommand _closeVerificationCommand;
        private MvxCommand<Country> _selectCountryCommand;
        private bool _isAfterRegistration;
        private bool _personalDataFilled;

        /// <summary>
        /// Guard flag for DoProceedCommand: 0 when idle, 1 while a proceed run is navigating or
        /// submitting. It is switched with Interlocked, so a second tap during the awaited work
        /// returns at once.
        /// </summary>
        private int _proceedRuning;
        /// <summary>
        /// Stays 0 until Init assigns it; Init writes it only while it is still 0, so later Init
        /// calls keep the first step number.
        /// </summary>
        private int _stepNumber;
        private bool _isDataChanged;
        private string _errorMessage;
        private bool _isRussianСitizenship;
        private List<Country> _countries;

        public VerificationPersonalDataViewModel(IProfileContentProvider profileContentProvider)
            : base(profileContentProvider)
        {
            _profileContentProvider = profileContentProvider;
        }

        /// <summary>
        /// Comes from Init or, when empty, from the fallback chosen in Activated. It is passed to
        /// CheckServiceResponse as the text shown when a request fails.
        /// </summary>
        protected string ErrorMessage
        {
            get { return _errorMessage; }
        }
        
        public EventHandler<bool> ShowVerificationCompletePopup { get; set; }

        public int StepNumber
        {
            get { return _stepNumber; }
        }

        public bool VerifiсationInProgress
        {
            get { return Settings.VerifiсationInProgress; }
        }
        
        public bool IsAfterRegistration
        {
            get { return _isAfterRegistration; }
        }

        public bool PersonalDataFilled
        {
            get { return _personalDataFilled; }
        }

        public override string PageTitle => StringResources.PersonalInformation;

        public string NextButtonTitle
        {
            // Only step 3 with loaded data shows the send-for-check caption; for example,
            // StepNumber 1 or null PersonalData gives Continue.
            get
            {
                if (PersonalData == null || StepNumber != 3)
                    return StringResources.Continue;

                return StringResources.Snils_SendOnCheckButtonText;
            }
        }

        public bool IsDataChanged
        {
            get { return _isDataChanged; }
            set
            {
                _isDataChanged = value;
                RaisePropertyChanged(() => IsDataChanged);
            }
        }

        public bool IsInputEnabled
        {
            // Input is enabled only when editing is allowed and Settings reports no verification
            // in progress.
            get { return IsEditAllowed && !VerifiсationInProgress; }
        }

        public virtual bool CanProceed
        {
            // True only when both names are filled, the birth date is strictly earlier than now,
            // the data was modified or the profile is lite, and no verification is pending. A
            // birth date of tomorrow gives false, and so does an unmodified full profile.
            get 
            {
                if (PersonalData != null)
                {
                    if (PersonalData.FirstName.HasValue() &&
                        PersonalData.LastName.HasValue() && 
                        PersonalData.BirthDate.HasValue)
                    {
                        if (PersonalData.BirthDate.Value < DateTime.Now)
                        {
                            if(IsDataModified || PersonalData.IsLiteProfile)
                            return !VerifiсationInProgress;
                        }
                    }
                }

                return false;
            }
        }

        public bool IsRussianСitizenship
        {
            get { return _isRussianСitizenship; }
            set { _isRussianСitizenship = value; RaisePropertyChanged(() => IsRussianСitizenship); }
        }

        private bool _transitionFromTheProfileScreen;
        
        /// <summary>
        /// Значек, указывающий на тот факт что был совершён переход с экрана профиля
        /// </summary>
        public bool TransitionFromTheProfileScreen
        {
            get { return _transitionFromTheProfileScreen; }
            set { _transitionFromTheProfileScreen = value; RaisePropertyChanged(() => TransitionFromTheProfileScreen); }
        }

        public List<Country> Countries
        {
            get { return _countries; }
            set { _countries = value; RaisePropertyChanged(() => Countries); }
        }

        public ICommand SelectCountryCommand
        {
            get { return _selectCountryCommand 
                        ?? (_selectCountryCommand = new MvxCommand<Country>(DoSelectCountryCommand)); }
        }
        
        /// <summary>
        /// Selects the country by its code, then raises a change notification by name for
        /// CitizenshipText so bound views re-read the displayed citizenship.
        /// </summary>
        private void DoSelectCountryCommand(Country obj)
        {
            CitizenshipReferenceBook.SetSelectedItemByKey(obj.CodeCountry);
            RaisePropertyChanged("CitizenshipText");
        }

        public ICommand ProceedCommand
        {
            get { return _proceedCommand ?? (_proceedCommand = new MvxCommand(DoProceedCommand)); }
        }

        public ICommand CloseVerificationCommand
        {
            get { return _closeVerificationCommand ?? (_closeVerificationCommand = new MvxCommand(DoCloseVerificationCommand)); }
        }
                
        /// <summary>
        /// Back navigation goes through the same close logic, so the unsaved-changes confirmation
        /// applies to it as well.
        /// </summary>
        protected override void DoGoBackCommand()
        {
            DoCloseVerificationCommand();
        }

        public virtual void DoCloseVerificationCommand()
        {
            // A change counts if either the base modification flag or IsDataChanged is set; either
            // one leads DoClose into the confirmation path.
            DoClose(IsDataModified || IsDataChanged);
        }

        public virtual async void DoProceedCommand()
        {
            // When editing is off and the profile is not lite, the first press only switches the
            // screen into edit mode, refreshes the bound properties and returns. Navigation
            // happens on the next press.
            if (!IsEditAllowed && !PersonalData.IsLiteProfile)
            {
                IsEditAllowed = true;
                TransitionFromTheProfileScreen = false;
                RaisePropertyChanged(() => CanProceed);
                RaisePropertyChanged(() => NextButtonTitle);
                RaisePropertyChanged("ProceedVisible");

                DataLoaded();
                return;
            }

            // Atomically changes the flag from 0 to 1; if it was already 1, another run is in
            // progress and this call returns without doing anything.
            if (Interlocked.CompareExchange(ref _proceedRuning, 1, 0) != 0)
                return;

            // An unconfirmed contact or a missing phone number sends the user to contact editing
            // instead of the next step, with Settings.IsEmail set to false beforehand.
            if (Settings.IsNotConfirmedContact || !Settings.UserPhoneNumber.HasValue())
            {
                Settings.IsEmail = false;
                ShowViewModel<EditContactInfoViewModel>();
            }
            else
            {
                await NavigateToNextStep();
            }

            // Resets the guard after either branch so the next press can run.
            Interlocked.Exchange(ref _proceedRuning, 0);
        }

        /// <summary>
        /// Receives navigation parameters. The step is stored one higher than received: a caller
        /// passing 0 makes this step 1, and a view model using this Init and receiving 1 becomes
        /// step 2.
        /// </summary>
        public void Init(bool isAfterRegistration, int stepNumber, bool personalDataFilled, string errorMessage, bool isRussianСitizenship = true)
        {
            _isAfterRegistration = isAfterRegistration;
            _personalDataFilled = personalDataFilled;
            _errorMessage = errorMessage;
            IsRussianСitizenship = isRussianСitizenship;

            if (_stepNumber == 0)
                _stepNumber = ++stepNumber;
        }

        /// <summary>
        /// The order matters. The citizenship book must exist before a selection is made, and the
        /// selection falls back to "RUS" when the data or its citizenship is null. The
        /// error-message fallback, the property refresh and DataLoaded follow.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();

            await CreateCitizenshipReferenceBook();

            CitizenshipReferenceBook?.SetSelectedItemByKey(PersonalData?.Citizenship ?? "RUS");

            // The fallback text depends on the runtime type: one for the passport subclass, one
            // for the SNILS subclass, and the profile-edit text for everything else.
            if (!_errorMessage.HasValue())
            {
                if (this is VerificationPassportViewModel)
                {
                    _errorMessage = CommonStrings.ServiceNotAvailable_PassportEdit;
                }
                else if (this is VerificationSnilsViewModel)
                {
                    _errorMessage = CommonStrings.ServiceNotAvailable_SnilsEdit;
                }
                else
                {
                    _errorMessage = CommonStrings.ServiceNotAvailable_ProfileEdit;
                }
            }

            UpdateProperties();

            DataLoaded();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // A pending verification is announced with an alert each time the view loads.
            if (VerifiсationInProgress)
            {
                ShowAlert(StringResources.LevelUpComponent_VerificationInProgress, StringResources.OK);
            }
        }

        public virtual void UpdateProperties()
        {
            RaisePropertyChanged(() => PersonalData);
            RaisePropertyChanged(() => IsInputEnabled);
            RaisePropertyChanged(() => NextButtonTitle);
        }

        /// <summary>
        /// If the country request fails, the view model closes itself and CitizenshipReferenceBook
        /// keeps its previous value, which is why Activated selects through a null-conditional
        /// call.
        /// </summary>
        private async Task CreateCitizenshipReferenceBook()
        {
            // The provider is resolved from the container at call time rather than taken from a
            // constructor field.
            var dictCountriesResponse = await Mvx.Resolve<IAuthorizationVALNOZOContentProvider>().GetDictCountriesRequest();
            if (CheckServiceResponse(dictCountriesResponse))
            {
                var countries = dictCountriesResponse.Data?.Countries;
                Countries = countries;
                CitizenshipReferenceBook = new SolnoLor.Common.Extensions.ReferenceBook(ReferenceBookType.CitizenShip, SetupDictCountries());
            }
            else
            {
                Close(this);
            }
        }

        /// <summary>
        /// Maps country code to name. A null or empty list yields an empty dictionary, and
        /// Dictionary.Add throws ArgumentException on a duplicate code.
        /// </summary>
        private Dictionary<string, string> SetupDictCountries()
        {
            var returnValue = new Dictionary<string, string>();

            if (Countries != null && Countries.Any())
            {
                foreach (var item in Countries)
                {
                    returnValue.Add(item.CodeCountry, item.Name);
                }
            }

            return returnValue;
        }
        
        /// <summary>
        /// Applies the same field rules as CanProceed and also requires a gender selection, but
        /// does not look at modification or verification state. The fixed error text is shown only
        /// when showMessageOnError is true.
        /// </summary>
        protected virtual bool ValidateInternal(bool showMessageOnError)
        {
            var inValid = PersonalData == null || 
                          !PersonalData.FirstName.HasValue() || 
                          !PersonalData.LastName.HasValue() ||
                          !PersonalData.BirthDate.HasValue || 
                          PersonalData.BirthDate.Value >= DateTime.Now;
            
            if (GenderReferenceBook.IsSelectionEmpty)
                inValid = true;

            if (inValid && showMessageOnError)
            {
                OnError("Все поля на форме должны быть заполнены");
            }

            return !inValid;
        }
        
        protected virtual async Task NavigateToNextStep()
        {
            // Runs only when the base Validate passes, ValidateInternal passes and nothing is
            // busy. The selected gender and citizenship keys are copied into the data before the
            // snapshot is stored in Settings.
            if (Validate(PersonalData) && ValidateInternal(true) && !IsBusy)
            {
                PersonalData.Gender = GenderReferenceBook.SelectedItem.Key;
                PersonalData.Citizenship = CitizenshipReferenceBook.SelectedItem.Key;

                Mvx.Resolve<IMvxJsonConverter>().SerializeObject(PersonalData.Entity);
                Settings.TempVerificationPersonalData = PersonalData;

                // Only steps 1 and 3 navigate; any other step just stores the snapshot.
                switch (StepNumber)
                {
                    case 1:
                        // The anonymous object's property names must match the Init parameter
                        // names for MvvmCross to map them. Citizenship is sent as a flag that is
                        // true only for the "RUS" key.
                        ShowViewModel<VerificationPassportViewModel>(new 
                        {
                            stepNumber = StepNumber,
                            isAfterRegistration = IsAfterRegistration,
                            personalDataFilled = true,
                            errorMessage = ErrorMessage,
                            isRussianСitizenship = CitizenshipReferenceBook.SelectedItem.Key == "RUS"
                        });
                        break;
                    case 3:
                        var requestToSend = PrepareRequest();
                        await Verification(requestToSend);
                        break;
                }
            }
        }

        /// <summary>
        /// Relies on Settings.TempVerificationPersonalData, which NavigateToNextStep stores just
        /// before calling this. It takes the passport from that snapshot, clears the expiry date
        /// and strips dashes from IssueId, so "123-456" becomes "123456".
        /// </summary>
        protected PersonalData PrepareRequest()
        {
            IdentityDocument.Entity = Settings.TempVerificationPersonalData.Entity.Passport;
            IdentityDocument.ExpiryDate = null;
            IdentityDocument.IssueId = IdentityDocument.IssueId.Replace("-", string.Empty);
            PersonalData.Documents = new Documents { Elements = new List<Document> { IdentityDocument.Entity } };
            // Works on a deep copy, so clearing the avatar and level fields leaves the bound
            // PersonalData untouched.
            var requestToSend = PersonalData.Entity.DeepCopy();
            requestToSend.AvatarUuid = null;
            requestToSend.Avatar = null;
            requestToSend.LevelProfile = null;


            return requestToSend;
        }
        
        protected async Task Verification(PersonalData request)
        {
            // If the host is unreachable, the callback lets CheckHostReachability retry the whole
            // NavigateToNextStep.
            if (CheckHostReachability(async () => await NavigateToNextStep()))
            {
                // A confirmed profile saves its data directly through SetPersonalData, with the
                // busy indicator shown around the call. An unconfirmed profile goes through
                // account verification in DoVerificate.
                if (PersonalData.IsConfirmedProfile)
                {
                    // Inside this branch the profile is confirmed, so this always stores false.
                    Settings.IsEditAllowed = !PersonalData.IsConfirmedProfile;
                    ShowIndicator();

                    ReportMetricaEvent(MetrikaEvents.PersonalDataVerification);

                    var response = await ProfileContentProvider.SetPersonalData(request, UserOid);

                    if (CheckServiceResponse(response, true, ErrorMessage))
                    {
                        ShowViewModel<VerificationCompleteViewModel>();
                    }

                    HideIndicator();
                }
                else
                {
                    await DoVerificate(request);
                }
            }
        }

        /// <summary>
        /// An error response shows its message in a plain alert. Otherwise, on success with a
        /// request id, it stores the request and the id in Settings, clears Snils on the shared
        /// PersonalData object, refreshes banners and opens the completion screen. A successful
        /// response with no request id does nothing further.
        /// </summary>
        private async Task DoVerificate(PersonalData request)
        {
            var response = await ProfileContentProvider.VerificateAccount(request, UserOid);

            if (response.HasError)
            {
                var msg = response?.Error?.Message;
                Mvx.Resolve<IUserDialogs>().Alert(new AlertConfig {Message = msg, OkText = StringResources.OK });
            }
            else if (CheckServiceResponse(response, async () => await NavigateToNextStep(), ErrorMessage))
            {
                if (response.Data.RequestId.HasValue())
                {
                    Settings.VerificationPersonalData = request;
                    Settings.VerificationRequestId = response.Data.RequestId;
                    if (Mvx.Resolve<ICommonObjectsService>().GetObject<PersonalData>() != null)
                    {
                        Mvx.Resolve<ICommonObjectsService>().GetObject<PersonalData>().Snils = null;
                    }
                    await BannersContainer?.GetBanners();
                    ShowViewModel<VerificationCompleteViewModel>();
                }
            }
        }

        /// <summary>
        /// Only confirmed profiles leave edit mode when the screen is closed; for others
        /// IsEditAllowed keeps its current value.
        /// </summary>
        private void CleanEditAllowed()
        {
            if (PersonalData?.IsConfirmedProfile ?? false)
            {
                IsEditAllowed = false;
            }
        }

        /// <summary>
        /// The current data is saved to Settings first, so it is kept whichever exit path follows.
        /// </summary>
        protected void DoClose(bool isDataChanged)
        {
            Settings.TempVerificationPersonalData = PersonalData;
            // With a verification pending, the screen is left without asking. On WP it closes
            // itself first, and on every platform the Profile menu section is then opened.
            if (VerifiсationInProgress)
            {
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
                {
                    Close(this);
                }

                ChangePresentation(new OpenMenuItemHint(Section.Profile));

                CleanEditAllowed();
                return;
            }

            // Changed data needs confirmation. On WP an action sheet's Yes opens the Profile
            // section. On other platforms, OK in a dialog navigates back to
            // WebFormServiceViewModel and then to Services or Profile, depending on
            // IsAfterRegistration. Cancel leaves the screen as it is.
            if (isDataChanged)
            {
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
                {
                    Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfigExtended
                    {
                        Title = StringResources.CloseVerificationPassportScreen,
                        Cancel = new ActionSheetOption(StringResources.Cancel, () =>
                        {
                        }),
                        UseDefaultSheet = true,
                        Options = new List<ActionSheetOption>
                        {
                            new ActionSheetOption(StringResources.Yes, () =>
                            {
                                ChangePresentation(new OpenMenuItemHint(Section.Profile));
                                CleanEditAllowed();
                            })
                        }
                    });
                }
                else
                {
                    Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                    {
                        Message = StringResources.CloseVerificationPassportScreen,
                        CancelText = StringResources.Cancel.ToUpper(),
                        OkText = StringResources.Yes.ToUpper(),
                        OnAction = (b) =>
                        {
                            if (b)
                            {
                                ChangePresentation(new BackNavigationHint
                                {
                                    ViewModelTypes = new List<Type>
                                    {
                                        typeof (WebFormServiceViewModel),
                                        IsAfterRegistration ? typeof (ServicesViewModel) : typeof (ProfileViewModel)
                                    },
                                });
                                CleanEditAllowed();
                            }
                        }
                    });
                }
            }
            else
            {
                // With unchanged data the screen is left without a prompt: WP closes it, and other
                // platforms use the same back-navigation targets as the confirmed path.
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
                {
                    Close(this);
                }
                else
                {
                    ChangePresentation(new BackNavigationHint
                    {
                        ViewModelTypes = new List<Type>
                        {
                            typeof (WebFormServiceViewModel),
                            IsAfterRegistration ? typeof (ServicesViewModel) : typeof (ProfileViewModel)
                        }
                    });
                }
                CleanEditAllowed();
            }
        }
        
        protected void PreSavePassport()
        {
            // The document type and the split of number and series are applied only when
            // NumberSeries is present. The documents list is replaced with that single passport
            // either way.
            if (IdentityDocument?.NumberSeries != null)
            {
                IdentityDocument.Type = DocumentType.Passport;
                DocumentDecor.NumberSerialDivision(IdentityDocument);
            }
            PersonalData.Documents = new Documents { Elements = new List<Document> { IdentityDocument.Entity } };
        }
    }
}
