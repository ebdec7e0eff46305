/*
 * Business root view model that drives the side menu and the organisation header.
 * LoadAppSpecificData fetches the user's organisations if not cached, the KND informer counts and
 * type, and the employee access rights. When rights arrive it publishes OrgDataLoaded and rebuilds
 * the menu. CreateMenuItems picks items by those rights and by whether the current organisation
 * has a branch id, and InitializeMenu keeps only items for the running platform. SetSection and
 * InitializeMenu both mark the item whose Section matches the selected section.
 * SelectMenuBySection handles the KND, KNO agency and catalog sections itself and passes every
 * other section to the base class.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Component;
using SolnoLor.Common.Business.Messages;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.Business.ViewModels.Common;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.Business.ViewModels.Kno.Agency;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Services;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.KND;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SolnoLor.Common.Business.ViewModels
{
    public class RootViewModel_Business : RootViewModel
    {
        /// <summary>
        /// Injected through the constructor; the KND provider and access rights loader below are
        /// instead resolved from the Mvx container when the object is built.
        /// </summary>
        private readonly IOrganizationsContentProvider _organizationsProvider;
        private string _organisationName;
        private int _organistaionsCount;
        private MvxCommand _organisationSelection;
        private List<MenuItemViewModel_Business> _menuItems;

        private readonly IKndContentProvider _kndContentProvider;

        private readonly AccessRightsLoader _accessRightsLoader;

        public RootViewModel_Business(IMvxMessenger messenger,
            IServiceContentProvider contentProvider,
            IProfileContentProvider profileContentProvider,
            ICommonObjectsService commonObjectsService,
            IOrganizationsContentProvider organizationsProvider)
            : base(messenger, contentProvider, profileContentProvider, commonObjectsService)
        {
            _organizationsProvider = organizationsProvider;
            _kndContentProvider = Mvx.Resolve<IKndContentProvider>();
            _accessRightsLoader = Mvx.Resolve<AccessRightsLoader>();
        }

        /// <summary>
        /// The int is cast straight to Section with no range check, so any integer becomes the
        /// selected section.
        /// </summary>
        public void Init(int section)
        {
            SelectedSection = (Section)section;
        }

        public ICommand ShowOrganisationSelectionCommand
        {
            get
            {
                // Created on first read and reused, so every binding gets the same command
                // instance.
                _organisationSelection = _organisationSelection ?? new MvxCommand(GoToOrganisationSelectionCommand);
                return _organisationSelection;
            }
        }

        public string OrganisationName
        {
            get
            {
                return _organisationName;
            }
            set
            {
                _organisationName = value;
                RaisePropertyChanged(() => OrganisationName);
            }
        }

        public bool IsDisabledChangeOrganization
        {
            get
            {
                // True when there are zero or one organisations, e.g. a count of 2 gives false. It
                // has no setter and is only re-announced by the OrgranisationsCount setter.
                return OrgranisationsCount <= 1;
            }
        }

        public int OrgranisationsCount
        {
            get
            {
                return _organistaionsCount;
            }
            set
            {
                _organistaionsCount = value;
                RaisePropertyChanged(() => OrgranisationsCount);
                // IsDisabledChangeOrganization is derived from this count, so its change is raised
                // here too or bound views would keep the old enabled state.
                RaisePropertyChanged(() => IsDisabledChangeOrganization);
            }
        }

        public List<MenuItemViewModel_Business> MenuItems
        {
            get
            {
                return _menuItems;
            }
            set
            {
                // A new list with the same Id sequence is ignored: old ids [a, b, c] and new ids
                // [a, b, c] keep the old item instances and raise no change, while [a, c] replaces
                // them. Null on either side always assigns.
                if (_menuItems != null && value != null && 
                    _menuItems.ToList().Select(item => item.Id).SequenceEqual(value.ToList().Select(item => item.Id)))
                {
                    return;
                }

                _menuItems = value;
                RaisePropertyChanged(() => MenuItems);
            }
        }

        public override void ViewDestroy()
        {
            // Drops the verification subscription held in the base token before closing this view
            // model and letting the base class finish teardown.
            _messenger.Unsubscribe<VerificationUpdatePersonalDataMessage>(_updatePersonalDataToken);
            Close(this);
            base.ViewDestroy();
        }

        protected override void SetSection(Section value)
        {
            _selectedSection = value;
            RaisePropertyChanged(() => SelectedSection);

            // Before the menu is first built there is nothing to mark; InitializeMenu applies the
            // stored section later.
            if (MenuItems == null)
            {
                return;
            }

            foreach (var menuItem in MenuItems)
            {
                menuItem.IsSelected = _selectedSection == menuItem.Section;
            }
        }

        private void GoToOrganisationSelectionCommand()
        {
            ReportMetricaEvent(MetrikaEvents.ChoiceOrganizationScreenOpen,
                new MetricaParameter()
                {
                    Parameters =
                    {
                        {MetrikaEvents.Params.From, MetrikaEvents.Params.Menu}
                    }
                });

            ShowViewModel<SelectOrganizationViewModel>(new SelectOrganizationViewModel.Parameter()
            {
                LeftButtonIsLogout = false,
            });
        }

        protected override void SetPersonalData(PersonalData personalData, PersonalDataContactsResult personlContactsData)
        {
            // If either argument is null nothing is updated, even the parts that come only from
            // personalData.
            if (personalData == null || personlContactsData == null)
            {
                return;
            }

            UserFio = personalData.FullName;

            Settings.UserFirstName = personalData.FirstName;
            Settings.UserLastName = personalData.LastName;

            // The count and name are copied from Settings only when they differ, so unchanged
            // values raise no property notifications.
            if (Settings.UserOrganizationCount != OrgranisationsCount)
            {
                OrgranisationsCount = Settings.UserOrganizationCount;
            }

            // Header name precedence is BranchName, then ShortName, then FullName: with BranchName
            // empty and ShortName "X" the header becomes "X". If all three are empty the previous
            // name stays.
            if (Settings.UserOrganization != null)
            {
                if (!string.IsNullOrEmpty(Settings.UserOrganization.BranchName))
                {
                    if (Settings.UserOrganization.BranchName != _organisationName)
                    {
                        OrganisationName = Settings.UserOrganization.BranchName;
                    }
                }
                else if (!string.IsNullOrEmpty(Settings.UserOrganization.ShortName))
                {
                    if (Settings.UserOrganization.ShortName != _organisationName)
                    {
                        OrganisationName = Settings.UserOrganization.ShortName;
                    }
                }
                else if (!string.IsNullOrEmpty(Settings.UserOrganization.FullName))
                {
                    if (Settings.UserOrganization.FullName != _organisationName)
                    {
                        OrganisationName = Settings.UserOrganization.FullName;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the full menu for the given rights before any platform filtering; the fixed order
        /// here is the order shown. Profile and Services are always present, and Feed, Support,
        /// About and the exit item are always appended at the end.
        /// </summary>
        private List<MenuItemViewModel_Business> CreateMenuItems(EmployeeAccessRights accessRights)
        {
            List<MenuItemViewModel_Business> items = new List<MenuItemViewModel_Business>()
            {
                new MenuItemViewModel_Business()
                {
                    ViewModelType = typeof(ProfileViewModel),
                    Section = Section.Profiles,
                    Title = StringResources.Profile,
                    TargetPlatform = Platform.PhoneTablet,
                    IsActive = true
                },
                new MenuItemViewModel_Business()
                {
                    ViewModelType = typeof(ServicesViewModel),
                    Section = Section.Services,
                    Title = StringResources.Main,
                    TargetPlatform = Platform.Droid | Platform.DroidTab | Platform.WP | Platform.WinRT,
                    IsActive = true
                },

            };
            // Catalog is the only conditional item that Read rights unlock; OrganisationChief does
            // not get it.
            if (accessRights == EmployeeAccessRights.Wsdl || 
                accessRights == EmployeeAccessRights.Read || 
                accessRights == EmployeeAccessRights.ReadWrite || 
                accessRights == EmployeeAccessRights.Taxpayer)
            {
                items.Add(new MenuItemViewModel_Business()
                {
                    ViewModelType = typeof(ServicesTabListViewModel),
                    Section = Section.Catalog,
                    Title = StringResources.ServiceCatalog,
                    TargetPlatform = Platform.Droid | Platform.DroidTab | Platform.WP | Platform.WinRT,
                    IsActive = true
                });
            }

            // True when Settings.UserOrganization is null or its BranchOid.HasValue() is false;
            // with a branch id set, Debts and KND are never added whatever the rights. For
            // example, Read rights yield Profile, Services, Catalog, Feed, Support, About and
            // exit, seven items before filtering.
            if (!(Settings.UserOrganization?.BranchOid.HasValue() ?? false) && 
                (accessRights == EmployeeAccessRights.OrganisationChief ||
                accessRights == EmployeeAccessRights.ReadWrite || 
                accessRights == EmployeeAccessRights.Wsdl ||
                accessRights == EmployeeAccessRights.Taxpayer))
            {
                items.Add(new MenuItemViewModel_Business()
                {
                    ViewModelType = typeof(DebtsViewModel),
                    Section = Section.Debts,
                    Title = StringResources.Debts,
                    TargetPlatform = Platform.WP | Platform.WinRT | Platform.DroidTab,
                    IsActive = true
                });
                items.Add(new MenuItemViewModel_Business()
                {
                    ViewModelType = typeof(KndTabListViewModel),
                    Section = Section.Knd,
                    Title = StringResources_Business.Knd_Title,
                    TargetPlatform = Platform.Droid | Platform.DroidTab | Platform.WP | Platform.WinRT, 
                    IsActive = true
                });
            }
            // Same condition as the block above with the operands reordered, so KNO agency appears
            // exactly when Debts and KND do.
            if (!(Settings.UserOrganization?.BranchOid.HasValue() ?? false) && 
                (accessRights == EmployeeAccessRights.OrganisationChief ||
                accessRights == EmployeeAccessRights.ReadWrite || 
                accessRights == EmployeeAccessRights.Taxpayer || 
                accessRights == EmployeeAccessRights.Wsdl))
            {
                items.Add(new MenuItemViewModel_Business()
                {
                    ViewModelType = typeof(KnoAgencyListViewModel),
                    Section = Section.KnoAgency,
                    Title = StringResources_Business.Kno_Menu_Title,
                    TargetPlatform = Platform.Droid | Platform.DroidTab | Platform.WP | Platform.WinRT,
                    IsActive = true
                });
            }

            items.Add(new MenuItemViewModel_Business()
            {
                ViewModelType = typeof(FeedViewModel),
                Section = Section.Feed,
                Title = StringResources.MyEvents,
                TargetPlatform = Platform.Droid | Platform.DroidTab | Platform.WP | Platform.WinRT,
                IsActive = true
            });

            items.Add(new MenuItemViewModel_Business()
            {
                ViewModelType = typeof(SupportViewModel),
                Section = Section.Support,
                Title = StringResources.Support_Faq,
                TargetPlatform = Platform.WP | Platform.WinRT | Platform.DroidTab,
                IsActive = true
            });

            items.Add(new MenuItemViewModel_Business()
            {
                ViewModelType = typeof(AboutApplicationViewModel),
                Section = Section.About,
                Title = StringResources.AboutApp,
                TargetPlatform = Platform.Droid | Platform.DroidTab | Platform.WP | Platform.WinRT,
                IsActive = true
            });

            // The exit item has no ViewModelType; it is identified only by Section.Settings.
            items.Add(new MenuItemViewModel_Business()
            {
                TargetPlatform = Platform.WP | Platform.WinRT,
                Section = Section.Settings,
                Title = StringResources_Business.Exit_Business,
                IsActive = true
            });

            // All items share the base class's selection commands, which receive the item and
            // decide navigation.
            foreach (var item in items)
            {
                item.ItemSelectedCommand = SelectMenuItemCommand;
                item.BadgeSelectedCommand = SelectMenuItemBadgeCommand;
            }

            return items;
        }

        /// <summary>
        /// With the default WithoutAccess none of the rights checks match, so only the
        /// unconditional items are built.
        /// </summary>
        private void InitializeMenu(EmployeeAccessRights accessRights = EmployeeAccessRights.WithoutAccess)
        {
            List<MenuItemViewModel_Business> items = CreateMenuItems(accessRights);

            // An item is kept only when its flags include every flag of the current platform. On
            // Droid, for example, Support and the exit item are dropped because their flags lack
            // Droid. Assigning through MenuItems applies the same-ids check.
            MenuItems = (from item in items
                         where item.TargetPlatform.HasValue && item.TargetPlatform.Value.HasFlag(_currentPlatform.Platform)
                         select item).ToList();

            // Selection is reapplied here because the list may be new instances that have not yet
            // been marked.
            foreach (var menu in MenuItems)
            {
                menu.IsSelected = _selectedSection == menu.Section;
            }
        }

        protected override async Task<bool> LoadAppSpecificData(bool wasErrorBefore, string userOid)
        {
            bool isUpdatedOrgData = false;
            try
            {
                // The organisation list is requested only when no UserOrgsListResponse is cached
                // in the common objects service. Its response is checked only when the previous
                // load had no error.
                if (!_commonObjectsService.Contains<UserOrgsListResponse>())
                {
                    ShowIndicator(StringResources.Loading);
                    var orgServiceResponse = await _organizationsProvider.GetUserOrgs(userOid);

                    if (wasErrorBefore == false)
                    {
                        CheckServiceResponse(orgServiceResponse);
                    }
                }
                var response = await _kndContentProvider.GetInformerContent();
                // On a failed or empty informer response the previous counts are kept, and they
                // are what SelectMenuBySection passes to the KND list.
                if (response.Data != null && !response.HasError)
                {
                    TotalLast = response.Data.TotalLast;
                    TotalCurrent = response.Data.TotalCurrent;
                    TotalUpcoming = response.Data.TotalUpcoming;
                }

                var typeResponse = await _kndContentProvider.GetInformerTypeContent();
                if (typeResponse.Data != null && !typeResponse.HasError)
                {
                    Type = typeResponse.Data.Type;
                }

                try
                {
                    // Only a non-null result marks the org data as updated. Subscribers get
                    // OrgDataLoaded with the rights before the menu is rebuilt. A null result
                    // leaves the menu as it was and the method returns false.
                    var access = await _accessRightsLoader.LoadAccessRights();
                    if (access != null)
                    {
                        EmployeeAccessRights accessType = access.Rights;

                        isUpdatedOrgData = true;
                        _messenger.Publish(new OrgDataLoaded(this, accessType));

                        InitializeMenu(accessType);
                    }
                }
                catch (AccessRightsLoadException accessException)
                {
                    CheckServiceResponse(accessException.ServiceResponse);
                }
            }
            catch (Exception ex)
            {
                Mvx.Trace("Unable load app specific data, message: " + ex.Message);
            }

            return isUpdatedOrgData;
        }

        /// <summary>
        /// Informer values cached by LoadAppSpecificData and forwarded as parameters when the KND
        /// list is opened.
        /// </summary>
        private int TotalUpcoming { get; set; }

        private int TotalCurrent { get; set; }

        private int TotalLast { get; set; }

        private KndType Type { get; set; }

        public override void SelectMenuBySection(Section section, bool fromBadge = false, Dictionary<string, string> pms = null)
        {
            switch (section)
            {
                case Section.Knd:
                    {
                        // Clears any stored KND filter before opening the list, so the previous
                        // filter is no longer in the common objects service when the list reads
                        // it.
                        _commonObjectsService.Remove<KndFilterItem>();

                        ReportMetricaEvent(MetrikaEvents.InformerKnd, MetrikaEvents.Params.Menu, MetrikaEvents.Params.Navigated);
                        // Id is the section's numeric value as text. Date is the current ticks, a
                        // value that changes with each navigation.
                        ShowViewModel<KndTabListViewModel>(new KndTabListViewModel.Parameter()
                        {
                            Id = ((int)section).ToString(),
                            SelectedType = Type,
                            TotalLast = TotalLast,
                            TotalCurrent = TotalCurrent,
                            TotalUpcoming = TotalUpcoming,
                            Date = DateTime.Now.Ticks
                        });
                        break;
                    }
                case Section.KnoAgency:
                    {
                        // Opens the agency list without parameters and without reporting a metrics
                        // event.
                        ShowViewModel<KnoAgencyListViewModel>();
                        break;
                    }
                case Section.Catalog:
                    {
                        ReportMetricaEvent(MetrikaEvents.CatalogScreenOpen, MetrikaEvents.Params.Menu, MetrikaEvents.Params.Screen);
                        ShowViewModel<ServicesTabListViewModel>(new ServicesTabListViewModel.Parameter
                        {
                            Date = DateTime.Now.Ticks
                        });
                        break;
                    }
                default:
                    {
                        // Every section not handled above, including the ones the base menu knows,
                        // goes to the base implementation with the original arguments.
                        base.SelectMenuBySection(section, fromBadge, pms);
                        break;
                    }
            }
        }
    }
}
