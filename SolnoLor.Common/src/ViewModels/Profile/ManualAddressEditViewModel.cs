/*
 * Drives a screen for typing an address by hand. Init unpacks a JSON-serialized DaDataAddressDecor
 * and picks the page title, and ViewLoaded sets the no-flat and no-house flags and can fill fields
 * from a DaData normalization of a search string. Saving either hands the address back in a
 * GepsAddressUpdatedMessage or fetches the address list for its ETag and writes the address
 * through the profile provider, then goes back to contacts or mail settings. Leaving by cancel or
 * by switching off manual input asks DaData for a suggestion and then opens a confirmation screen
 * or publishes the typed string and closes. Init must run first, since the other members read the
 * address and flags it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Profile;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class ManualAddressEditViewModel : BaseProfileDataViewModel
    {
        /// <summary>
        /// Both services are resolved through Mvx on first use, not when the view model is built.
        /// </summary>
        private readonly Lazy<IKladrContentProvider> _kladrContentProvider;
        private readonly Lazy<IMvxMessenger> _mvxMessenger;
        private MvxCommand _cancelCommand;

        private DaDataAddressDecor _address;

        private string _parentETag;
        private string _pageTitle;
        
        /// <summary>
        /// Kept from Init so that ViewLoaded can normalize it once the view appears.
        /// </summary>
        private string _initialSearchText;
        /// <summary>
        /// Copied onto the entity's TempGuid only on a Geps save.
        /// </summary>
        private string _tempGuid;
        
        private bool _isInputManually;

        private bool _isNewGepsAddress;
        private bool _isFromGeps;

        public ManualAddressEditViewModel(IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService)
            : base(profileContentProvider, commonObjectsService)
        {
            // Starts true, and the setter below only lets it become false.
            _isInputManually = true;

            _kladrContentProvider = new Lazy<IKladrContentProvider>(() => Mvx.Resolve<IKladrContentProvider>());
            _mvxMessenger = new Lazy<IMvxMessenger>(() => Mvx.Resolve<IMvxMessenger>());
        }

        public override string PageTitle => _pageTitle;

        public DaDataAddressDecor Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged(() => Address);
            }
        }

        public bool IsInputManually
        {
            get => _isInputManually;

            set
            {
                // Setting true is ignored. Setting false is the one path that stores the value and
                // leaves through CloseView.
                if (value) {
                    return;
                }
                
                _isInputManually = value;

                RaisePropertyChanged(() => IsInputManually);
                
                CloseView();
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                // Built on first read and reused afterwards.
                _cancelCommand = _cancelCommand ?? new MvxCommand(DoCancelCommand);
                return _cancelCommand;
            }
        }

        /// <summary>
        /// Cancel does not close directly. It goes through the same suggestion check as switching
        /// off manual input.
        /// </summary>
        private void DoCancelCommand()
        {
            CloseView();
        }

        protected override async void DoSaveCommand()
        {
            // The save passes itself to the check. When the check returns false, nothing is saved.
            if (!CheckHostReachability(DoSaveCommand))
            {
                return;
            }

            if (!Address.HasAnythingToSaveManually)
            {
                return;
            }
            
            ShowIndicator();
            
            // A hand-typed address has no WELTELIN code, so any code left from an earlier suggestion
            // is cleared before saving.
            Address.Entity.WeltelinCode = null;
            // The stored string is set to the short form before either save branch runs.
            Address.AddressStr = Address.AddressStringShort;

            ReportMetricaEvent(MetrikaEvents.DaDataManual);

            // The Geps flow makes no server call. The receiver of the message gets the edited
            // address and whether it is new.
            if (_isFromGeps)
            {
                if (Address != null && Address.Entity != null) Address.Entity.TempGuid = _tempGuid;
                _mvxMessenger.Value.Publish(new GepsAddressUpdatedMessage(this)
                {
                    Address = Address,
                    IsNew = _isNewGepsAddress
                });
                NavigateBackToContactsOrMailSettings();
                HideIndicator();
                return;
            }

            // The address list is read again just to get a current ETag for the update call.
            var allAddressesResponse = await ProfileContentProvider.GetAddresses(UserOid);
            if (!CheckServiceResponse(allAddressesResponse, DoSaveCommand, CommonStrings.ServiceNotAvailable_AddressEdit))
            {
                HideIndicator();
                return;
            }

            var serviceResponse = await ProfileContentProvider.CreateOrUpdateAddress(Address.Entity, UserOid, allAddressesResponse.Data.ETag);
            if (CheckServiceResponse(serviceResponse, DoSaveCommand, CommonStrings.ServiceNotAvailable_AddressEdit))
            {
                // The cache is updated first with the local entity and then with what the server
                // returned, so the server's version is the one left in the cache.
                UpdateAddressInCache(Address.Entity);
                UpdateAddressInCache(serviceResponse.Data);
                NavigateBackToContactsOrMailSettings();
            }

            // Reached after both success and failure of the update, so the indicator never stays
            // on.
            HideIndicator();
        }

        private void NavigateBackToContactsOrMailSettings()
        {
            // The hint lists two view model types to go back to, so either the contacts screen or
            // the mail settings screen can be the target.
            ChangePresentation(new BackNavigationHint
            {
                ViewModelTypes = new List<Type>
                {
                    typeof(ContactsViewModel),
                    typeof(MailSettingsViewModel)
                }
            });
        }

        private async void CloseView()
        {
            // The query uses the full string, while the stored string gets the short form.
            Address.AddressStr = Address.AddressStringShort;
            var dadataAddressResponse = await _kladrContentProvider.Value.DaDataSuggestionByQuery(Address.AddressStringFull);
            if (CheckServiceResponse(dadataAddressResponse))
            {
                // A suggestion is offered only when DadataQc is 1 or 2 and WeltelinLevel is not -1.
                // Any other result sends the typed string back unchanged and closes the screen.
                if ((dadataAddressResponse.Data.Norimalized.DadataQc == 1 || dadataAddressResponse.Data.Norimalized.DadataQc == 2) && dadataAddressResponse.Data.Norimalized.WeltelinLevel != -1)
                {
                    // Only the first suggested address is offered.
                    var suggestedAddress = dadataAddressResponse.Data.Addresses.Addresses.FirstOrDefault().AddressString;
                    var originalAddress = Address.AddressStringFull;
                    // The confirmation screen receives both strings and the Geps and no-flat
                    // flags, so it can continue either save flow.
                    ShowViewModel<NormalizationConfirmViewModel>(new { addressManual = originalAddress, addressNormalized = suggestedAddress, isFromGeps = _isFromGeps, isNewGepsAddress = _isNewGepsAddress, noFlat = Address.HasNoFlat });
                }
                else
                {
                    _mvxMessenger.Value.Publish(new UpdateAddressStringMessage(Address.AddressStringFull, Address.HasNoFlat, this));
                    Close(this);
                }
            }
        }

        public void Init(string address, string parentETag, string searchText, bool isFromGeps, bool isNewGepsAddress, string tempGuid)
        {
            _isFromGeps = isFromGeps;
            _tempGuid = tempGuid;

            // For example, a non-Geps call with an empty ETag closes the screen. A Geps call with
            // an empty ETag but a non-empty address goes on.
            if ((!isFromGeps && string.IsNullOrEmpty(parentETag)) || string.IsNullOrEmpty(address))
            {
                Close(this);
                return;
            }

            var suggestedAddress = SerializeHelper.DeserializeJson<DaDataAddressDecor>(address);
            _address = suggestedAddress;
            _initialSearchText = searchText;

            // Geps addresses skip the type check and use the generic title.
            if (_isFromGeps)
            {
                _isNewGepsAddress = isNewGepsAddress;
                _pageTitle = StringResources.Address;
                return;
            }

            // An address of undefined type cannot be given a title, so the screen closes.
            if (suggestedAddress.Type == AddressType.Undifined)
            {
                Close(this);
                return;
            }

            _parentETag = parentETag;
            // A living address gets the living title, and any other type gets the registration
            // title.
            _pageTitle = suggestedAddress.Type == AddressType.AddressOfLiving
                ? StringResources.PersonalDataView_LivingAdress
                : StringResources.PersonalDataView_RegAdress;
        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded();

            // This loading path runs only when Init left no address.
            if (Address == null)
            {
                ShowIndicator(StringResources.Loading);
                Addresses addresses;
                if (_isFromGeps)
                {
                    addresses = new Addresses();
                    addresses.Elements.Add(Address.Entity);
                }
                else
                {
                    // Первое получение адресов с кэшем
                    if (!TryGetFromCache(out addresses))
                    {
                        var response = await ProfileContentProvider.GetAddresses(UserOid);
                        if (CheckServiceResponse(response, Activated, CommonStrings.ServiceNotAvailable_AddressEdit))
                        {
                            addresses = response.Data;
                        }
                    }

                    // The stored address of the same type is used. If there is none, an empty one
                    // of that type is created and appended to the list.
                    var address = addresses.Elements.FirstOrDefault(x => x.Type == Address.Type);
                    if (address != null)
                    {
                        Address = new DaDataAddressDecor(address);
                    }
                    else
                    {
                        Address = new DaDataAddressDecor(Address.Type);
                        addresses.Elements.Add(Address.Entity);
                    }
                }

                // A flat or house that is empty or whitespace, such as "  ", marks the address as
                // having none.
                if (string.IsNullOrWhiteSpace(Address.Flat))
                    Address.HasNoFlat = true;

                if (string.IsNullOrWhiteSpace(Address.House))
                    Address.HasNoHouseNumber = true;

                HideIndicator();
            }

            if (!string.IsNullOrWhiteSpace(_initialSearchText))
            {
                ShowIndicator();

                // If the normalization has an error, the fields stay as they were.
                var response = await _kladrContentProvider.Value.DaDataNormalize(_initialSearchText);
                if (!response.HasError)
                {
                    Address.PopulateFieldsFromDadataEntity(response.Data.Address);
                }

                HideIndicator();
            }

            // Called on every path, whether or not loading or normalization ran.
            DataLoaded();
        }
    }
}
