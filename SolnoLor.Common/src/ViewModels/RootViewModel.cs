/*
 * Runs the root menu screen. The constructor builds the menu, keeps only items whose platform mask
 * covers the current platform, and subscribes to profile-update messages. Picking a menu item, a
 * badge or a section name ends in SelectMenuBySection, which marks the matching item as selected
 * and navigates to that section's view model. UpdatePersonalData runs on Activated and on every
 * VerificationUpdatePersonalDataMessage. It fetches each profile part the common objects service
 * lacks, then reads all parts back from that service and fills the bindable user fields. Protected
 * virtual members let app-specific subclasses change the menu, the navigation and the extra data
 * loading.
 */
using System;
using System.Collections.Generic;
using SolnoLor.ContentProviders;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Entities;
using MvvmCross.Platform.Core;
using SolnoLor.Utilities;
using SolnoLor.Common.Extensions;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.Navigation;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.Messages;
using SolnoLor.Entities.Profile;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Payments;

namespace SolnoLor.Common.ViewModels
{
	/// <summary>
	/// Subclasses override CreateMenuItems, SetSection, SelectMenuBySection,
	/// ExecuteSelectMenuItemCommand, LoadAppSpecificData and SetPersonalData. CreateMenuItems runs
	/// from this constructor, so an override runs before the subclass constructor body and must not
	/// rely on fields that body sets.
	/// </summary>
	public class RootViewModel : BusyCapableViewModel 
	{
		#region Fields
		/// <summary>
		/// Acts as the profile cache: UpdatePersonalData only fetches a part when Contains reports
		/// it missing, and always reads the result back through GetObject.
		/// </summary>
		protected readonly ICommonObjectsService _commonObjectsService;
		readonly IProfileContentProvider _profileContentProvider;

		protected readonly ITargetPlatform _currentPlatform;

        /// <summary>
        /// Backing field for SelectedSection; Exit is never stored here because SelectMenuBySection
        /// skips selection for it.
        /// </summary>
        protected Section _selectedSection;
		MvxCommand<MenuViewModel> _selectMenuItemCommand;
		MvxCommand<MenuViewModel> _selectMenuItemBadgeCommand;
		MvxCommand<string> _selectMenuByStringCommand;
		protected MvxCommand _showSupportCommand;
		MvxCommand _showMailCommand;
        /// <summary>
        /// Kept in a field because the MvvmCross messenger drops a subscription once its token is
        /// garbage-collected.
        /// </summary>
        protected MvxSubscriptionToken _updatePersonalDataToken;
        private List<MenuViewModel> _menuItems;
        private PersonalDataDecor _pdDecor;
        private MvxCommand<bool> _showUserPincodeCommand;
        private string _avatar;
        private string _phone;
        private string _region;
        private string _userFio;

        /// <summary>
        /// Invoked with true by Activated when the Android session check fails; it may be left
        /// null, and the null-conditional call then does nothing.
        /// </summary>
        public Action<bool> DroidFinishRootActivity { get; set; }

        protected readonly IServiceContentProvider _contentProvider;
        protected readonly IMvxMessenger _messenger;
		#endregion

		#region Ctor

        public RootViewModel(IMvxMessenger messenger, IServiceContentProvider contentProvider, IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService)
		{
			// Resolved before InitializeMenu runs, because the menu filter reads
			// _currentPlatform.Platform.
			_currentPlatform = Mvx.Resolve<ITargetPlatform>();

			_profileContentProvider = profileContentProvider;
			_commonObjectsService = commonObjectsService;

            _contentProvider = contentProvider;
            _messenger = messenger;

			CanGoBack = false;

            // An empty string is shown when no region entry is stored.
            Region = Settings.RegionEntry != null ? Settings.RegionEntry.Title : string.Empty;
            InitializeMenu();

            // The handler runs on the main thread, so the bindable properties it sets raise change
            // notifications there.
            _updatePersonalDataToken = _messenger.SubscribeOnMainThread<VerificationUpdatePersonalDataMessage>(UpdatePersonalData);
		}

