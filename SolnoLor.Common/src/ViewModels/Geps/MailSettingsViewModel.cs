/*
 * Drives the screen that turns online delivery of state mail on or off and manages the addresses
 * used for it. Activated loads the personal data first. A confirmed profile then gets the delivery
 * addresses, the agreement status and, when needed, the living and registration addresses from the
 * profile. Any other profile gets a banner that leads to verification. The switch command picks
 * its direction from the status the server last confirmed, kept in _onlineDeliveryRealStatus, and
 * not from the displayed IsOnlineDeliveryEnabled. Address edits arrive as
 * GepsAddressUpdatedMessage while subscribed (Activated to ViewUnloaded); they only set
 * AddressesChange and are sent later by SetNewAddresses, either on the next Activated or on
 * SaveCommand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Component;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using StringResources = SolnoLor.Common.StringResources;
using Acr.UserDialogs;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace SolnoLor.Common.ViewModels.Geps
{
    /// <summary>
    /// State is kept in two layers: what the server confirmed (_onlineDeliveryRealStatus,
    /// currentStatus, UserRegistered, StatusMid) and what the view shows or has edited
    /// (IsOnlineDeliveryEnabled, Addresses, AddressesChange). CanSave and the cancel path compare
    /// or reset the second layer against the first.
    /// </summary>
    public class MailSettingsViewModel : BusyCapableViewModel
    {
        private readonly IGepsContentProvider _gepsContentProvider;
        private readonly IProfileComponent _profileComponent;
        private IProfileContentProvider _profileContentProvider;

        /// <summary>
        /// Read once when the instance is built, so a later change to the stored setting is not
        /// seen by this view model.
        /// </summary>
        private readonly string _userOid = Helpers.Settings.ValnozoOid;

        private IMvxMessenger _messenger;
        /// <summary>
        /// Written only by SetBanner and read by DoBannerCommand to pick the verification or map
        /// screen the banner opens.
        /// </summary>
        private MailBannerState _bannerState;

        private Dictionary<string, string> _gepsCodes = new Dictionary<string, string>
        {
            { "1", "При выполнении операции произошел внутренний сбой в системе." },
            { "5", "Один или несколько переданных в запросе адресов являются некорректными." }
        };
        /// <summary>
        /// Command fields are filled lazily by their property getters, so each property returns the
        /// same instance after its first read.
        /// </summary>
        private MvxCommand<DaDataAddressDecor> _removeAddressCommand;
        private MvxCommand<DaDataAddressDecor> _editAddressCommand;
        private MvxCommand _showUsageTermsCommand;
        private MvxCommand _addAddressCommand;
        private MvxCommand _setOnlineDeliveryCommand;
        private MvxCommand _bannerCommand;
        private MvxCommand _selectRegistrationAddress;
        private MvxCommand _selectLivingAddress;
        private MvxCommand<bool> _removeRegistrationOrLivingAddresses;

        /// <summary>
        /// Only stores the dependencies; nothing is loaded until Activated runs.
        /// </summary>
        public MailSettingsViewModel(IGepsContentProvider gepsContentProvider, IProfileComponent profileComponent, IMvxMessenger messenger, IProfileContentProvider profileContentProvider)
        {
            _gepsContentProvider = gepsContentProvider;
            _messenger = messenger;
            _profileComponent = profileComponent;
            _profileContentProvider = profileContentProvider;
        }

        public ICommand RemoveRegistrationOrLivingAddresses
        {
            get { _removeRegistrationOrLivingAddresses = _removeRegistrationOrLivingAddresses ?? new MvxCommand<bool>(DoRemoveRegistrationOrLivingAddresses); return _removeRegistrationOrLivingAddresses; }
        }

        /// <summary>
        /// True targets the registration address, false the living one. The server delete runs only
        /// when LoadOnlineDelivery found the Address entity and the display string is still set. On
        /// success only the string is cleared while the entity field keeps its value, so the
        /// HasValue check stops a second delete of the same address. DataLoaded runs on every path,
        /// including when nothing was deleted.
        /// </summary>
        private async void DoRemoveRegistrationOrLivingAddresses(bool isAddressRegistration)
        {
            if (isAddressRegistration)
            {
                if (_addressOfRegistration != null && RegistrationAddress.HasValue())
                {
                    var deleteResult = await _profileContentProvider.DeleteAddress(_addressOfRegistration, _userOid);
                    if (deleteResult.HasError)
                    {
                        OnError(StringResources.ApiError);
                    }
                    else
                    {
                        RegistrationAddress = string.Empty;
                    }
                }
            }
            else
            {
                if (_addressOfLiving != null && LivingAddress.HasValue())
                {
                    var deleteResult = await _profileContentProvider.DeleteAddress(_addressOfLiving, _userOid);
                    if (deleteResult.HasError)
                    {
                        OnError(StringResources.ApiError);
                    }
                    else
                    {
                        LivingAddress = string.Empty;
                    }
                }
            }

            DataLoaded();
        }

        /// <summary>
        /// A list with a single entry is never emptied; the alert is shown instead. Removal happens
        /// locally first. For a registered user, the agreement status is then refreshed and the
        /// whole remaining list is sent, replacing the server's list rather than deleting one item.
        /// A null argument or a null list does nothing, not even DataLoaded.
        /// </summary>
        private async void DoRemoveAddressCommand(DaDataAddressDecor addressDecor)
        {
            if (addressDecor != null && Addresses != null)
            {
                if (Addresses.Count > 1)
                {
                    ShowIndicator();
                    Addresses.Remove(addressDecor);
                    RaisePropertyChanged(() => Addresses);

                    if (UserRegistered)
                    {
                        await LoadSwitcherInfo();
                        var response = await _gepsContentProvider.SetUserAddresses(Addresses.Select(x => x.ToGosMailAddress()).ToList());
                        // An error with code "204" is treated as success. Any other error shows
                        // ApiError, and the error action closes the screen.
                        if (response?.Error?.Code != "204" && response?.HasError == true)
                        {
                            OnError(StringResources.ApiError, () => Close(this));
                        }
                    }

                    HideIndicator();
                }
                else
                {
                    Mvx.Resolve<IUserDialogs>().Alert(StringResources.MailSettings_LastAddressAlert);
                }

                DataLoaded();
            }
        }

        /// <summary>
        /// The entity travels to the editor as JSON. Its TempGuid is the key OnMessageRecieved uses
        /// to find and replace the entry when an update message with IsNew false comes back.
        /// </summary>
        private void DoEditAddressCommand(DaDataAddressDecor decor)
        {
            if (decor != null)
            {
                var jsonServ = Mvx.Resolve<IMvxJsonConverter>();
                var newAddress = jsonServ.SerializeObject(decor.Entity);
                ShowViewModel<AddressEditViewModel>(new { canSearch = true, temporaryGuid = decor.Entity.TempGuid, addressString = decor.AddressStringFull, newAddress = newAddress });
            }
        }

        /// <summary>
        /// The direction comes from the confirmed status. For example, with
        /// _onlineDeliveryRealStatus false the enable path runs even if the bound switch already
        /// shows true. The address list is captured before either request.
        /// </summary>
        private async void DoSetOnlineDeliveryCommand()
        {
            ShowIndicator();

            var adresses = Addresses.Select(x => x.ToGosMailAddress()).ToList();

            if (_onlineDeliveryRealStatus)
            {
                await DisableOnlineDeliveryAsync(adresses);
            }
            else
            {
                await EnableOnlineDelivery(adresses);
            }

            HideIndicator();
        }

        /// <summary>
        /// When StatusMid is set, the user is registered in the service with a combined list and
        /// the method returns. That list holds the profile component's addresses, then the living
        /// and registration strings, then the delivery addresses, with no duplicates removed. If
        /// that list is empty, showAlert runs and control falls through to the ordinary subscribe
        /// request. Without StatusMid, only a registered user is subscribed, and anyone else gets
        /// the alert.
        /// </summary>
        private async Task EnableOnlineDelivery(List<GosMailAddress> adresses)
        {
            List<GosMailAddress> profileAddres = new List<GosMailAddress>();

            if (StatusMid)
            {
                var profileAddresResult = await _profileComponent.GetAddresses();
                if (profileAddresResult != null && profileAddresResult.Any())
                {
                    profileAddres = profileAddresResult.Select(x => x.ToGosMailAddress()).ToList();
                }

                if (LivingAddress.HasValue() || RegistrationAddress.HasValue())
                {
                    if (LivingAddress.HasValue())
                    {
                        profileAddres.Add(new GosMailAddress { AsString = LivingAddress });
                    }
                    if (RegistrationAddress.HasValue())
                    {
                        profileAddres.Add(new GosMailAddress { AsString = RegistrationAddress });
                    }
                }
                if (Addresses != null && Addresses.Any())
                {
                    foreach (var address in Addresses.Select(x => x.ToGosMailAddress()))
                    {
                        profileAddres.Add(address);
                    }
                }
                if (profileAddres.Any())
                {
                    var enableResp = await _gepsContentProvider.RegisterUserInRuMail(profileAddres);
                    // The alert does not stop the method: addresses are still reloaded, and the
                    // switch then falls back to the confirmed status.
                    if (enableResp.HasError)
                    {
                        ShowAlert("Сервис госпочты временно недоступен, попробуйте позже", null, () => Close(this), null);
                    }
                    var resp = await LoadRuMailAddresses();
                    // The switch turns on only if the registration succeeded, the reload succeeded
                    // and the reload set UserRegistered. LoadRuMailAddresses sets it only when at
                    // least one address comes back, so a registration returning no addresses
                    // leaves the switch off.
                    if (!enableResp.HasError && resp && UserRegistered)
                    {
                        StatusMid = false;
                        IsOnlineDeliveryEnabled = _onlineDeliveryRealStatus = true;
                    }
                    else
                    {
                        IsOnlineDeliveryEnabled = _onlineDeliveryRealStatus;
                    }
                    return;
                }
                else
                {
                    showAlert();
                }
            }

            // Also reached after the empty-list alert in the StatusMid branch. A registered user
            // still gets the subscribe request there.
            if (UserRegistered)
            {
                var response = await _gepsContentProvider.SetAgreementStatus(AgreementStatus.SUBSCRIBED, adresses);
                // The retry action passed to CheckServiceResponse reruns the whole switch command,
                // which again picks its direction from the confirmed status.
                if (CheckServiceResponse(response, () => DoSetOnlineDeliveryCommand(), "Ошибка\n" + StringResources.ApiError))
                {
                    IsOnlineDeliveryEnabled = _onlineDeliveryRealStatus = true;
                }
                else
                {
                    // On failure the displayed switch snaps back to the confirmed value, so the
                    // view never keeps showing a change the server refused.
                    IsOnlineDeliveryEnabled = _onlineDeliveryRealStatus;
                }
            }
            else
            {
                showAlert();
            }
        }

        private async Task DisableOnlineDeliveryAsync(List<GosMailAddress> adresses)
        {
            // Mirrors the subscribe call: only a successful response moves the confirmed status to
            // false.
            var response = await _gepsContentProvider.SetAgreementStatus(AgreementStatus.UNSUBSCRIBED, adresses);
            if (CheckServiceResponse(response, () => DoSetOnlineDeliveryCommand(), "Ошибка\n" + StringResources.ApiError))
            {
                IsOnlineDeliveryEnabled = _onlineDeliveryRealStatus = false;
            }
            else
            {
                IsOnlineDeliveryEnabled = _onlineDeliveryRealStatus;
            }
        }

        /// <summary>
        /// Cleared by showAlert and set back by ViewUnloaded, so the allowance in
        /// EnabledOnlineDelivery returns every time the screen is shown again.
        /// </summary>
        private bool _isFirstTryEnableDelivery = true;

        /// <summary>
        /// Hides the indicator itself, because the StatusMid branch of EnableOnlineDelivery may
        /// still continue after this call. Raising EnabledOnlineDelivery after clearing the flag
        /// lets the view disable the switch when no address exists.
        /// </summary>
        private void showAlert()
        {
            HideIndicator();
            _isFirstTryEnableDelivery = false;
            Mvx.Resolve<IUserDialogs>().Alert(StringResources.MailSettings_NoAddressesAlert);
            RaisePropertyChanged(() => EnabledOnlineDelivery);
        }

        /// <summary>
        /// LiteProfile opens SNILS verification, both LiteVerification states open auto
        /// verification and Standart opens the map. Any other state does nothing.
        /// </summary>
        private void DoBannerCommand()
        {
            switch (_bannerState)
            {
                case MailBannerState.LiteProfile:

                    ShowViewModel<VerificationSnilsViewModel>();

                    break;
                case MailBannerState.LiteVerification:
                case MailBannerState.LiteVerificationFailed:

                    ShowViewModel<AutoVerificationViewModel>();

                    break;
                case MailBannerState.Standart:

                    ShowViewModel<Map.MapViewModel>();

                    break;
                default:

                    return;
            }
        }

        private void DoAdditionalInfoCommand()
        {
            // The disclaimer loaded by GetAgreemntInfo is the bottom text. Only a null value falls
            // back to the confirmed banner text; an empty string is passed as it is.
            ShowViewModel<HtmlDisplayViewModel>(new { htmlText = StringResources.MailSettings_AdditionInfoText, toolbarText = StringResources.MailSettings_AdditionInfoHeader, bottomText = Disclaimer ?? StringResources.MailSettings_BannerText_Confirmed });
        }

        private void DoAddAddressCommand()
        {
            // The flag tells the editor to create a new delivery address. The result comes back
            // through GepsAddressUpdatedMessage.
            ShowViewModel<AddressEditViewModel>(new { isDaDataAddress = true });
        }

        private void DoSelectRegistrationAddress()
        {
            // The current string is passed so the editor starts from the shown registration
            // address. The living variant below differs only in address type.
            ShowViewModel<AddressEditViewModel>(new { addressType = AddressType.AddressOfRegistration, addressString = RegistrationAddress });
        }

        private void DoSelectLivingAddress()
        {
            ShowViewModel<AddressEditViewModel>(new { addressType = AddressType.AddressOfLiving, addressString = LivingAddress });
        }

        /// <summary>
        /// Only the first element of each address type is used. If the response fails, both entity
        /// fields become null and both strings become empty, so values from an earlier load are not
        /// kept. The retry action reruns the whole Activated sequence.
        /// </summary>
        public async Task LoadOnlineDelivery()
        {
            SolnoLor.Entities.Profile.Addresses profileAddresses = null;
            ShowIndicator(StringResources.Loading);
            var response = await _profileContentProvider.GetAddresses(_userOid);
            if (CheckServiceResponse(response, () => Activated(), CommonStrings.ServiceNotAvailable_AddressEdit))
            {
                profileAddresses = response.Data;
            }
            _addressOfRegistration = profileAddresses?.Elements.FirstOrDefault(x => x.Type == AddressType.AddressOfRegistration);
            _addressOfLiving = profileAddresses?.Elements.FirstOrDefault(x => x.Type == AddressType.AddressOfLiving);
            LivingAddress = _addressOfLiving != null ? _addressOfLiving.AddressStringFull : string.Empty;
            RegistrationAddress = _addressOfRegistration != null ? _addressOfRegistration.AddressStringFull : string.Empty;

            HideIndicator();
        }

        public override async void Activated()
        {
            base.Activated();
            // Subscribing first means an edit message sent while the rest of the activation runs
            // is still received.
            _editAddressSubsToken = _messenger.Subscribe<GepsAddressUpdatedMessage>(OnMessageRecieved);
            // Edits collected while the editor was open are sent before anything is reloaded, so
            // the reload below returns the server's view of them.
            if (AddressesChange)
            {
                await SetNewAddresses(Addresses, currentStatus);
                AddressesChange = false;
            }

            if (CheckHostReachability(() => Activated()))
            {
                ShowIndicator();

                _personalData = await _profileComponent.GetPersonalData();

                if (_personalData != null)
                {
                    if (_personalData.IsConfirmedProfile)
                    {
                        IsBannerVisible = false;
                        IsGepsAllowed = true;

                        var profile = await LoadRuMailAddresses(_status);
                        // LoadSwitcherInfo is the first operand, so it always runs and fills the
                        // status fields, even when the address load failed. Profile addresses are
                        // read only for a user not yet registered, or after a load that returned
                        // delivery addresses.
                        if (await LoadSwitcherInfo() && profile )
                        {
                            IsGepsAllowed = true;
                            IsBannerVisible = false;


                            if (!UserRegistered || _needUpdateAddress)
                            {
                                await LoadOnlineDelivery();
                                // Cleared here, but LoadRuMailAddresses sets it again on every
                                // load that returns addresses, so those activations read the
                                // profile addresses again.
                                _needUpdateAddress = false;
                            }
                        }
                    }
                    else
                    {
                        IsBannerVisible = true;
                        IsGepsAllowed = false;

                        await SetBanner();
                    }
                }
                else
                {
                    // Missing personal data closes the screen through the error action. The
                    // agreement info below is still requested.
                    OnError(StringResources.ApiError, () => Close(this));
                }

                await GetAgreemntInfo();

                HideIndicator();
            }

            // Ensures a non-null list for EnabledOnlineDelivery and the command handlers when no
            // load filled it, for example when the host was unreachable.
            if (Addresses == null)
            {
                Addresses = new ObservableCollection<DaDataAddressDecor>();
            }
            RaisePropertyChanged(() => EnabledOnlineDelivery);
            DataLoaded();
        }

        public async System.Threading.Tasks.Task GetAgreemntInfo()
        {
            ShowIndicator();
            var result = await _gepsContentProvider.GetAgreementInfo();
            if (CheckServiceResponse(result))
            {
                // The fields are assigned only when the URL is empty or a disclaimer is present.
                // For example, a non-empty URL with an empty disclaimer assigns nothing, and the
                // earlier values stay.
                if (string.IsNullOrEmpty(result.Data.Url) || !string.IsNullOrEmpty(result.Data.Disclaimer))
                {
                    PdfUrl = result.Data?.Url;
                    Disclaimer = result.Data?.Disclaimer;
                }
            }
            HideIndicator();
        }

        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
            // After this, edits sent while the screen is hidden are not received. Activated
            // subscribes again with a new token.
            _messenger.Unsubscribe<GepsAddressUpdatedMessage>(_editAddressSubsToken);
            //just a reset
            _isFirstTryEnableDelivery = true;
        }

        MvxSubscriptionToken _editAddressSubsToken;
        /// <summary>
        /// Recorded on each address message; SetNewAddresses puts it back into Addresses when
        /// sending fails in the StatusMid state.
        /// </summary>
        ObservableCollection<DaDataAddressDecor> _addressesTemp;
        /// <summary>
        /// A new address is added only if the collection's equality check does not already find it,
        /// and only then is AddressAdded raised. An update replaces the entry with the same
        /// TempGuid at the same position. For example, [A,B,C] with B' becomes [A,B',B,C] and then
        /// [A,B',C]. Even when no entry matches, AddressesChange is set, so CanSave becomes true.
        /// Nothing is sent to the server here.
        /// </summary>
        private void OnMessageRecieved(GepsAddressUpdatedMessage obj)
        {
            _addressesTemp = Addresses;
            if (obj.IsNew)
            {
                if (!Addresses.Contains(obj.Address))
                {
                    Addresses.Add(obj.Address);
                    RaisePropertyChanged(() => Addresses);
                    AddressAdded?.Invoke(this, obj.Address);
                }
            }
            else
            {
                var old = _addresses.FirstOrDefault(arg => arg.Entity.TempGuid == obj.Address.Entity.TempGuid);
                if (old != null)
                {
                    _addresses.Insert(_addresses.IndexOf(old), obj.Address);
                    _addresses.Remove(old);
                }
            }

            AddressesChange = true;
            RaisePropertyChanged(() => CanSave);
            RaisePropertyChanged(() => Addresses);
            DataLoaded();
        }

        /// <summary>
        /// Codes "204" and "200" count as success as well as a response without error. On failure
        /// the error closes the screen, and the list is restored from _addressesTemp in the
        /// StatusMid state or cleared otherwise.
        /// </summary>
        async Task SetNewAddresses(ObservableCollection<DaDataAddressDecor> addresses, AgreementStatus currentStatus)
        {
            ShowIndicator(StringResources.Loading);

            var response = await _gepsContentProvider.SetUserAddresses(addresses.Select(x => x.ToGosMailAddress()).ToList());
            if (response?.Error?.Code == "204" || response?.Error?.Code == "200" || response?.HasError == false)
            {
                //ok
                HideIndicator();

            }
            else
            {
                OnError("Не удалось изменить адреса для онлайн доставки писем", () => Close(this));
                if (StatusMid)
                {
                    Addresses = _addressesTemp;
                }
                else
                {
                    Addresses.Clear();
                }

            }

        }

        /// <summary>
        /// A standard profile always gets the Standart banner. Otherwise the verification state
        /// decides while a verification is running. A state outside the four handled cases leaves
        /// _bannerState and BannerText unchanged. With no verification running, the lite-profile
        /// banner is used.
        /// </summary>
        private async Task SetBanner()
        {
            if (_personalData.IsStandardProfile)
            {
                _bannerState = MailBannerState.Standart;
                BannerText = StringResources.MailSettings_BannerText_Standart;
            }
            else
            {
                if (_profileComponent.IsVerificationInProgress)
                {
                    switch (await _profileComponent.CheckVerificationState())
                    {
                        case PersonalDataVerificationStatus.NotStarted:
                            _bannerState = MailBannerState.LiteProfile;
                            BannerText = StringResources.MailSettings_BannerText_Lite;
                            break;

                        case PersonalDataVerificationStatus.InProgress:
                            _bannerState = MailBannerState.LiteVerification;
                            BannerText = StringResources.MailSettings_BannerText_VerifInProgress;
                            break;

                        case PersonalDataVerificationStatus.Failed:
                            _bannerState = MailBannerState.LiteVerificationFailed;
                            BannerText = StringResources.MailSettings_BannerText_VerifFailed;
                            break;

                        case PersonalDataVerificationStatus.Success:
                            _bannerState = MailBannerState.Standart;
                            BannerText = StringResources.MailSettings_BannerText_Standart;
                            break;
                    }
                }
                else
                {
                    _bannerState = MailBannerState.LiteProfile;
                    BannerText = StringResources.MailSettings_BannerText_Lite;
                }
            }
        }

        /// <summary>
        /// SUBSCRIBED sets both the shown and the confirmed switch to true. Any status other than
        /// SUBSCRIBED or UNSUBSCRIBED sets _status, which is the backing field of StatusMid.
        /// Writing the field directly means no StatusMid change notification is raised here. On
        /// error all three values keep their previous state, and the method returns false.
        /// </summary>
        private async Task<bool> LoadSwitcherInfo()
        {
            var result = await _gepsContentProvider.GetAgreementStatus();
            CheckServiceResponse(result, true, "Ошибка\n" + StringResources.ApiError);
            if (!result.HasError)
            {
                currentStatus = result.Data.Status;
                IsOnlineDeliveryEnabled = _onlineDeliveryRealStatus = result.Data.Status == AgreementStatus.SUBSCRIBED;
                _status = result.Data.Status != AgreementStatus.SUBSCRIBED && result.Data.Status != AgreementStatus.UNSUBSCRIBED;
            }
            return !result.HasError;

        }

        public string TitleGepsAddr
        {
            get
            {
                // Evaluated on every read from the current UserRegistered value.
                if (!UserRegistered)
                {
                    return StringResources.MailSettings_AdditionalAddresses;
                }
                else
                {
                    return StringResources.MailSettingsView_Addresses;
                }
            }
        }
        private async Task<bool> LoadRuMailAddresses(bool silent = false)
        {
            var result = await _gepsContentProvider.GetUserAddresses();
            // A "403" means the user is not registered in the service. It counts as a successful
            // load and shows no error.
            if (result.Error?.Code == "403")
            {
                UserRegistered = false;
                return true;
            }
            CheckServiceResponse(result, true, "Ошибка\n" + StringResources.ApiError);
            // Addresses and UserRegistered change only when the server returns at least one
            // address. An empty or missing list leaves both as they were.
            if (!result.HasError && result.Data.Addresses != null && result.Data.Addresses.Count > 0)
            {
                Addresses = result.Data.Addresses != null ? result.Data.Addresses.Select(x => new DaDataAddressDecor(x)).ToObservableCollection() : new ObservableCollection<DaDataAddressDecor>();
                UserRegistered = true;
                _needUpdateAddress = true;
            }
            return !result.HasError;
        }


        /// <summary>
        /// Set when delivery addresses were loaded; it tells Activated to also read the profile's
        /// living and registration addresses.
        /// </summary>
        private bool _needUpdateAddress = false;

        /// <summary>
        /// The loaded profile Address entities, kept because DeleteAddress needs them. The string
        /// fields below only hold what the view shows.
        /// </summary>
        private Address _addressOfLiving;
        private Address _addressOfRegistration;
        private string _livingAddress;
        private string _registrationAddress;
        private string _pdfUrl;
        private string _disclaimer;
        private bool _isOnlineDeliveryEnabled;
        /// <summary>
        /// The switch value the server last confirmed. IsOnlineDeliveryEnabled may differ from it
        /// while a change is waiting for SaveCommand.
        /// </summary>
        private bool _onlineDeliveryRealStatus;

        private string _bannerText;
        private bool _isBannerVisible;
        private bool _isCommentVisible;
        private bool _isGepsAllowed;

        private bool _userRegistered;

        #region Public properties

        public override string PageTitle => StringResources.MailSettings_ProfileLabel;

        /// <summary>
        /// Also shows the comment block whenever delivery is on. CanSave is notified because it
        /// compares this value with the confirmed status.
        /// </summary>
        public bool IsOnlineDeliveryEnabled
        {
            get
            {
                return _isOnlineDeliveryEnabled;
            }
            set
            {
                _isOnlineDeliveryEnabled = value;
                IsCommentVisible = _isOnlineDeliveryEnabled;
                RaisePropertyChanged(() => IsOnlineDeliveryEnabled);
                RaisePropertyChanged(() => CanSave);
            }
        }
        public string BannerText
        {
            get { return _bannerText; }
            set
            {
                _bannerText = value;

                RaisePropertyChanged(() => BannerText);
            }
        }
        public bool IsGepsAllowed
        {
            get { return _isGepsAllowed; }
            set
            {
                _isGepsAllowed = value;

                RaisePropertyChanged(() => IsGepsAllowed);
            }
        }

        public bool IsBannerVisible
        {
            get { return _isBannerVisible; }
            set
            {
                _isBannerVisible = value;

                RaisePropertyChanged(() => IsBannerVisible);
            }
        }

        public bool IsCommentVisible
        {
            get { return _isCommentVisible; }
            set
            {
                _isCommentVisible = value;

                RaisePropertyChanged(() => IsCommentVisible);
            }
        }

        private ObservableCollection<DaDataAddressDecor> _addresses;
        /// <summary>
        /// EnabledOnlineDelivery is notified too, because its result depends on the list's count.
        /// </summary>
        public ObservableCollection<DaDataAddressDecor> Addresses
        {
            get { return _addresses; }
            set
            {
                _addresses = value;

                RaisePropertyChanged(() => Addresses);
                RaisePropertyChanged(() => EnabledOnlineDelivery);
            }
        }

        /// <summary>
        /// The switch is usable when any delivery, living or registration address exists. A
        /// confirmed profile with an empty list is also allowed, but only until the first failed
        /// attempt. Addresses must be set before the view reads this; missing personal data
        /// counts as an unconfirmed profile.
        /// </summary>
        public bool EnabledOnlineDelivery
        {
            // Example: with an empty list, empty living and registration strings and a confirmed
            // profile, the result is true until showAlert clears the flag, and false afterwards.
            // Any single address makes it true regardless of the profile.
            get { return Addresses.Count > 0 || !string.IsNullOrEmpty(LivingAddress) || !string.IsNullOrEmpty(RegistrationAddress) || (_personalData?.IsConfirmedProfile == true && !Addresses.Any() && _isFirstTryEnableDelivery); }
        }

        public string RegistrationAddress
        {
            get { return _registrationAddress; }
            set
            {
                _registrationAddress = value;

                RaisePropertyChanged(() => RegistrationAddress);
            }
        }

        public string LivingAddress
        {
            get { return _livingAddress; }
            set
            {
                _livingAddress = value;

                RaisePropertyChanged(() => LivingAddress);
            }
        }

        public bool UserRegistered
        {
            get { return _userRegistered; }
            set
            {
                _userRegistered = value;
                RaisePropertyChanged(() => UserRegistered);
            }
        }

        public string PdfUrl
        {
            get { return _pdfUrl; }
            set
            {
                _pdfUrl = value;
                RaisePropertyChanged(() => IsGepsAllowed);
            }
        }

        public string Disclaimer
        {
            get { return _disclaimer; }
            set
            {
                _disclaimer = value;
                RaisePropertyChanged(() => Disclaimer);
            }
        }

        /// <summary>
        /// Set by OnMessageRecieved and cleared after SetNewAddresses or by the cancel path. As an
        /// auto-property it raises nothing, so callers notify CanSave themselves.
        /// </summary>
        public bool AddressesChange { get; set; }

        /// <summary>
        /// The switch or the addresses were changed and not sent yet; a screen with its own save
        /// button (the Business one) sends them with SaveCommand or drops them with
        /// CancelEditCommand.
        /// </summary>
        public bool CanSave => AddressesChange || IsOnlineDeliveryEnabled != _onlineDeliveryRealStatus;

        private MvxCommand _saveCommand;
        private MvxCommand _cancelEditCommand;

        public ICommand SaveCommand
        {
            get { _saveCommand = _saveCommand ?? new MvxCommand(DoSaveCommand); return _saveCommand; }
        }

        public ICommand CancelEditCommand
        {
            get { _cancelEditCommand = _cancelEditCommand ?? new MvxCommand(DoCancelEditCommand); return _cancelEditCommand; }
        }

        /// <summary>
        /// Edited addresses are sent first; a switch moved away from the confirmed status then
        /// turns delivery on or off as the switch command does.
        /// </summary>
        private async void DoSaveCommand()
        {
            // The address list is sent and awaited before the switch is considered.
            if (AddressesChange)
            {
                await SetNewAddresses(Addresses, currentStatus);
                AddressesChange = false;
            }

            if (IsOnlineDeliveryEnabled != _onlineDeliveryRealStatus)
            {
                // The switch command is not awaited, so the notification below can fire before its
                // request finishes. The IsOnlineDeliveryEnabled setter notifies CanSave again once
                // it settles.
                DoSetOnlineDeliveryCommand();
            }

            RaisePropertyChanged(() => CanSave);
        }

        /// <summary>
        /// The switch goes back to the confirmed status; edited addresses are dropped and read
        /// again from the server.
        /// </summary>
        private async void DoCancelEditCommand()
        {
            // Runs whether or not addresses were edited, so a moved switch is always reset.
            IsOnlineDeliveryEnabled = _onlineDeliveryRealStatus;
            if (AddressesChange)
            {
                AddressesChange = false;
                RaisePropertyChanged(() => CanSave);
                ShowIndicator(StringResources.Loading);
                // A reload returning no addresses leaves the edited list in place, because
                // LoadRuMailAddresses replaces Addresses only when the server sends some.
                await LoadRuMailAddresses(true);
                HideIndicator();
            }
        }

        private bool _status = false;

        /// <summary>
        /// Set only through LoadSwitcherInfo's field write, and cleared here only after a
        /// successful registration in EnableOnlineDelivery.
        /// </summary>
        public bool StatusMid
        {
            get { return _status; }
            private set
            {
                _status = value;
                RaisePropertyChanged(() => StatusMid);
            }
        }

        private AgreementStatus _currentStatus;

        /// <summary>
        /// The raw agreement status from the last successful LoadSwitcherInfo; it is passed along
        /// to SetNewAddresses.
        /// </summary>
        public AgreementStatus currentStatus
        {
            get { return _currentStatus; }
            private set
            {
                _currentStatus = value;
                RaisePropertyChanged(() => currentStatus);
            }
        }
        #endregion




        #region Commands

        public ICommand AddAddressCommand
        {
            get { _addAddressCommand = _addAddressCommand ?? new MvxCommand(DoAddAddressCommand); return _addAddressCommand; }
        }

        public ICommand RemoveAddressCommand
        {
            get { _removeAddressCommand = _removeAddressCommand ?? new MvxCommand<DaDataAddressDecor>(DoRemoveAddressCommand); return _removeAddressCommand; }
        }

        public ICommand AdditionalInfoCommand
        {
            get { _showUsageTermsCommand = _showUsageTermsCommand ?? new MvxCommand(DoAdditionalInfoCommand); return _showUsageTermsCommand; }
        }

        public ICommand BannerCommand
        {
            get { _bannerCommand = _bannerCommand ?? new MvxCommand(DoBannerCommand); return _bannerCommand; }
        }

        public ICommand SetOnlineDeliveryCommand
        {
            get { _setOnlineDeliveryCommand = _setOnlineDeliveryCommand ?? new MvxCommand(DoSetOnlineDeliveryCommand); return _setOnlineDeliveryCommand; }
        }
        public ICommand EditAddressCommand
        {
            get { _editAddressCommand = _editAddressCommand ?? new MvxCommand<DaDataAddressDecor>(DoEditAddressCommand); return _editAddressCommand; }
        }
        public ICommand SelectRegistrationAddress
        {
            get { _selectRegistrationAddress = _selectRegistrationAddress ?? new MvxCommand(DoSelectRegistrationAddress); return _selectRegistrationAddress; }
        }
        public ICommand SelectLivingAddress
        {
            get { _selectLivingAddress = _selectLivingAddress ?? new MvxCommand(DoSelectLivingAddress); return _selectLivingAddress; }
        }
        #endregion

        /// <summary>
        /// Filled by Activated and null before then or when loading fails. SetBanner reads it
        /// without a check because Activated calls it only after the null test.
        /// </summary>
        private PersonalDataDecor _personalData;
        /// <summary>
        /// A public delegate field rather than an event. OnMessageRecieved invokes it with each
        /// newly added address.
        /// </summary>
        public EventHandler<DaDataAddressDecor> AddressAdded;
    }
}
