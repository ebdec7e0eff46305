/*
 * Shows a user's registration and living addresses on a profile page and lets the user delete
 * either one, open an editor for it, or make the living address the same as the registration
 * address. Activated loads the addresses from the cache or from the profile content provider,
 * keeps the first of each type and sets IsAddressesIsSame. That setter recomputes CanSave and can
 * flag the living address for deletion. DoSaveCommand then deletes the flagged living address or
 * copies the registration address as the new living one. After each server change, RefreshETag
 * fetches the list again, stores it through the common objects service and keeps its ETag for the
 * next create-or-update call.
 */
using System;
using System.Threading.Tasks;
using SolnoLor.ContentProviders;
using SolnoLor.Common.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Platform;
using SolnoLor.Entities.Base;
using SolnoLor.Common.Helpers;
using SolnoLor.Entities.Profile;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Utilities;
using Acr.UserDialogs;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class ContactsViewModel : BaseProfileDataViewModel
    {
        string _registrationAddress;

        /// <summary>
        /// These entities back the display strings below; null means none was loaded or it was
        /// deleted.
        /// </summary>
        Address _addressOfLiving;
        Address _addressOfRegistration;

        string _livingAddress;

        bool _isAddressesIsSame;
        bool _canSave;
        bool _canAdd;

        private MvxCommand _editRegistrationAddressCommand;
        private MvxCommand _editLivingAddressCommand;

        /// <summary>
        /// Holds the ETag from the latest successful RefreshETag and is sent with
        /// CreateOrUpdateAddress; it is null until a refetch succeeds.
        /// </summary>
        private string _eTag;

        private ICommand _deleteRegAddressCommand;
        /// <summary>
        /// The command is created once, but the lambda reads the field when it runs, so it deletes
        /// whichever registration address is current at that moment.
        /// </summary>
        public ICommand DeleteRegistrationAddressCommand => _deleteRegAddressCommand ?? (_deleteRegAddressCommand = new MvxCommand(() => DoDeleteAddressCommand(_addressOfRegistration)));

        private ICommand _deleteLivingAddressCommand;
        public ICommand DeleteLivingAddressCommand => _deleteLivingAddressCommand ?? (_deleteLivingAddressCommand = new MvxCommand(() => DoDeleteAddressCommand(_addressOfLiving)));

        readonly Acr.UserDialogs.IUserDialogs _userDialog;

        public string RegistrationAddress
        {
            get
            {
                return _registrationAddress;
            }
            set
            {
                this._registrationAddress = value;
                RaisePropertyChanged(() => RegistrationAddress);
                // HasRegistrationAddress depends on the entity, not on this string; it is raised
                // here because callers set this string right after changing the entity.
                RaisePropertyChanged(() => HasRegistrationAddress);
            }
        }

        public string LivingAddress
        {
            get
            {
                return _livingAddress;
            }
            set
            {
                this._livingAddress = value;
                RaisePropertyChanged(() => LivingAddress);
                RaisePropertyChanged(() => HasLivingAddress);
            }
        }

        public bool HasRegistrationAddress => _addressOfRegistration != null && !_addressOfRegistration.MarkedForDelete;
        /// <summary>
        /// An existing living address is hidden while the addresses are marked as the same.
        /// </summary>
        public bool HasLivingAddress => _addressOfLiving != null && !_addressOfLiving.MarkedForDelete && !IsAddressesIsSame;

        /// <summary>
        /// Addresses with Id 0 are skipped without a dialog. Otherwise the user is asked to
        /// confirm, and the actual delete runs in the dialog's OnAction callback.
        /// </summary>
        private async void DoDeleteAddressCommand(Address addr)
        {
            if (addr == null || addr.Id == 0)
                return;
            var c = new Acr.UserDialogs.ConfirmConfig
            {
                Message = addr.Type == AddressType.AddressOfLiving ? StringResources.LivingAddressDelete : StringResources.RegAddressDelete,
                OkText = StringResources.Delete,
                CancelText = StringResources.Cancel
            };
            c.OnAction = async obj =>
            {
                if (!obj)
                    return;

                ShowIndicator();

                var response = await ProfileContentProvider.DeleteAddress(addr, UserOid);

                HideIndicator();
                // Local state is cleared only when the response passes the check; the ETag refresh
                // and DataLoaded below run either way.
                if (CheckServiceResponse(response, false) == true)
                {
                    if (addr.Type == AddressType.AddressOfLiving)
                    {
                        _addressOfLiving = null;
                        LivingAddress = string.Empty;
                        // Clearing the living address can enable CanAdd, so the view is told to
                        // read it again.
                        RaisePropertyChanged(() => CanAdd);
                    }
                    else if (addr.Type == AddressType.AddressOfRegistration)
                    {
                        _addressOfRegistration = null;
                        RegistrationAddress = string.Empty;
                    }

                    addr = null;
                }

                await RefreshETag();

                DataLoaded();
            };

            _userDialog.Confirm(c);
        }

        public bool IsAddressesIsSame
        {
            get
            {
                return _isAddressesIsSame;
            }
            set
            {
                _isAddressesIsSame = value;
                // Saving is allowed only when "same" is chosen, a living address exists and its
                // text differs from the registration text. Example: living "A" and registration
                // "B" with "same" checked gives true; unchecking gives false.
                _canSave = _isAddressesIsSame && _addressOfLiving != null && _livingAddress != _registrationAddress;
                // With no registration address, checking "same" flags the living address for
                // deletion and unchecking removes the flag; DoSaveCommand performs the delete.
                if (_addressOfRegistration == null && _addressOfLiving != null)
                {
                    _addressOfLiving.MarkedForDelete = _isAddressesIsSame;
                }
                RaisePropertyChanged(() => CanSave);
                RaisePropertyChanged(() => IsAddressesIsSame);
                RaisePropertyChanged(() => HasRegistrationAddress);
                RaisePropertyChanged(() => HasLivingAddress);
                RaisePropertyChanged(() => CanAdd);
            }
        }

        public bool CanAdd
        {
            get
            {
                // Adding a living address is offered only when the addresses are not the same and
                // no living address is shown.
                return !IsAddressesIsSame && !HasLivingAddress;
            }
        }

        public bool CanSave
        {
            get
            {
                return _canSave;
            }
            set
            {
                _canSave = value;
                RaisePropertyChanged(() => CanSave);
            }
        }

        public ICommand EditRegistrationAddressCommand
        {
            get
            {
                _editRegistrationAddressCommand = _editRegistrationAddressCommand ?? new MvxCommand(DoEditRegistrationAddressCommand);
                return _editRegistrationAddressCommand;
            }
        }

        public ICommand EditLivingAddressCommand
        {
            get
            {
                _editLivingAddressCommand = _editLivingAddressCommand ?? new MvxCommand(DoEditLivingAddressCommand);
                return _editLivingAddressCommand;
            }
        }

        public override string PageTitle => StringResources.Addresses;

        public ContactsViewModel(IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService, IUserDialogs userDialogService) : base(profileContentProvider, commonObjectsService)
        {
            _userDialog = userDialogService;
        }

        /// <summary>
        /// The save takes one of two branches: delete a flagged living address, or copy the
        /// registration address into a living address. If neither applies, no request is sent.
        /// </summary>
        protected override async void DoSaveCommand()
        {
            if (!CheckHostReachability(DoSaveCommand))
                return;

            ShowIndicator(StringResources.Loading);
            BaseServiceResponse response = null;
            // The living address is cleared locally right after the delete call, before its
            // response is checked.
            if (_addressOfLiving != null && _addressOfLiving.MarkedForDelete)
            {
                response = await ProfileContentProvider.DeleteAddress(_addressOfLiving, UserOid);

                _addressOfLiving = null;
                LivingAddress = string.Empty;

                await RefreshETag();

            }
            else if (_addressOfRegistration != null)
            {
                // The list is fetched first so that _eTag is current for the create-or-update
                // call.
                await RefreshETag();

                // The deep copy means that changing Type does not alter the registration entity
                // held in this view model.
                Address newAddr = _addressOfRegistration.DeepCopy();
                newAddr.Type = AddressType.AddressOfLiving;
                response = await ProfileContentProvider.CreateOrUpdateAddress(newAddr, UserOid, _eTag);

                if (CheckServiceResponse(response, true, Utilities.CommonStrings.ServiceNotAvailable_AddressEdit))
                    await RefreshETag();
            }
            // CanSave is reset when no request was sent or when the response passes the check.
            if (response == null || CheckServiceResponse(response, DoSaveCommand, Utilities.CommonStrings.ServiceNotAvailable_AddressEdit))
                CanSave = false;

            HideIndicator();
            response = null;
        }

        public override async void Activated()
        {          
            if (!CheckHostReachability(Activated))
                return;

            try
            {
                base.Activated();
                Addresses tempAddresses;

                // The cache is tried first. The loading indicator is shown and the provider is
                // called only on a cache miss.
                var success = TryGetFromCache(out tempAddresses);

                if (!success)
                {

                    ShowIndicator(StringResources.Loading);

                    BaseServiceResponse<Addresses> response = await ProfileContentProvider.GetAddresses(UserOid);


                    if (CheckServiceResponse(response, Activated, Utilities.CommonStrings.ServiceNotAvailable_AddressEdit))
                        tempAddresses = response.Data;
                }

                // When no addresses were obtained, the page is treated as "same" and both Has
                // flags come out false.
                if (tempAddresses != null)
                {
                    
                    // FirstOrDefault keeps only the first address of each type; any others of the
                    // same type are ignored.
                    _addressOfRegistration = tempAddresses.Elements.FirstOrDefault(x => x.Type == AddressType.AddressOfRegistration);
                    _addressOfLiving = tempAddresses.Elements.FirstOrDefault(x => x.Type == AddressType.AddressOfLiving);

                    if (_addressOfLiving != null) LivingAddress = _addressOfLiving.AddressStringFull;
                    if (_addressOfRegistration != null) RegistrationAddress = _addressOfRegistration.AddressStringFull;

                    // The addresses count as the same when the living text is empty or equals the
                    // registration text. Example: living "" gives true; living "X" with
                    // registration "Y" gives false.
                    IsAddressesIsSame = (string.IsNullOrEmpty(LivingAddress) || LivingAddress == RegistrationAddress);
                }
                else
                    IsAddressesIsSame = true;
                // These events are raised again because the entities may have changed without
                // going through the string setters.
                RaisePropertyChanged(() => HasRegistrationAddress);
                RaisePropertyChanged(() => HasLivingAddress);

                DataLoaded();
                HideIndicator();
                tempAddresses = null;
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged; the indicator shown above is hidden.
                MvxTrace.Trace(ex.StackTrace);
                HideIndicator();
            }
        }
        /// <summary>
        /// On success, this replaces the cached Addresses and _eTag and returns true. On error, it
        /// changes nothing and returns false.
        /// </summary>
        private async Task<bool> RefreshETag()
        {
            BaseServiceResponse<Addresses> response = await ProfileContentProvider.GetAddresses(UserOid);

            if (!response.HasError)
            {
                CommonObjectService.SetObject<Addresses>(response.Data);

                _eTag = response.Data.ETag;

                return true;
            }
            else
                return false;
        }

        private void DoEditRegistrationAddressCommand()
        {
            // The address type and the current display string are passed to AddressEditViewModel
            // as navigation parameters.
            ShowViewModel<AddressEditViewModel>(new { addressType = AddressType.AddressOfRegistration, addressString = RegistrationAddress });
        }

        private void DoEditLivingAddressCommand()
        {
            ShowViewModel<AddressEditViewModel>(new { addressType = AddressType.AddressOfLiving, addressString = LivingAddress });
        }
    }
}