        public ICommand SelectMenuByStringCommand
        {
            // Created on first access and then reused, so bindings always get the same command
            // instance; the other command getters work the same way.
            get { return _selectMenuByStringCommand = _selectMenuByStringCommand ?? new MvxCommand<string>(DoSelectMenuByStringCommand); }
        }
        public string Avatar
        {
            get { return _avatar; }
            set
            {
                _avatar = value;
                RaisePropertyChanged(() => Avatar);
            }
        }
        public string Region
        {
            get { return _region; }
            set
            {
                _region = value;
                RaisePropertyChanged(() => Region);
            }
        }
        public string UserFio
        {
            get { return _userFio; }
            set
            {
                _userFio = value;
                RaisePropertyChanged(() => UserFio);
            }
        }
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged(() => Phone);
            }
        }
        public PersonalDataDecor PdDecor
        {
            get { return _pdDecor; }
            set
            {
                _pdDecor = value;
                RaisePropertyChanged(() => PdDecor);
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
        public ICommand SelectMenuItemCommand
        {
            // Both menu commands call ExecuteSelectMenuItemCommand. They differ only in fromBadge,
            // which changes behaviour only for the Support section.
            get { return _selectMenuItemCommand ?? (_selectMenuItemCommand = new MvxCommand<MenuViewModel>(vm => ExecuteSelectMenuItemCommand(vm, false))); }
        }
        public ICommand SelectMenuItemBadgeCommand
        {
            get { return _selectMenuItemBadgeCommand ?? (_selectMenuItemBadgeCommand = new MvxCommand<MenuViewModel>(vm => ExecuteSelectMenuItemCommand(vm, true))); }
        }
        public void InitializeViewModels()
        {
        }

        public ICommand ShowSupportCommand
        {
            get { return _showSupportCommand = _showSupportCommand ?? new MvxCommand(DoShowSupportCommand); }
        }
        public ICommand ShowMailCommand
        {
            get { return _showMailCommand = _showMailCommand ?? new MvxCommand(DoShowMailCommand); }
        }
        public ICommand ShowUserPincodeCommand
        {
            get { return _showUserPincodeCommand = _showUserPincodeCommand ?? new MvxCommand<bool>(DoShowUserPincodeCommand); }
        }

        /// <summary>
        /// The command always passes its bool, so the default of true applies only to direct calls;
        /// the value reaches the pincode screen as the refresh navigation parameter.
        /// </summary>
        private void DoShowUserPincodeCommand(bool refresh = true)
        {
            Mvx.Trace("ShowViewModel<UserPincodeViewModel> RootVM");
            ShowViewModel<UserPincodeViewModel>(new { refresh = refresh });
        }
		#endregion


        /// <summary>
        /// Returns false; Activated decides by itself whether to call ReportMetricaEvent.
        /// </summary>
        protected override bool AutoReportToMetricaOnActivated
        {
            get { return false; }
        }

        public override void Activated()
        {
            base.Activated();

            // On Android without a session id, it opens the pincode screen with refresh false,
            // asks the Android host to finish, and returns before the metric and the profile load
            // run.
            if (_currentPlatform.IsAndroidPlatform() && string.IsNullOrEmpty(Session.Instance.SessionId))
            {
                ShowUserPincodeCommand.Execute(false);
                DroidFinishRootActivity?.Invoke(true);
                return;
            }

            ReportMetricaEvent();
            // Passes a message built on the spot, so activation follows the same load path as an
            // incoming verification message.
            UpdatePersonalData(new VerificationUpdatePersonalDataMessage(this));
        }

	    /// <summary>
	    /// Each enabled accessibility mode reports the same event separately, with its own Type
	    /// parameter, so with both flags on two events are sent.
	    /// </summary>
	    private void ReportMetricaEvent()
	    {
	        var accessibilityProvider = Mvx.Resolve<IAccessibilityProvider>();
		    var metrica = Mvx.Resolve<IMetrica>();

            if (accessibilityProvider.AccessibilityVoiceApp)
	        {
                var metricaParameter = new MetricaParameter
                {
                    Parameters = { { MetrikaEvents.Params.Type, MetrikaEvents.Params.AccessibilityVoiceApp } }
                };

                metrica.ReportEvent(MetrikaEvents.NavigatedByAccessibilityMainScreen, metricaParameter);
            }

            if (accessibilityProvider.HightContrast)
            {
                var metricaParameter = new MetricaParameter
                {
                    Parameters = { { MetrikaEvents.Params.Type, MetrikaEvents.Params.HighContrast } }
                };

                metrica.ReportEvent(MetrikaEvents.NavigatedByAccessibilityMainScreen, metricaParameter);
            }
        }

        public override void Deactivated()
        {
            base.Deactivated();
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here: "Feed" selects Section.Feed, while "feed" or an
        /// unknown name fails and the call does nothing.
        /// </summary>
        public void SelectMenyByString(string sectionString)
        {
            Section section;
            if (Enum.TryParse(sectionString, out section))
            {
                SelectMenuBySection(section);
            }
        }

        public Section SelectedSection
        {
            get { return _selectedSection; }
            set
            {
                SetSection(value);
            }
        }

        /// <summary>
        /// Notifies SelectedSection first, then sets IsSelected on each item, so at most one item
        /// with a matching Section stays selected. MenuItems must already be set, which the
        /// constructor ensures.
        /// </summary>
        protected virtual void SetSection(Section value)
        {
                _selectedSection = value;
                RaisePropertyChanged(() => SelectedSection);

                foreach (MenuViewModel menuItem in MenuItems)
                {
                    menuItem.IsSelected = _selectedSection == menuItem.Section;
                }
        }

        #region Public static methods

        /// <summary>
        /// Geps, Exit and any other unlisted section fall to default and give null, so callers must
        /// handle a null type.
        /// </summary>
        public static Type GetViewModelTypeBySection(Section section)
        {
            switch (section)
            {
                case Section.Services:
                    return typeof(ServicesViewModel);
                case Section.Feed:
                    return typeof(Feed.FeedViewModel);
                case Section.Profile:
                    return typeof(Profile.ProfileViewModel);
                case Section.OnMap:
                    return typeof(Map.MapViewModel);
                case Section.AboutApp:
                    return typeof(AboutApplicationViewModel);
                case Section.Support:
                    return typeof(Support.SupportViewModel);
                case Section.Frgu:
                    return typeof(OnlineServicesCatalogViewModel);
                case Section.Payments:
                    return typeof(PaymentsViewModel);
                case Section.Orders:
                    return typeof(OrdersViewModel);
                case Section.Debts:
                    return typeof(DebtsViewModel);
                default:
                    return null;
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// The caller's dictionary is changed in place. Add throws if it already holds
        /// NavigationKeys.ID, or "typeNumber" for the non-WP Geps path.
        /// </summary>
        public virtual void SelectMenuBySection(Section section, bool fromBadge = false, Dictionary<string, string> pms = null)
        {
            if (pms == null)
            {
                pms = new Dictionary<string, string>();
            }

            // Exit keeps the current selection and gets no ID. Any other section stores its
            // numeric enum value as text, so a value of 5 is sent as "5".
            if (section != Section.Exit)
            {
                SelectedSection = section;
                pms.Add(NavigationKeys.ID, ((int)section).ToString());
            }

            switch (section)
            {
                case Section.Services:
                    ShowViewModel<ServicesViewModel>(pms);
                    break;
                case Section.Feed:
                    ShowViewModel<Feed.FeedViewModel>(pms);
                    break;
                case Section.Profile:
                    ShowViewModel<Profile.ProfileViewModel>(pms);
                    break;
                case Section.OnMap:
                    ShowViewModel<Map.MapViewModel>(pms);
                    break;
                case Section.AboutApp:
                    ShowViewModel<AboutApplicationViewModel>(pms);
                    break;
                case Section.Geps:
                    // On WP the folder view opens with no parameters, and pms is ignored. Other
                    // platforms get the list view with pms plus "typeNumber" set to "1".
                    if (_currentPlatform.Platform == Platform.WP)
                    {
                        ShowViewModel<GepsFolderViewModel>();
                    }
                    else
                    {
                        pms.Add("typeNumber", 1.ToString());
                        ShowViewModel<GepsListViewModel>(pms);
                    }
                    break;
                case Section.Support:
                    // From a badge tap, contacts open with pms. From a normal tap, a FAQ-open
                    // metric with the menu referer is sent and support opens with only helpTab 7,
                    // so the ID in pms is not passed on.
                    if (fromBadge)
                    {
                        ShowViewModel<SupportContactsViewModel>(pms);
                    }
                    else
                    {
                        ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
                        {
                            Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Menu } }
                        });
                        ShowViewModel<Support.SupportViewModel>(new { helpTab = 7 });
                    }
                    break;
                case Section.Frgu:
                    ShowViewModel<OnlineServicesCatalogViewModel>(pms);
                    break;
                case Section.Payments:
                    ShowViewModel<PaymentsViewModel>(pms);
                    break;
                case Section.Orders:
                    ShowViewModel<OrdersViewModel>(pms);
                    break;
                case Section.Debts:
                    // The debts filter is reset to All before the debts screen opens.
                    Settings.CurrentFilter = DebtType.All;
                    ShowViewModel<DebtsViewModel>(pms);
                    break;
                case Section.Exit:
                    // Exit only sets these flags and opens the pincode screen with refresh true;
                    // it does not clear the session itself.
                    Session.Instance.NeedClearSession = true;
                    Settings.NeedToUpdateBanners = true;
                    Settings.NeedResetInformersOrder = true;
                    Settings.NeedUpdateDashboardFeed = true;
                    Settings.NeedUpdateDashboardOrderPayments = true;
                    Mvx.Trace("ShowViewModel<UserPincodeViewModel> Section.Exit");
                    ShowViewModel<UserPincodeViewModel>(new { refresh = true });
                    break;
            }
        }

        #endregion

        #region Commands delegates

        /// <summary>
        /// Opens the folder view with no navigation parameters.
        /// </summary>
        private void DoShowMailCommand()
        {
            ShowViewModel<GepsFolderViewModel>();
        }

        /// <summary>
        /// This is async void, so callers cannot await it. The catch block keeps any exception from
        /// escaping to the messenger or the Activated caller. Nothing happens when ValnozoOid has no
        /// value.
        /// </summary>
        private async void UpdatePersonalData(VerificationUpdatePersonalDataMessage message)
        {
            try
            {
                // With no stored id the whole method does nothing; HasValue is the project's own
                // check.
                string userOid = Settings.ValnozoOid;

                if (userOid.HasValue())
                {
                    // wasErrorBefore makes sure only the first response with an error goes through
                    // CheckServiceResponse; later responses in the same run are not checked.
                    // isUpdatedProfileData records whether any fetch was tried.
                    var wasErrorBefore = false;
                    var isUpdatedProfileData = false;

                    // isUpdatedProfileData is set before the await, so it is true even when the
                    // fetch returns an error.
                    if (!_commonObjectsService.Contains<PersonalData>())
                    {
                        isUpdatedProfileData = true;

                        ShowIndicator(StringResources.Loading);
                        var response = await _profileContentProvider.GetPersonalData(userOid);
                        CheckServiceResponse(response);
                        wasErrorBefore = response.HasError;
                    }
                    // The data is read from the service, not from the response, so it stays null
                    // when the fetch failed or stored nothing.
                    var personalData = _commonObjectsService.GetObject<PersonalData>();

                    if (!_commonObjectsService.Contains<PersonalDataContactsResult>())
                    {
                        isUpdatedProfileData = true;

                        ShowIndicator(StringResources.Loading);
                        var response = await _profileContentProvider.GetContactsData(userOid);
                        if (!wasErrorBefore)
                        {
                            CheckServiceResponse(response);
                            wasErrorBefore = response.HasError;
                        }
                    }
                    var contactsData = _commonObjectsService.GetObject<PersonalDataContactsResult>();

                    // Documents are fetched and attached only when personal data exists; otherwise
                    // there is nothing to attach them to.
                    if (personalData != null)
                    {
                        if (!_commonObjectsService.Contains<global::SolnoLor.Entities.Profile.Documents>())
                        {
                            isUpdatedProfileData = true;

                            ShowIndicator(StringResources.Loading);
                            var response = await _profileContentProvider.GetDocuments(userOid);
                            if (!wasErrorBefore)
                            {
                                CheckServiceResponse(response);
                                wasErrorBefore = response.HasError;
                            }
                        }
                        personalData.Documents = _commonObjectsService.GetObject<global::SolnoLor.Entities.Profile.Documents>();
                    }

                    // This response is checked but does not update wasErrorBefore, so
                    // LoadAppSpecificData gets the error state as it was after the documents step.
                    if (!_commonObjectsService.Contains<Vehicles>())
                    {
                        isUpdatedProfileData = true;

                        ShowIndicator(StringResources.Loading);
                        var response = await _profileContentProvider.GetVehicles(userOid);
                        if (!wasErrorBefore)
                        {
                            CheckServiceResponse(response);
                        }
                    }

                    // The compound OR keeps an earlier true: if only the subclass loaded
                    // something, ProfileLoaded is still published.
                    isUpdatedProfileData |= await LoadAppSpecificData(wasErrorBefore, userOid);

                    // The indicator is hidden here. If a fetch throws, control jumps to the catch
                    // block, which hides it as well.
                    HideIndicator();

                    // Published even when a fetch failed, because the flag means a fetch was
                    // tried, not that it succeeded.
                    if (isUpdatedProfileData)
                    {
                        _messenger.Publish(new ProfileLoaded(this));
                    }

                    // A missing personal or contacts part counts as a failed load: a metric is
                    // reported, the pincode screen opens with refresh, and the bindable fields and
                    // badge counters are left unchanged.
                    if (personalData == null || contactsData == null)
                    {
                        ReportMetricaEvent(MetrikaEvents.PersonalDataLoadFailed);

                        Mvx.Trace("ShowViewModel<UserPincodeViewModel> personalData == null || contactsData == null");
                        ShowViewModel<UserPincodeViewModel>(new { refresh = true });

                        return;
                    }

                    // The decorator's avatar and first name are also stored in Settings, so they
                    // can be read outside this view model.
                    PdDecor = new PersonalDataDecor(personalData);
                    Settings.AvatarUrl = PdDecor.Avatar;
                    Settings.FirstName = PdDecor.FirstName;

                    SetPersonalData(personalData, contactsData);

                    // Phone is null when the contacts carry no mobile number; an empty string is
                    // stored in that case.
                    Settings.UserPhoneNumber = Phone ?? string.Empty;

                    // update counters
                    await BadgeContainer.UpdateCounters(true, BadgeType.All);
                }
            }
            catch (Exception ex)
            {
                // The indicator is hidden even if a fetch threw midway. The exception is only
                // traced, with no rethrow and no navigation.
                HideIndicator();
                Mvx.Trace(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Loads what only one app needs after the profile data; returns whether anything was
        /// updated. The personal app has nothing to load.
        /// </summary>
        protected virtual System.Threading.Tasks.Task<bool> LoadAppSpecificData(bool wasErrorBefore, string userOid)
        {
            // The base class gives a finished task with false, so the merge in UpdatePersonalData
            // leaves the flag as it was.
            return System.Threading.Tasks.Task.FromResult(false);
        }

        protected virtual void SetPersonalData(PersonalData personalData, PersonalDataContactsResult personlContactsData)
        {
            // Returns early so a partial load never clears the fields that are already shown.
            if (personalData == null || personlContactsData == null)
            {
                return;
            }

            // Joins last, first and middle name with spaces; a null middle name becomes empty, so
            // "A", "B" and null give "A B " with a trailing space.
            UserFio = $"{personalData.LastName} {personalData.FirstName} {personalData.MiddleName}";

            Avatar = personalData.Avatar;
            Phone = personlContactsData.FirstMobilePhone;
        }

        /// <summary>
        /// Does the same as the menu's non-badge Support branch, but reports the Null referer
        /// parameter instead of Menu.
        /// </summary>
        private void DoShowSupportCommand()
        {
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
            {
                Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Null } }
            });
            ShowViewModel<Support.SupportViewModel>(new { helpTab = 7 });
        }

        #endregion
        #region Protected methods

        protected virtual List<MenuViewModel> CreateMenuItems()
        {
            // The list order becomes the menu order after filtering. Masks are flag combinations
            // or are computed by subtracting enum values from All. The Exit item has no view model
            // type; selecting it goes through the Exit branch.
            List<MenuViewModel> items = new List<MenuViewModel>()
                {
                    new MenuViewModel
                    {
                        ViewModelType = typeof (Profile.ProfileViewModel),
                        Section = Section.Profile,
                        Title = StringResources.Profile,
                        TargetPlatform = (Platform)(Platform.All - Platform.WP)
                    },
                    new MenuViewModel
                    {
                        ViewModelType = typeof (ServicesViewModel),
                        Section = Section.Services,
                        Title = StringResources.Main,
                        TargetPlatform = Platform.All
                    },
                    new MenuViewModel
                    {
                        ViewModelType = typeof (OnlineServicesCatalogViewModel),
                        Section = Section.Frgu,
                        Title = StringResources.ServiceCatalog,
                        TargetPlatform = Platform.All
                    },
                    new MenuViewModel
                    {
                        ViewModelType = typeof(DebtsViewModel),
                        Section = Section.Debts,
                        Title = StringResources.Debts,
                        TargetPlatform = Platform.Droid | Platform.iOS | Platform.WP | Platform.WinRT
                    },
                    new MenuViewModel
                    {
                        ViewModelType = typeof (Feed.FeedViewModel),
                        Section = Section.Feed,
                        Title = StringResources.MyEvents,
                        TargetPlatform = Platform.All
                    },
                    new MenuViewModel
                    {
                        ViewModelType = typeof (Support.SupportViewModel),
                        Section = Section.Support,
                        Title = StringResources.Support_Faq,
                        TargetPlatform = Platform.Droid | Platform.iOS | Platform.WP | Platform.WinRT
                    },
                    new MenuViewModel
                    {
                        ViewModelType = typeof (Map.MapViewModel),
                        Section = Section.OnMap,
                        Title = StringResources.ServiceCentres,
                        TargetPlatform = Platform.All
                    },
                    new MenuViewModel
                    {
                        ViewModelType = typeof (AboutApplicationViewModel),
                        Section = Section.AboutApp,
                        Title = StringResources.AboutApp,
                        TargetPlatform = Platform.All
                    },
                    new MenuViewModel
                    {
                        TargetPlatform = (Platform)(Platform.All - Platform.Droid - Platform.WP - Platform.WinRT),
                        Section = Section.Exit,
                        Title = StringResources.Exit
                    }
                };

            // Each item gets the shared commands, so a tap on the item or on its badge comes back
            // into this view model.
            foreach (MenuViewModel cc in items)
            {
                cc.ItemSelectedCommand = SelectMenuItemCommand;
                cc.BadgeSelectedCommand = SelectMenuItemBadgeCommand;
            }

            return items;
        }

        /// <summary>
        /// A null item from the binding is ignored.
        /// </summary>
        protected virtual void ExecuteSelectMenuItemCommand(MenuViewModel item, bool fromBadge)
        {
            if (item != null)
            {
                SelectMenuBySection(item.Section, fromBadge);
            }
        }
        #endregion
        #region Private methods

        void InitializeMenu()
        {
            var menus = CreateMenuItems();
            // Items with a null TargetPlatform are dropped. The rest stay if their mask contains
            // the current platform's flag: on Droid, Debts with Droid|iOS|WP|WinRT stays.
            MenuItems = menus.Where(x => x.TargetPlatform.HasValue && ((Platform)x.TargetPlatform).HasFlag(_currentPlatform.Platform)).ToList();
        }

        /// <summary>
        /// Forwards to SelectMenyByString, so invalid names are ignored in the same way.
        /// </summary>
        void DoSelectMenuByStringCommand(string menu)
        {
            SelectMenyByString(menu);
        }
        #endregion
    }
}
