/*
 * Drives a form that submits an Ogrnip and Inn through RegisterIp for the current account.
 * Activation prefills the names and Inn from personal data once. Every Inn or Ogrnip change checks
 * both lengths, sets that field's error text and enables submit only when both pass. Submit first
 * asks whether the Ogrnip is already known, then sends the registration; success stores the
 * request body in Settings and goes back. Going back resets every field and the loaded flag, so
 * the next visit fetches personal data again.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Tutorial.Registration;
using SolnoLor.SAL.Requests.Tutorial.Registration;

namespace SolnoLor.Common.Business.ViewModels.Tutorial.StartWork.RegistrationIP
{
    public class RegistrationIpViewModel : BusyCapableViewModel
    {
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly PushUseCase             _pushUseCase;

        public override string PageTitle { get; set; } = StringResources_Business.RegisterAccountIp;

        /// <summary>
        /// These start empty rather than null so the Length reads in the validity checks work
        /// before any input.
        /// </summary>
        private string _firstName  = string.Empty;
        private string _lastName   = string.Empty;
        private string _middleName = string.Empty;
        private string _inn        = string.Empty;
        private string _ogrnip     = string.Empty;

        /// <summary>
        /// Null means there is no error to show; these are set by validation and by field flags in
        /// a failed registration response.
        /// </summary>
        private string _ogrnipErrorMessage;
        private string _innErrorMessage;

        private bool _submitButtonIsEnabled;

        public string FirstName
        {
            get => _firstName;
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public string MiddleName
        {
            get => _middleName;
            set
            {
                _middleName = value;
                RaisePropertyChanged(() => MiddleName);
            }
        }

        public string Inn
        {
            get => _inn;
            set
            {
                _inn = value;
                RaisePropertyChanged(() => Inn);
                // Validation runs on every set, including the programmatic sets in
                // AutoCompleteForm and SetDefaultState.
                ValidateInn();
            }
        }

        public string Ogrnip
        {
            get => _ogrnip;
            set
            {
                _ogrnip = value;
                RaisePropertyChanged(() => Ogrnip);
                ValidateOgrnip();
            }
        }

        public string OgrnipErrorMessage
        {
            get => _ogrnipErrorMessage;
            set
            {
                _ogrnipErrorMessage = value;
                RaisePropertyChanged(() => OgrnipErrorMessage);
            }
        }

        public string InnErrorMessage
        {
            get => _innErrorMessage;
            set
            {
                _innErrorMessage = value;
                RaisePropertyChanged(() => InnErrorMessage);
            }
        }

        public bool SubmitButtonIsEnabled
        {
            get => _submitButtonIsEnabled;
            set
            {
                _submitButtonIsEnabled = value;
                RaisePropertyChanged(() => SubmitButtonIsEnabled);
            }
        }

        private MvxCommand _onClickSubmitRegistration;
        public MvxCommand OnClickSubmitRegistration
        {
            get
            {
                _onClickSubmitRegistration = _onClickSubmitRegistration ?? new MvxCommand(SubmitRegistration);
                return _onClickSubmitRegistration;
            }
        }

        /// <summary>
        /// Matches the 12-character limit in IsInnValid; MaxLengthOgrnip likewise matches the 15 in
        /// IsOgrnipValid.
        /// </summary>
        public int MaxLengthInn => 12;

        public int MaxLengthOgrnip => 15;

        public RegistrationIpViewModel(IProfileContentProvider profileContentProvider, PushUseCase pushUseCase)
        {
            _profileContentProvider = profileContentProvider;
            _pushUseCase            = pushUseCase;
        }

        /// <summary>
        /// Prefill runs only while IsDataLoaded is false; AutoCompleteForm marks data loaded only
        /// on a successful fetch, so a failed fetch is retried on the next activation.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            if (!IsDataLoaded)
            {
                await AutoCompleteForm();
            }
        }

        protected override void DoGoBackCommand()
        {
            // The reset happens before navigation so the form is blank and unloaded when this
            // screen is shown again.
            SetDefaultState();
            base.DoGoBackCommand();
        }

        public async void SubmitRegistration()
        {
            ShowIndicator();

            // Four outcomes: no error with data means already registered, so the dialog shows and
            // submission stops; no error without data means proceed; an error without data is
            // reported and stops; an error with data falls through to registration.
            var ogrnExistResponse = await _profileContentProvider.CheckOgrnExist(Settings.ValnozoOid, Ogrnip);
            if (!ogrnExistResponse.HasError)
            {
                if (ogrnExistResponse.Data != null)
                {
                    ShowIpAlreadyRegisteredDialog();
                    HideIndicator();
                    return;
                }
            }
            else
            {
                if (ogrnExistResponse.Data == null)
                {
                    CheckServiceResponse(ogrnExistResponse);
                    HideIndicator();
                    return;
                }
            }

            var response = await _profileContentProvider.RegisterIp(Settings.ValnozoOid, _ogrnip, _inn);
            if (response.HasError)
            {
                // The error code is compared as the string "400"; the dialog is shown only when
                // the data is marked already registered, otherwise per-field flags set the Inn or
                // Ogrnip error text before the general response check.
                if (response.Error.Code.Equals("400") && response.Data != null && response.Data.IsAlreadyRegistered())
                {
                    ShowIpAlreadyRegisteredDialog();
                }
                else
                {
                    if (response.Data != null && response.Data.IsErrorInn())
                    {
                        InnErrorMessage = StringResources_Business.RegisterIp_INN_GenericError;
                    }
                    if (response.Data != null && response.Data.IsErrorOgrnip())
                    {
                        OgrnipErrorMessage = StringResources_Business.RegisterIp_OGRNIP_GenericError;
                    }

                    CheckServiceResponse(response);
                }
            }
            else
            {
                // A response without error but not flagged as success leaves the form open with no
                // message, with only the indicator hidden.
                if (response.Data.IsRegisterSuccess())
                {
                    // Stored before going back, because DoGoBackCommand clears _ogrnip and _inn.
                    Settings.LastRegisterIpRequestBody = new RegistrationIpRequestBody(_ogrnip, _inn);
                    DoGoBackCommand();
                }
            }
            HideIndicator();
        }

        /// <summary>
        /// Only OK, labelled Continue, closes this view model; Cancel, labelled GoToRegistration,
        /// leaves the form open for editing.
        /// </summary>
        private void ShowIpAlreadyRegisteredDialog()
        {
            Mvx.Resolve<IUserDialogs>().Confirm(new CustomConfirmConfig
            {
                Title         = StringResources_Business.RegisterIp_IPisAlreadyRegistered,
                Message       = StringResources_Business.RegisterIp_IPisAlreadyRegistered_Message,
                CancelText    = StringResources_Business.GoToRegistration,
                OkText        = StringResources.Continue,
                OnAction = isOk =>
                {
                    if (isOk)
                    {
                        Close(this);
                    }
                },
            });
        }

        private async Task AutoCompleteForm()
        {
            ShowIndicator();

            var response = await _profileContentProvider.GetPersonalData(Settings.ValnozoOid);
            if (CheckServiceResponse(response))
            {
                var personalData = response.Data;
                FirstName = personalData.FirstName;
                LastName = personalData.LastName;
                MiddleName = personalData.MiddleName;
                // Inn goes through its setter, so validation runs; Ogrnip is not prefilled and
                // stays empty, so submit stays disabled until one is typed.
                Inn = personalData.Inn;

                DataLoaded();
            }

            HideIndicator();
        }

        private void SetDefaultState()
        {
            // Order matters: setting Ogrnip and Inn to empty triggers validation that writes error
            // messages, so the two error fields are nulled afterwards and the button is disabled
            // last.
            IsDataLoaded      = false;
            Ogrnip             = string.Empty;
            Inn                = string.Empty;
            FirstName          = string.Empty;
            LastName           = string.Empty;
            MiddleName         = string.Empty;
            InnErrorMessage    = null;
            OgrnipErrorMessage = null;
            SubmitButtonIsEnabled = false;
            this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Both checks run so the button reflects both fields, but only this field's error text
        /// changes, so editing Inn never shows an Ogrnip error.
        /// </summary>
        private void ValidateInn()
        {
            var isInnValid = IsInnValid();
            var isOgrnipValid = IsOgrnipValid();

            InnErrorMessage = isInnValid ? null : StringResources_Business.RegisterIp_INN_GenericError;
            SubmitButtonIsEnabled = isInnValid && isOgrnipValid;
        }

        private void ValidateOgrnip()
        {
            var isInnValid = IsInnValid();
            var isOgrnipValid = IsOgrnipValid();

            OgrnipErrorMessage = isOgrnipValid ? null : StringResources_Business.RegisterIp_OGRNIP_GenericError;
            SubmitButtonIsEnabled = isInnValid && isOgrnipValid;
        }

        /// <summary>
        /// Only length is checked, not which characters are used: "12345" passes, while an empty
        /// string or 13 characters fails.
        /// </summary>
        private bool IsInnValid() => !string.IsNullOrEmpty(Inn) && Inn.Length <= 12;

        /// <summary>
        /// Valid for 1 to 15 characters of any kind; for example, 15 characters pass and 16 fail.
        /// </summary>
        private bool IsOgrnipValid() => Ogrnip.Length > 0 && Ogrnip.Length <= 15;
    }
}
