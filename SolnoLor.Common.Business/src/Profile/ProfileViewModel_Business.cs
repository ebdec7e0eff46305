/*
 * Backs the profile screen for a business user. It loads the employee, access groups, organisation
 * details and personal data for the organisation stored in Settings, then exposes names, role
 * texts, organisation name, registration number, address and e-mail state for binding.
 * LoadDataAction starts four requests together and only when all succeed feeds them through
 * UpdateEmployeeStateData, UpdateEmployeePersonalData, UpdateAccessGroups and
 * UpdateOrganizationData in that order. Each updater writes private fields and raises change
 * notifications for every property derived from them. The role kept in _accessRights drives the
 * role texts, admin-item visibility, the help article chosen and the push-options parameters.
 * Commands are built lazily and mostly report a metrics event, then navigate with ShowViewModel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using System.Linq;
using MvvmCross.Platform;
using Acr.UserDialogs;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Entities.Orgs;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.Common.Business.ViewModels.Vehicle;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Utilities.TargetPlatform;
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Business.ViewModels.Profile
{
    public class ProfileViewModel_Business : ProfileViewModel, IApplicationRouting
    {
        /// <summary>
        /// Used for the employee, group and organisation requests in LoadDataAction; the
        /// personal-data request goes through a profile provider resolved from the container
        /// instead.
        /// </summary>
        private readonly IOrganizationsContentProvider _organizationsContentProvider;
        private MvxCommand _organisationSelection;
        private MvxCommand _editAvatarCommand;
        private MvxCommand _editPersonalDataCommand;
        private MvxCommand _organisationAddingHelp;
        private MvxCommand _positionAbilitiesHelp;
        private MvxCommand _organisationEmailHelp;
        private MvxCommand _ogranisationInfo;
        private MvxCommand _showAddress;
        private MvxCommand _showEmployees;
        private MvxCommand _showVehicles;
        private MvxCommand _editEmails;
        private MvxCommand _openClientApplication;
        private MvxCommand _howWorkBranchCommand;

        private string _firstName;
        private string _lastName;
        private string _middleName;
        /// <summary>
        /// Raw chief flag from the employee attributes. When it is true, group parsing is skipped,
        /// and it is passed as-is to the employee list screen.
        /// </summary>
        private bool _isChief;
        private string _position;
        private OrgContact _orgEmail;
        private string _orgAddress;
        private string _orgOgrn;
        private string _orgName;
        /// <summary>
        /// Number of organisations the user belongs to, copied from Settings after each load;
        /// values above one hide the add-organisation item.
        /// </summary>
        private int _orgCount;
        /// <summary>
        /// Role derived from the chief flag and the access groups. It is compared by exact value in
        /// every switch and pattern here, so a value made of several combined flags matches none of
        /// the named cases.
        /// </summary>
        private EmployeeAccessRights _accessRights;

        /// <summary>
        /// A branch is recognised by a BranchOid with a value on the stored organisation; a null
        /// organisation counts as not a branch.
        /// </summary>
        public bool IsBranch =>
            Settings.UserOrganization?.BranchOid.HasValue() == true;

        /// <summary>
        /// The add-organisation item shows only for a user with at most one organisation who is not
        /// in a branch.
        /// </summary>
        public bool IsAddOrgVisible => !HasAnotherOrganizations && !IsBranch;
        public bool IsTransportsVisible => IsAdminItemsVisible && !IsBranch;

        private IMvxMessenger _messenger;

        /// <summary>
        /// Only the organisations provider is kept here; the other dependencies go to the base
        /// profile view model.
        /// </summary>
        public ProfileViewModel_Business(IProfileContentProvider profileContentProvider,
                                IOrganizationsContentProvider organizationsContentProvider,
                                ICommonObjectsService commonObjectsService,
                                ITargetPlatform targetPlatform,
                                IMvxMessenger messenger)
            : base(profileContentProvider, commonObjectsService, targetPlatform, messenger)
        {
            _organizationsContentProvider = organizationsContentProvider;
        }

        #region User profile data

        /// <summary>
        /// The exit text is upper-cased to match the other button captions.
        /// </summary>
        public override string ChangeUserButtonText =>
            StringResources_Business.Profile_Exit.ToUpper();

        /// <summary>
        /// The three name properties return fields that stay null until UpdateEmployeePersonalData
        /// runs after a successful load.
        /// </summary>
        public override string FirstName =>
            _firstName;

        public override string LastName =>
            _lastName;

        public override string MiddleName =>
            _middleName;

        /// <summary>
        /// Stays empty until the base reports the data as loaded, so no default role flashes on
        /// screen. For example, OrganisationChief maps to the upper-cased chief text, ProfileAdmin
        /// and ChiefRight share the admin text, and WithoutAccess falls to the employee text.
        /// </summary>
        public string UserRoleString =>
            !IsDataLoaded ? "" : _accessRights switch
            {
                EmployeeAccessRights.EmployeeWithDraftsAccess => StringResources_Business.Profile_Draft_Employee.ToUpper(),
                EmployeeAccessRights.ProfileAdmin or
                EmployeeAccessRights.ChiefRight => StringResources_Business.Profile_Admin.ToUpper(),
                EmployeeAccessRights.OrganisationChief => StringResources_Business.Profile_Chief.ToUpper(),
                _ => StringResources_Business.Profile_Employee.ToUpper(),
            };

        /// <summary>
        /// Uses the same mapping as UserRoleString but gives the longer description of what the
        /// role may do, without upper-casing.
        /// </summary>
        public string UserRoleActionString =>
            !IsDataLoaded ? "" : _accessRights switch
            {
                EmployeeAccessRights.EmployeeWithDraftsAccess => StringResources_Business.Profile_Draft_Employee_Actions,
                EmployeeAccessRights.ProfileAdmin or
                EmployeeAccessRights.ChiefRight => StringResources_Business.Profile_Admin_Actions,
                EmployeeAccessRights.OrganisationChief => StringResources_Business.Profile_Chief_Actions,
                _ => StringResources_Business.Profile_Employee_Actions,
            };

        /// <summary>
        /// The loader writes _position directly and raises this property itself. The public setter
        /// is for callers that change the position from outside.
        /// </summary>
        public string EmployeePosition
        {
            get => _position;
            set
            {
                _position = value;
                RaisePropertyChanged(() => EmployeePosition);
            }
        }

        /// <summary>
        /// The unconfirmed title appears only for a non-empty address whose raw State is
        /// NotVerified. A contact that is still being verified keeps the confirmed title.
        /// </summary>
        public string OrganisationEmailTitle =>
            _orgEmail != null && !string.IsNullOrEmpty(_orgEmail.Value) && _orgEmail.State == ContactState.NotVerified
                ? StringResources_Business.Email_Unconfirmed_Title
                : StringResources_Business.Email_Confirmed_Title;

        /// <summary>
        /// Traced by case. Verified with verification in progress returns the value. Verified
        /// without it drops to the final fallback. NotVerified with verification in progress, or
        /// with no VerifyingState, returns the value or, when that is null, VerifyingProcessState.
        /// All other cases return the value or, if it is null, the empty-email placeholder text.
        /// </summary>
        public string OrganizationEmail
        {
            get
            {
                if (_orgEmail != null)
                {
                    var state = _orgEmail?.State;
                    if (state != null)
                    {
                        switch (state.Value)
                        {
                            case ContactState.Verified:
                                {
                                    if (_orgEmail.VerifyingInProcess)
                                    {
                                        return _orgEmail.Value;
                                    }
                                    break;
                                }
                            case ContactState.NotVerified:
                                {
                                    if (_orgEmail.VerifyingInProcess || _orgEmail.VerifyingState == null)
                                    {
                                        return _orgEmail.Value ?? _orgEmail.VerifyingProcessState;
                                    }
                                    break;
                                }
                        }
                    }
                }
                return _orgEmail?.Value ?? StringResources_Business.Org_Email_Empty;
            }
        }

        /// <summary>
        /// Combines a non-empty address with the derived state, so a verified contact that is being
        /// re-verified reads as not confirmed.
        /// </summary>
        public bool IsEmailConfirmed =>
            HasEmail && OrganisationEmailState == ContactState.Verified;

        public bool HasEmail =>
            !string.IsNullOrEmpty(_orgEmail?.Value);

        /// <summary>
        /// Folds the VerifyingInProcess flag into the raw state. For example, Verified with a check
        /// in progress becomes Verifying, and NotVerified without one stays NotVerified. A missing
        /// contact, a missing state or any other raw value gives Undefined.
        /// </summary>
        public ContactState OrganisationEmailState
        {
            get
            {
                var state = _orgEmail?.State;
                if (state != null)
                {
                    switch (state.Value)
                    {
                        case ContactState.Verified:
                            if (!_orgEmail.VerifyingInProcess)
                            {
                                return ContactState.Verified;
                            }
                            else
                            {
                                return ContactState.Verifying;
                            }
                        case ContactState.NotVerified:
                            if (!_orgEmail.VerifyingInProcess)
                            {
                                return ContactState.NotVerified;
                            }
                            else
                            {
                                return ContactState.Verifying;
                            }
                        case ContactState.Verifying:
                            return ContactState.Verifying;
                    }
                }
                return ContactState.Undefined;
            }
        }

        /// <summary>
        /// Picks between two help texts. Without an address it gives the "no email" help. The
        /// "unconfirmed" help appears only when no VerifyingState exists and the derived state is
        /// NotVerified. Every other case returns an empty string.
        /// </summary>
        public string EmailHelpText
        {
            get
            {
                if (!HasEmail)
                    return StringResources_Business.Email_Not_Help;
                if (_orgEmail?.VerifyingState == null && HasEmail && OrganisationEmailState == ContactState.NotVerified)
                    return StringResources_Business.Email_Unconfirmed_Help;

                return string.Empty;
            }
        }

        public bool HasAnotherOrganizations => _orgCount > 1;

        /// <summary>
        /// Admin items are shown for the chief, profile-admin and chief-right roles only.
        /// </summary>
        public bool IsAdminItemsVisible => _accessRights is EmployeeAccessRights.OrganisationChief or
                                                      EmployeeAccessRights.ProfileAdmin or
                                                      EmployeeAccessRights.ChiefRight;

        /// <summary>
        /// The setter is private because the value is built only in UpdateOrganizationData, from
        /// the number type and the chosen number.
        /// </summary>
        public string OrganizationOgrn
        {
            get => _orgOgrn;
            private set
            {
                _orgOgrn = value;
                RaisePropertyChanged(() => OrganizationOgrn);
            }
        }

        /// <summary>
        /// Until organisation details load, the branch name from Settings is shown.
        /// </summary>
        public string OrganizationName =>
            _orgName ?? Settings.UserOrganization.BranchName;

        /// <summary>
        /// An empty address, including the empty string set when no address matched, is replaced by
        /// the contact-data placeholder text.
        /// </summary>
        public string OrganisationAddress =>
            !string.IsNullOrEmpty(_orgAddress)
                ? _orgAddress
                : StringResources_Business.Profile_Contact_Data;

        public bool HasOrganisationAddress =>
            !string.IsNullOrEmpty(_orgAddress);

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on the first read and cached, so bindings keep getting the same
        /// instance. This one is virtual so a subclass can supply another.
        /// </summary>
        public virtual ICommand ToEditAvatarCommand
        {
            get
            {
                _editAvatarCommand = _editAvatarCommand ?? new MvxCommand(DoEditAvatarCommand);
                return _editAvatarCommand;
            }
        }

        public ICommand EditPersonalDataCommand
        {
            get
            {
                _editPersonalDataCommand = _editPersonalDataCommand ?? new MvxCommand(GoEditPersonalDataCommand);
                return _editPersonalDataCommand;
            }
        }

        public ICommand ShowOrganisationInfoCommand
        {
            get
            {
                _ogranisationInfo = _ogranisationInfo ?? new MvxCommand(GoToOrganisationInfoCommand);
                return _ogranisationInfo;
            }
        }

        public ICommand ShowOrganisationSelectionCommand
        {
            get
            {
                _organisationSelection = _organisationSelection ?? new MvxCommand(GoToOrganisationSelectionCommand);
                return _organisationSelection;
            }
        }

        public ICommand ShowOrganisationAddingHelpCommand
        {
            get
            {
                _organisationAddingHelp = _organisationAddingHelp ?? new MvxCommand(GoToOrganisationAddingHelpCommand);
                return _organisationAddingHelp;
            }
        }

        public ICommand ShowPositionAbilitiesHelpCommand
        {
            get
            {
                _positionAbilitiesHelp = _positionAbilitiesHelp ?? new MvxCommand(GoToPositionAbilitiesHelpCommand);
                return _positionAbilitiesHelp;
            }
        }

        public ICommand ShowOrganisationEmailHelpCommand
        {
            get
            {
                _organisationEmailHelp = _organisationEmailHelp ?? new MvxCommand(GoToOrganisationEmailHelpCommand);
                return _organisationEmailHelp;
            }
        }

        public ICommand HowWorkBranchCommand
        {
            get
            {
                _howWorkBranchCommand = _howWorkBranchCommand ?? new MvxCommand(GoToHowWorkBranchCommand);
                return _howWorkBranchCommand;
            }
        }

        public ICommand ShowEmployeesCommand
        {
            get
            {
                _showEmployees = _showEmployees ?? new MvxCommand(GoToEmployeesScreenCommand);
                return _showEmployees;
            }
        }

        public ICommand ShowVehiclesCommand
        {
            get
            {
                _showVehicles = _showVehicles ?? new MvxCommand(GoToVehiclesScreenCommand);
                return _showVehicles;
            }
        }

        public ICommand ShowAddressCommand
        {
            get
            {
                _showAddress = _showAddress ?? new MvxCommand(GoToAddressScreenCommand);
                return _showAddress;
            }
        }

        public ICommand EditEmailsCommand
        {
            get
            {
                _editEmails = _editEmails ?? new MvxCommand(GoToEditEmailsScreenCommand);
                return _editEmails;
            }
        }

        public ICommand OpenClientApplicationCommand
        {
            get
            {
                _openClientApplication = _openClientApplication ?? new MvxCommand(OpenClientApplication);
                return _openClientApplication;
            }
        }
        #endregion

        /// <summary>
        /// Nothing runs without a stored organisation: no indicator and no data-loaded signal.
        /// </summary>
        protected async override Task LoadDataAction()
        {
            if (Settings.UserOrganization != null)
            {
                ShowIndicator(StringResources.Loading);

                var orgOid = Settings.UserOrganization.Oid;

                // The four requests start before any await, so they run at the same time; awaiting
                // them after WhenAll only reads results that have already completed.
                var persDataTask = _organizationsContentProvider.GetEmployeeInfo(_userOid, orgOid);
                var groupsResponse = _organizationsContentProvider.GetEmployeeGroups(_userOid, orgOid);
                var orgInfoResponse = _organizationsContentProvider.GetOrgInfo(orgOid, Settings.UserOrganization.BranchOid);
                var persDataOrigTask = Mvx.Resolve<IProfileContentProvider>().GetPersonalData(_userOid);

                await Task.WhenAll(persDataTask, groupsResponse, orgInfoResponse, persDataOrigTask);

                var persDataResult = await persDataTask;
                var groupsResult = await groupsResponse;
                var orgInfoResult = await orgInfoResponse;
                var persDataOrigResult = await persDataOrigTask;

                // All four responses go to the shared error check together, with the message shown
                // when the profile cannot be loaded.
                CheckManyServiceResponse(false, null, null, "Профиль временно не доступен", persDataResult, groupsResult, orgInfoResult, persDataOrigResult);

                // The fields are updated only when all four responses succeed, so the screen never
                // mixes new and old parts of a partial load.
                if (!persDataResult.HasError && !groupsResult.HasError && !orgInfoResult.HasError && !persDataOrigResult.HasError)
                {
                    // Сохраняем обновленный адрес аватарки в настройках
                    Settings.AvatarUrl = persDataOrigResult.Data.Avatar;

                    // The base PersonalData may not exist yet; when it does, its avatar URL and
                    // UUID are refreshed so DoEditAvatarCommand sees the current values.
                    if (PersonalData != null)
                    {
                        PersonalData.Avatar = persDataOrigResult.Data.Avatar;

                        PersonalData.AvatarUuid = persDataOrigResult.Data.AvatarUuid;
                    }

                    // This must run before UpdateAccessGroups. It sets OrganisationChief for a
                    // chief, and the group step then either skips or returns early, so the chief
                    // role is never overwritten by group parsing.
                    UpdateEmployeeStateData(persDataResult.Data);

                    var employeeData = persDataResult.Data.Employee;
                    if (employeeData != null)
                    {
                        UpdateEmployeePersonalData(employeeData);
                    }

                    if (!_isChief && groupsResult.Data.Elements != null)
                    {
                        UpdateAccessGroups(groupsResult.Data.Elements);
                    }

                    UpdateOrganizationData(orgInfoResult.Data);
                }

                // The organisation count comes from Settings rather than the responses, so it is
                // refreshed even when loading failed, just before the base is told the data is
                // loaded.
                UpdateOrganizationsListData();

                DataLoaded();

                HideIndicator();
            }
        }

        /// <summary>
        /// Besides the three name fields it raises the composed FullName and FirstAndMiddleName so
        /// bindings re-read them.
        /// </summary>
        private void UpdateEmployeePersonalData(EmployeeData employeeData)
        {
            _firstName = employeeData.FirstName;
            RaisePropertyChanged(() => FirstName);

            _lastName = employeeData.LastName;
            RaisePropertyChanged(() => LastName);

            _middleName = employeeData.MiddleName;
            RaisePropertyChanged(() => MiddleName);

            RaisePropertyChanged(() => FullName);
            RaisePropertyChanged(() => FirstAndMiddleName);
        }

        /// <summary>
        /// A non-chief keeps its current role here; only the chief case sets a role in this step.
        /// The role texts are raised anyway because IsDataLoaded and the position may have changed.
        /// </summary>
        private void UpdateEmployeeStateData(EmployeeAttributes employeeAttributes)
        {
            _isChief = employeeAttributes.Chief;
            if (_isChief)
            {
                _accessRights = EmployeeAccessRights.OrganisationChief;
                RaisePropertyChanged(() => IsAdminItemsVisible);
            }

            _position = employeeAttributes.Position;

            RaisePropertyChanged(() => UserRoleString);
            RaisePropertyChanged(() => UserRoleActionString);
            RaisePropertyChanged(() => EmployeePosition);
        }

        private void UpdateOrganizationsListData()
        {
            _orgCount = Settings.UserOrganizationCount;
            RaisePropertyChanged(() => HasAnotherOrganizations);
            RaisePropertyChanged(() => IsAddOrgVisible);
            RaisePropertyChanged(() => IsTransportsVisible);
        }

        /// <summary>
        /// Rebuilds the role from scratch on each call, starting at WithoutAccess. Any group
        /// containing "ORG_ADMIN" adds ProfileAdmin, and a group containing "PGU.ORG_CAB.ACCESS"
        /// adds drafts access unless the role is already exactly ProfileAdmin. For example, the
        /// single group list "X.ORG_ADMIN" gives ProfileAdmin, and then the admin texts and items.
        /// </summary>
        private void UpdateAccessGroups(IEnumerable<string> groups)
        {
            if (_accessRights == EmployeeAccessRights.OrganisationChief)
            {
                return;
            }

            _accessRights = EmployeeAccessRights.WithoutAccess;
            foreach (var group in groups)
            {
                if (group.Contains("ORG_ADMIN"))
                {
                    _accessRights |= EmployeeAccessRights.ProfileAdmin;
                }

                if (_accessRights != EmployeeAccessRights.ProfileAdmin && group.Contains("PGU.ORG_CAB.ACCESS"))
                {
                    _accessRights |= EmployeeAccessRights.EmployeeWithDraftsAccess;
                }
            }

            RaisePropertyChanged(() => IsAdminItemsVisible);
            RaisePropertyChanged(() => UserRoleString);
            RaisePropertyChanged(() => UserRoleActionString);
            // EmployeePosition is raised with the role properties so a view that shows them
            // together updates at once.
            RaisePropertyChanged(() => EmployeePosition);
        }

        private void UpdateOrganizationData(OrgDetails orgDetails)
        {
            // The short name is preferred, and the full name is used when the short one is null or
            // empty.
            _orgName = string.IsNullOrEmpty(orgDetails.ShortName) ? orgDetails.FullName : orgDetails.ShortName;
            RaisePropertyChanged(() => OrganizationName);

            // The KPP is used only when the OGRN has no value and the KPP has one. For example, an
            // empty OGRN with KPP "K" gives "<TypeOgrn> K"; otherwise the OGRN is used even when
            // both are empty.
            var orgNumber = !orgDetails.Ogrn.HasValue() && orgDetails.Kpp.HasValue()
                ? orgDetails.Kpp
                : orgDetails.Ogrn;

            OrganizationOgrn = $"{orgDetails.TypeOgrn} {orgNumber}";

            // If the address list has no size, the address is left as it was and only the
            // contacts are read.
            if (orgDetails.Addresses?.Size != null)
            {
                OrgAddress address = null;
                // The last matching entry in list order wins. A branch accepts both legal and
                // postal addresses, so for a list of postal then legal it keeps the legal one;
                // other organisations accept only postal addresses.
                foreach (var addr in orgDetails.Addresses.Elements)
                {
                    // legal address
                    if (IsBranch && addr.Type == OrgAddressType.LegalAddress)
                    {
                        address = addr;
                    }

                    if (addr.Type == OrgAddressType.PostAddress)
                    {
                        address = addr;
                    }
                }
                // The title prefix follows the type of the address that was picked.
                // When no address matches, the field becomes empty, and OrganisationAddress then shows
                // the contact-data placeholder.
                if (IsBranch)
                {
                    _orgAddress = address != null ?
                        $"{(address.Type == OrgAddressType.LegalAddress ? StringResources_Business.Legal_Address_Title : StringResources_Business.Post_Address_Title)}: {address.AddressStringFull}" : "";
                }
                else
                {
                    _orgAddress = address != null ?
                        $"{StringResources_Business.Post_Address_Title}: {address.AddressStringFull}" : "";
                }
                RaisePropertyChanged(() => OrganisationAddress);
                RaisePropertyChanged(() => HasOrganisationAddress);
            }

            // When there are no contacts the method returns early, so a previously loaded e-mail
            // is kept rather than cleared.
            if (orgDetails.Contacts == null || orgDetails.Contacts.Size == null || orgDetails.Contacts.Size == 0)
                return;

            // If no e-mail contact is in the list, _orgEmail becomes null, HasEmail turns false
            // and the no-email texts appear.
            var emailContact = orgDetails.Contacts.Elements.FirstOrDefault(x => x.ContactType == OrgContactType.Email);
            _orgEmail = emailContact;
            RaisePropertyChanged(() => OrganisationEmailState);
            RaisePropertyChanged(() => OrganisationEmailTitle);
            RaisePropertyChanged(() => OrganizationEmail);
            RaisePropertyChanged(() => HasEmail);
            RaisePropertyChanged(() => IsEmailConfirmed);
            RaisePropertyChanged(() => EmailHelpText);
        }

        /// <summary>
        /// Opens organisation selection without the logout button, after reporting a metrics event.
        /// </summary>
        private void GoToOrganisationSelectionCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ChoiceOrganizationScreenOpen, MetrikaEvents.Params.Profile, MetrikaEvents.Params.From);

            ShowViewModel<SelectOrganizationViewModel>(new SelectOrganizationViewModel.Parameter
            {
                LeftButtonIsLogout = false,
                SelectedSection = 4
            });
        }

        /// <summary>
        /// Passes the current user and organisation ids as navigation parameters;
        /// Settings.UserOrganization must be set here.
        /// </summary>
        private void GoEditPersonalDataCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ProfileScreenOpen, MetrikaEvents.Params.OfficialData, MetrikaEvents.Params.Screen);

            ShowViewModel<ProfileServiceViewModel>(new
            {
                userOid = _userOid,
                orgOid = Settings.UserOrganization.Oid
            });
        }

        /// <summary>
        /// The edit screen opens only when both the avatar UUID and the avatar URL have values. It
        /// receives the UUID under the AvatarUrl parameter. Otherwise the user gets a sheet to take
        /// a photo or pick one from the gallery, and Cancel does nothing.
        /// </summary>
        public override void DoEditAvatarCommand()
        {
            if (PersonalData?.AvatarUuid.HasValue() == true && PersonalData.Avatar.HasValue())
            {
                ShowViewModel<AvatarEditViewModel>(new
                {
                    AvatarUrl = PersonalData?.AvatarUuid
                });
            }
            else
            {
                var userDialogs = Mvx.Resolve<IUserDialogs>();
                var config = new ActionSheetConfigExtended
                {
                    Cancel = new ActionSheetOption(StringResources.Cancel, () => { }),
                    UseDefaultSheet = true,
                    UseBottomSheet = true,
                    Options = new List<ActionSheetOption>
                    {
                        new ActionSheetOption(StringResources.TakePhoto, TakePhoto),
                        new ActionSheetOption(StringResources.ChooseFromGallery, ChooseFromGallery)
                    }
                };

                userDialogs.ActionSheet(config);
            }
        }

        /// <summary>
        /// Reports a metrics event, then opens the organisation info screen for the stored
        /// organisation.
        /// </summary>
        private void GoToOrganisationInfoCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ProfileScreenOpen, MetrikaEvents.Params.OrganizationData, MetrikaEvents.Params.Screen);

            ShowViewModel<OrgInfoViewModel>(new
            {
                orgOid = Settings.UserOrganization.Oid
            });
        }

        /// <summary>
        /// Opens the contacts screen for the stored organisation; ShowAddressCommand runs it.
        /// </summary>
        private void GoToAddressScreenCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ProfileScreenOpen, MetrikaEvents.Params.ContactDetails, MetrikaEvents.Params.Screen);

            ShowViewModel<OrgContactsViewModel>(new
            {
                orgOid = Settings.UserOrganization.Oid
            });
        }

        /// <summary>
        /// Passes the raw chief flag rather than the admin role, so a profile admin who is not the
        /// chief opens the list with isChief false.
        /// </summary>
        private void GoToEmployeesScreenCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ProfileScreenOpen, MetrikaEvents.Params.Employees, MetrikaEvents.Params.Screen);

            ShowViewModel<EmployeeListViewModel>(new
            {
                isChief = _isChief
            });
        }

        /// <summary>
        /// Reports a metrics event and opens the vehicle list without parameters.
        /// </summary>
        private void GoToVehiclesScreenCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ProfileScreenOpen, MetrikaEvents.Params.Transport, MetrikaEvents.Params.Screen);

            ShowViewModel<VehicleListViewModel>();
        }

        /// <summary>
        /// Reports a metrics event and opens the e-mail editor without parameters.
        /// </summary>
        private void GoToEditEmailsScreenCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ProfileScreenOpen, MetrikaEvents.Params.Email, MetrikaEvents.Params.Screen);

            ShowViewModel<EditEmailViewModel>();
        }

        /// <summary>
        /// The help commands open one support article by a fixed id and report no metrics event.
        /// </summary>
        private void GoToOrganisationAddingHelpCommand()
        {
            ShowViewModel<SupportQuestionDetailsViewModel>(new
            {
                id = HardFaqLinks.KakDobavitOrg
            });
        }

        /// <summary>
        /// Picks the help article with the same role mapping as UserRoleString; drafts access and
        /// the default case share one article.
        /// </summary>
        private void GoToPositionAbilitiesHelpCommand()
        {
            var id = _accessRights switch
            {
                EmployeeAccessRights.EmployeeWithDraftsAccess => HardFaqLinks.PravaSotrudnikov,
                EmployeeAccessRights.ProfileAdmin or
                EmployeeAccessRights.ChiefRight => HardFaqLinks.PravaAdmin,
                EmployeeAccessRights.OrganisationChief => HardFaqLinks.PravaChief,
                _ => HardFaqLinks.PravaSotrudnikov,
            };

            ShowViewModel<SupportQuestionDetailsViewModel>(new
            {
                id
            });
        }

        private void GoToOrganisationEmailHelpCommand()
        {
            ShowViewModel<SupportQuestionDetailsViewModel>(new
            {
                id = HardFaqLinks.PodtverzhdeniePochty
            });
        }

        private void GoToHowWorkBranchCommand()
        {
            ShowViewModel<SupportQuestionDetailsViewModel>(new
            {
                id = HardFaqLinks.RabotaSFilialom
            });
        }

        /// <summary>
        /// Wraps the extension method so it can serve as the command's parameterless action.
        /// </summary>
        void OpenClientApplication()
        {
            this.DoOpenClientApplication();
        }

        /// <summary>
        /// IsChief receives the admin-visibility flag, so profile admins and chief-right holders
        /// count as chiefs here. IsEmployee is false only when the role is exactly WithoutAccess.
        /// </summary>
        protected override void DoPushOptionsCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ProfileScreenOpen, MetrikaEvents.Params.Notifications, MetrikaEvents.Params.Screen);

            ShowViewModel<PushOptionsViewModel>(new
            {
                IsChief = IsAdminItemsVisible,
                IsEmployee = _accessRights != EmployeeAccessRights.WithoutAccess
            });
        }
    }
}
