/*
 * Builds the side menu and the user header for the personal-account root screen. The constructor
 * creates a fixed list of menu entries, wires each one to the base class's selection commands, and
 * keeps only the entries whose platform mask includes the current platform. SetSection then marks
 * the entry that matches the chosen section, and SetPersonalData fills in the user's full name and
 * phone. ShowMailCommand is created lazily and opens GepsFolderViewModel.
 */
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Profile;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Utilities.TargetPlatform;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Data;
using SolnoLor.Entities;

namespace SolnoLor.Common.ViewModels
{
    public class RootViewModel_Personal : RootViewModel
    {
        private List<MenuViewModel> _menuItems;
        private string _phone;
        private MapViewModel _map;
        private GepsFolderViewModel _geps;
        private ServicesViewModel _services;

        public RootViewModel_Personal(
            IMvxMessenger messenger,
            IServiceContentProvider contentProvider,
            IProfileContentProvider profileContentProvider,
            ICommonObjectsService commonObjectsService)
            : base(messenger, contentProvider, profileContentProvider, commonObjectsService)
        {

            // Runs after the base constructor, because building the menu reads
            // SelectMenuItemCommand, SelectMenuItemBadgeCommand and _currentPlatform from the base
            // class.
            InitializeMenu();
        }

        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                // Raises a change notification so bound views redraw the phone number on every
                // assignment, even when the value is unchanged.
                RaisePropertyChanged(() => Phone);
            }
        }

        public List<MenuViewModel> MenuItems
        {
            get { return _menuItems; }
            set
            {
                _menuItems = value;
                RaisePropertyChanged(() => MenuItems);
            }
        }

        protected override void SetSection(Section value)
        {
            // Writes the base class's backing field directly and then raises the notification for
            // the SelectedSection property itself.
            _selectedSection = value;

            RaisePropertyChanged(() => SelectedSection);
            // Needs MenuItems to be set already; the foreach throws if this runs while the list is
            // still null.
            foreach (var item in MenuItems)
            {
                // Exactly the entries whose Section equals the new value become selected;
                // selecting Section.Feed marks the Feed entry and clears all others. If that
                // section's entry was filtered out for this platform, nothing stays selected.
                item.IsSelected = (_selectedSection == item.Section);
            }
        }

        protected override void SetPersonalData(
            PersonalData personalData,
            PersonalDataContactsResult personlContactsData)
        {
            // If either argument is null, this returns early, so UserFio and Phone keep their
            // previous values.
            if ((personalData == null) || (personlContactsData == null)) return;

            // Puts the surname first, then the given name and middle name, separated by single
            // spaces. A null part formats as an empty string, so a missing middle name leaves a
            // trailing space.
            UserFio = string.Format("{0} {1} {2}", 
                personalData.LastName, personalData.FirstName, personalData.MiddleName);
            // Shows only the first mobile number from the contacts result.
            Phone = personlContactsData.FirstMobilePhone;
        }

        public ICommand ShowMailCommand
        {
            get
            {
                // Creates the command on first access and caches it in the inherited
                // _showSupportCommand field, so every later get returns the same instance.
                _showSupportCommand = _showSupportCommand ?? new MvxCommand(DoShowMailCommand);
                return _showSupportCommand;
            }
        }

        private void DoShowMailCommand()
        {
            // Navigates to GepsFolderViewModel without passing any parameters.
            ShowViewModel<GepsFolderViewModel>();
        }


        private List<MenuViewModel> CreateMenuItems()
        {
            // The order of this list is the order the menu is shown in after filtering. The Exit
            // entry has no ViewModelType, so selecting it has no view model to open.
            List<MenuViewModel> manuItems = new List<MenuViewModel>
            {
           
                new MenuViewModel
                {
                    ViewModelType = typeof(ProfileViewModel),
                    Section = Section.Profile,
                    Title = StringResources.Profile,
                    TargetPlatform = Platform.WP | Platform.Droid | Platform.MainCitizen

                },

                new MenuViewModel
                {
                    ViewModelType = typeof(ServicesViewModel),
                    Section = Section.Services,
                    Title = StringResources.Main,
                    TargetPlatform = Platform.All
                },

                 new MenuViewModel
                {
                    ViewModelType = typeof(OnlineServicesCatalogViewModel),
                    Section = Section.Frgu,
                    Title = StringResources.ServiceCatalog,
                    TargetPlatform = Platform.All
                    
                },

                new MenuViewModel
                {
                    ViewModelType = typeof(DebtsViewModel),
                    Section = Section.Debts,
                    Title = StringResources.Debts,
                    TargetPlatform = Platform.MainCitizen | Platform.WP | Platform.Droid
                    
                },

                new MenuViewModel
                {
                    ViewModelType = typeof(FeedViewModel),
                    Section = Section.Feed,
                    Title = StringResources.MyEvents,
                    TargetPlatform = Platform.All
                },


                new MenuViewModel
                {
                    ViewModelType = typeof(MapViewModel),
                    Section = Section.OnMap,
                    Title = StringResources.ServiceCentres,
                    TargetPlatform = Platform.All
                },


                new MenuViewModel
                {
                    ViewModelType = typeof(SupportViewModel),
                    Section = Section.Support,
                    Title = StringResources.TechnicalSupport,
                    TargetPlatform = Platform.MainCitizen | Platform.WP | Platform.Droid
                    
                },

                 new MenuViewModel
                {
                    ViewModelType = typeof(AboutApplicationViewModel),
                    Section = Section.AboutApp,
                    Title = StringResources.AboutApp,
                    TargetPlatform = Platform.All
                  
                },

                new MenuViewModel
                {
                    TargetPlatform = Platform.Html | Platform.WP,
                    Section = Section.Exit,
                    Title = StringResources.Exit
                }
            };

            // Every entry shares the same two command instances from the base class.
            foreach (var item in manuItems)
            {
                item.ItemSelectedCommand = SelectMenuItemCommand;
                item.BadgeSelectedCommand = SelectMenuItemBadgeCommand;
            }

            return manuItems;
        }

        private void InitializeMenu()
        {
            List<MenuViewModel> items = CreateMenuItems();

            // An entry is kept only if its TargetPlatform is set and contains every bit of the
            // current platform. For example, on Droid the Profile entry (WP | Droid | MainCitizen)
            // is kept and Exit (Html | WP) is dropped.
            MenuItems = items.Where(x => x.TargetPlatform.HasValue && x.TargetPlatform.Value.HasFlag(_currentPlatform.Platform)).ToList();
        }
    }
}
