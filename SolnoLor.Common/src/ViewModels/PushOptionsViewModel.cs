/*
 * Backs the notification settings screen. On activation it checks whether push notifications are
 * allowed on the device, then loads the period, the per-event settings, the profile config, the
 * social links and the contacts in parallel, and fills the bindable state. Per-event lines are
 * kept twice: a working list bound to the view and a cloned baseline. CanSave compares the two
 * item by item and also reads _periodNeedUpdate, which any change of time range or timezone sets.
 * Saving sends only changed plan entities and, if flagged, the period, then makes the current
 * state the new baseline; undo rebuilds the working list from the baseline and restores the stored
 * period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using Newtonsoft.Json;
using Plugin.Permissions;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.NotificationSettings;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels
{
    public class PushOptionsViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Key of the timezone used when the server's offset is not in the table; key 0 is the
        /// UTC+3 entry.
        /// </summary>
        private const int DEFAULT_TIMEZONE_KEY = 0;

        /// <summary>
        /// Set once the time range or timezone is assigned after the last load or save. SaveImpl
        /// sends the period only while it is set, and SetTimePeriod clears it after its own setters
        /// have set it.
        /// </summary>
        protected bool _periodNeedUpdate;
        protected readonly IPushContentProvider _pushContentProvider;
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly ISocialLinkContentProvider _socialLinkContentProvider;
        private ContactDetailDecor _emailDetails;
        private ContactDetailDecor _mobileDetails;
        /// <summary>
        /// Deep copy of the period last applied by SetTimePeriod, used by undo to restore the time
        /// range and timezone.
        /// </summary>
        private GetNotificationPeriodResponse _initialPeriod;
        /// <summary>
        /// Baseline for change detection and saving. It stays null until settings load, and while
        /// it is null SettingsChange is false and SaveImpl returns false without calling the
        /// server.
        /// </summary>
        private List<NotificationSettingsLine> _initialNotificationSettingsLines = null;
        private List<NotificationSettingsLine> _notificationSettingsLines;
        private TimeSpan _pushFrom;
        private TimeSpan _pushTo;
        private KeyValuePair<int, string> _selectedTimezone;
      
        private MvxCommand _saveCommand;
        private MvxCommand _undoCommand;
        private MvxCommand _openMailSettingsCommand;
        private MvxCommand _editContactsCommand;
        private MvxCommand _openCabinet;
        private bool _anySmsEnabledOptions;
        private MvxCommand<string> _goToEditContactInfoCommand;
        
        /// <summary>
        /// Keys are hour offsets counted from the UTC+3 entry, which has key 0: key -3 is the UTC+0
        /// label and key 7 is the UTC+10 label. The key is what SaveImpl sends as the period offset
        /// and what SetTimePeriod looks up.
        /// </summary>
        private Dictionary<int, string> _hardcodeTimeZones = new Dictionary<int, string>()
        {
            { -15,"(UTC-12) Линия перемены дат" }, { -14,"(UTC-11) Американское Самоа" }, { -13,"(UTC-10) Гавайи" }, { -12,"(UTC-9) Аляска" }, { -11,"(UTC-8) Тихоокеанское время (США)" },
            { -10,"(UTC-7) Горное время (США)" }, { -9,"(UTC-6) Ц. Америка, ц. время (США)" }, { -8,"(UTC-5) Восточное время (США и Канада)" }, { -7,"(UTC-4) Атлантическое время (Канада)" }, { -6,"(UTC-3) Бразилия, Буэнос-Айрес, Гренландия" },
            { -5,"(UTC-2) Среднеатлантическое время" }, { -4,"(UTC-1) Азорские о-ва, о-ва Зеленого Мыса" }, { -3,"(UTC+0) Дублин, Лиссабон, Лондон, Эдинбург" }, { -2,"(UTC+1) Берлин, Мадрид, Париж, Вена, Рим" }, { -1,"(UTC+2) Калининград, Киев, Рига" },
            { 0,"(UTC+3) Москва, Санкт-Петербург" }, { 1,"(UTC+4) Волгоград, Самара, Ижевск, страны Закавказья" }, { 2,"(UTC+5) Екатеринбург, Западный Казахстан" }, { 3,"(UTC+6) Омск" }, 
            { 4,"(UTC+7) Красноярск, Новосибирск, Томск" }, { 5,"(UTC+8) Иркутск, Улан-Удэ, Гонконг, Пекин" }, { 6,"(UTC+9) Якутск, Чита, Осака, Токио, Сеул" }, { 7,"(UTC+10) Владивосток, Хабаровск, Уссурийск" },
            { 8,"(UTC+11) Магадан, Южно-Сахалинск" },{ 9,"(UTC+12) Камчатское время, Анадырь, Окленд" },{ 10,"(UTC+13) Самоа, Тонга" }
        };

        /// <summary>
        /// Asks the view to open the system settings, where notifications for the app are turned on.
        /// </summary>
        public event EventHandler GotoSettings;

        public PushOptionsViewModel(IPushContentProvider pushContentProvider, IProfileContentProvider profileContentProvider, ISocialLinkContentProvider socialLinkContentProvider)
        {
            _pushContentProvider = pushContentProvider;
            _profileContentProvider = profileContentProvider;
            _socialLinkContentProvider = socialLinkContentProvider;
        }
       
        /// <summary>
        /// First throws if the table has no entry with key 0.
        /// </summary>
        private KeyValuePair<int, string> DefaultTimezone => HardcodeTimezones.First(x => x.Key == DEFAULT_TIMEZONE_KEY);

        public override string PageTitle => StringResources.PushOptions_PageTitle;

        public List<NotificationSettingsLine> NotificationSettingsLines
        {
            get { return _notificationSettingsLines; }
            set
            {
                _notificationSettingsLines = value;

                // Recomputes AnySmsEnabledOptions and pushes it to every line whenever the list is
                // replaced, by load or undo. The value must not be null here, because
                // SetupSmsHints enumerates it.
                SetupSmsHints();
                RaisePropertyChanged(() => NotificationSettingsLines);
            }
        }

        public Dictionary<int, string> HardcodeTimezones => _hardcodeTimeZones;

        public KeyValuePair<int, string> SelectedTimezone
        {
            get { return _selectedTimezone; }
            set
            {
                _selectedTimezone = value;
                RaisePropertyChanged(() => SelectedTimezone);
                RaisePropertyChanged(() => CustomSelectedTimezone);
                // Any assignment counts as a change, even one that selects the same entry;
                // SetTimePeriod clears the flag afterwards when it is the caller.
                _periodNeedUpdate = true;
                RaisePropertyChanged(() => CanSave);
            }
        }

        /// <summary>
        /// Integer view of the selected key for binding. Writing it goes through
        /// SetSelectedTimezoneByKey, so an unknown key still yields a valid entry.
        /// </summary>
        public int CustomSelectedTimezone
        {
            get
            {
				return SelectedTimezone.Key;
			}
            set
            {
                SetSelectedTimezoneByKey(value);
            }
        }

		public string PushOptionHint
		{
			get
			{
				// Without SMS-capable options the hint switches to the setup text; the
				// AnySmsEnabledOptions setter raises a change for this property.
				if (!AnySmsEnabledOptions)
				{
					return StringResources.SetupComfortableNotifications;
				}

				return StringResources.PushOptionHint;
			}
		}

		public void SetSelectedTimezoneByKey(int key)
		{
			// Unknown keys fall back to the dictionary's first enumerated entry, unlike
			// SetTimePeriod, which falls back to the key-0 default.
			SelectedTimezone = HardcodeTimezones.ContainsKey(key) ? HardcodeTimezones.FirstOrDefault(x => x.Key == key): HardcodeTimezones.First();  
        }

        public TimeSpan PushFrom
        {
            get { return _pushFrom; }
            set
            {
                _pushFrom = value;
                RaisePropertyChanged(() => PushFrom);
                RaisePropertyChanged(() => PushFromString);
                RaisePropertyChanged(() => PushTimes);
                // Only whole hours are later sent, so changing the minutes alone still sets the
                // flag but saves the same hours.
                _periodNeedUpdate = true;
                RaisePropertyChanged(() => (CanSave));
            }
        }

        public TimeSpan PushTo
        {
            get { return _pushTo; }
            set
            {
                _pushTo = value;
                RaisePropertyChanged(() => PushTo);
                RaisePropertyChanged(() => (PushToString));
                RaisePropertyChanged(() => PushTimes);
                _periodNeedUpdate = true;
                RaisePropertyChanged(() => (CanSave));
            }
        }

        /// <summary>
        /// Times render as hh:mm with an escaped colon, so 9 hours shows as 09:00.
        /// </summary>
        public string PushTimes => "c {0} до {1}".F(PushFrom.ToString("hh\\:mm"), PushTo.ToString("hh\\:mm"));

        public string PushFromString => "c {0}".F(PushFrom.ToString("hh\\:mm"));

        public string PushToString => "до {0}".F(PushTo.ToString("hh\\:mm"));

        public ContactDetailDecor MobileDetails
        {
            get { return _mobileDetails; }
            set
            {
                _mobileDetails = value;
                RaisePropertyChanged(() => MobileDetails);
            }
        }

        public ContactDetailDecor EmailDetails
        {
            get { return _emailDetails; }
            set
            {
                _emailDetails = value;
                RaisePropertyChanged(() => EmailDetails);
            }
        }

        public bool AnySmsEnabledOptions
        {
            get
            {
                return _anySmsEnabledOptions;
            }
            set
            {
                _anySmsEnabledOptions = value;
                RaisePropertyChanged(() => AnySmsEnabledOptions);
                RaisePropertyChanged(() => PushOptionHint);
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                _saveCommand = _saveCommand ?? new MvxCommand(DoSaveCommand);
                return _saveCommand;
            }
        }

        public ICommand UndoCommand
        {
            get
            {
                _undoCommand = _undoCommand ?? new MvxCommand(DoUndoCommand);
                return _undoCommand;
            }
        }

        /// <summary>
        /// True when any item value differs from the baseline or the period flag is set. The view
        /// is told to re-read it by the period setters, by item Value changes and after load, save
        /// or undo.
        /// </summary>
        public bool CanSave => SettingsChange() || _periodNeedUpdate;

        /// <summary>
        /// Lines are matched to baseline lines by Code, and a line with no match is ignored. Items
        /// are compared by index up to the baseline line's count, so both lines are expected to
        /// hold the same items. Example: if baseline item 2 is false and current item 2 is true,
        /// the loop returns true at that first difference.
        /// </summary>
        protected virtual bool SettingsChange()
        {
            if (NotificationSettingsLines == null || _initialNotificationSettingsLines == null)
            {
                return false;
            }

            foreach (var line in NotificationSettingsLines)
            {
                var settingsLine = _initialNotificationSettingsLines.FirstOrDefault(x => x.Code == line.Code);

                if (settingsLine == null)
                {
                    continue;
                }

                for (int i = 0; i < settingsLine.ItemsCount; i++)
                {
                    if (settingsLine[i].Value != line[i].Value)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        public ICommand OpenMailSettingsCommand
        {
            get
            {
                _openMailSettingsCommand = _openMailSettingsCommand ?? new MvxCommand(DoOpenMailSettingsCommand);
                return _openMailSettingsCommand;
            }
        }
        public ICommand OpenCabinetCommand
        {
            get
            {
                _openCabinet = _openCabinet ?? new MvxCommand(DoOpenCabinetCommand);
                return _openCabinet;
            }
        }

        public ICommand EditContactsCommand
        {
            get
            {
                _editContactsCommand = _editContactsCommand ?? new MvxCommand(DoEditContactsCommand);
                return _editContactsCommand;
            }
        }

        public virtual void DoEditContactsCommand()
        {
            ShowViewModel<ContactsViewModel>();
        }

        public ICommand GoToEditContactInfoCommand
        {
            get
            {
                _goToEditContactInfoCommand = _goToEditContactInfoCommand ?? new MvxCommand<string>(DoGoToEditContactInfoCommand);
                return _goToEditContactInfoCommand;
            }
        }

        private void DoGoToEditContactInfoCommand(string obj)
        {
            // Any parameter other than "Mobile", null included, means email. The choice is stored
            // in Settings before the edit screen opens.
            Settings.IsEmail = obj != "Mobile";
            if (Settings.IsEmail)
            {
                // The title depends on whether the current contact is confirmed, so the contact
                // details must already be loaded.
                ShowViewModel<EditContactInfoViewModel>(new
                {
                    title = (EmailDetails.IsConfirmed
                                                        ? StringResources.ProfileView_ChangeEmail
                                                        : StringResources.ProfileView_AddEmail)

                });
            }
            else
            {
                ShowViewModel<EditContactInfoViewModel>(new
                {
                    title = (MobileDetails.IsConfirmed
                                                       ? StringResources.ProfileView_ChangePhone
                                                       : StringResources.ProfileView_AddPhone)

                });
            }
        }

        private void DoOpenCabinetCommand()
        {
            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://lk.gosuslugi.ru/notification-setup");
        }

        private void DoOpenMailSettingsCommand()
        {
            ShowViewModel<MailSettingsViewModel>();
        }

        protected virtual void DoUndoCommand()
        {
            // The working list is rebuilt from the baseline rather than reusing it, so later edits
            // leave the baseline alone. The new lines need fresh handlers, and SetTimePeriod
            // receives a copy of the stored period and stores its own copy again.
            NotificationSettingsLines = CloneSettingsLines(_initialNotificationSettingsLines);
            AttachCanSaveHandlers(NotificationSettingsLines);
            SetTimePeriod(_initialPeriod?.DeepCopy());
        }

        private void AttachCanSaveHandlers(List<NotificationSettingsLine> lines)
        {
            foreach (var line in lines)
            {
                for (int i = 1; i < line.ItemsCount; i++)
                {
                    // A change of an item's Value makes the view re-read CanSave; other property
                    // changes are ignored.
                    line[i].PropertyChanged += (sender, args) =>
                    {
                        if (args.PropertyName == "Value")
                        {
                            RaisePropertyChanged(() => CanSave);
                        }
                    };
                }
            }
        }

        /// <summary>
        /// The command has no result, so the bool returned by SaveImpl is dropped here.
        /// </summary>
        protected async void DoSaveCommand()
        {
            await SaveImpl();
        }

        /// <summary>
        /// Returns false without contacting the server until both the working and the baseline
        /// lists exist.
        /// </summary>
        public virtual async Task<bool> SaveImpl()
        {
            if (NotificationSettingsLines != null && _initialNotificationSettingsLines != null)
            {
                // Collects only the entities of changed items, matched the same way as in
                // SettingsChange. Example: if one line has items 1 and 3 changed, two entities are
                // sent in one request.
                List<NotificationPlan> list = new List<NotificationPlan>();

                foreach (NotificationSettingsLine line in NotificationSettingsLines)
                {
                    NotificationSettingsLine settingsLine = _initialNotificationSettingsLines.FirstOrDefault(x => x.Code == line.Code);

                    if (settingsLine != null)
                    {
                        for (int i = 0; i < settingsLine.ItemsCount; i++)
                        {
                            if (settingsLine[i].Value != line[i].Value)
                            {
                                list.Add(line[i].Entity);
                            }
                        }
                    }
                }

                // Each failure path hides the indicator before returning false and leaves the
                // baseline and the flag unchanged, so the same edits can be saved again.
                ShowIndicator();

                if (list.Any())
                {
                    var result = await _pushContentProvider.SetNotificationSettings(list);

                    if (result == null || result.HasError)
                    {
                        HideIndicator();
                        return false;
                    }
                }

                if (_periodNeedUpdate)
                {
                    // Sends whole hours only: a range of 08:30 to 21:00 goes out as 8 and 21, with
                    // the selected key as the offset.
                    var result = await _pushContentProvider.SetNotificationPeriod(PushFrom.Hours, PushTo.Hours, SelectedTimezone.Key);

                    if (result == null || result.HasError)
                    {
                        HideIndicator();
                        return false;
                    }
                }

                // After success the current state becomes the baseline. The lines are cloned, and
                // SetTimePeriod is fed the saved values, which also truncates the shown times to
                // whole hours and clears the flag.
                _initialNotificationSettingsLines = CloneSettingsLines(NotificationSettingsLines);
                var returnData = new GetNotificationPeriodResponse { From = PushFrom.Hours, To = PushTo.Hours, Offset = SelectedTimezone.Key };
                SetTimePeriod(returnData);
                _periodNeedUpdate = false;

                RaisePropertyChanged(() => CanSave);
                HideIndicator();

                return true;
            }

            return false;
        }
        public void DetectPushNotification()
        {
            var pushService = Mvx.Resolve<IPushDataService>();

            // Nothing happens while push is enabled. On iOS the system permission is requested
            // only once, tracked in Settings, and the plugin popup is shown after that. Other
            // platforms show a confirm dialog whose choice is reported as a metrics event and
            // whose OK opens the app settings.
            if (pushService.IsPushNotificationEnable == false)
            {
                if (Mvx.Resolve<ITargetPlatform>().IsIosPlatform() &&
                    Settings.NotificationsPermissionRequested == false)
                {
                    pushService.RequestNotificationPermission();
                    Settings.NotificationsPermissionRequested = true;
                }
                else
                {
                    if (Mvx.Resolve<ITargetPlatform>().IsIosPlatform())
                    {
                        Mvx.Resolve<IPermissionPopupPlugin>().ShowPopup(PermissionType.Notification);
                    }
                    else
                    {
                        Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfigExtended
                        {
                            Message = StringResources.NotificationsDisabled,
                            CancelText = StringResources.Close,
                            OkText = StringResources.ToSettings,
                            UseOkBoldStyle = true,
                            OnAction = ok =>
                            {
                                ReportMetricaEvent(MetrikaEvents.EnablePushNotificationsPopup,
                                    ok ? MetrikaEvents.Params.GoToPushNotificationsSettings
                                        : MetrikaEvents.Params.ClosePopup,
                                    MetrikaEvents.Params.UserChoice);
                                if (ok)
                                {
                                    CrossPermissions.Current.OpenAppSettings();
                                }
                            }
                        });
                    }
                }
            }
        }

        public override async void Activated()
        {
            base.Activated();
            DetectPushNotification();

            // Data loads only while no lines exist, so later activations, such as returning from
            // contact editing, keep the current edits.
            if (NotificationSettingsLines == null)
            {
                // All five requests start at once. The indicator covers only the first three; the
                // other two are awaited afterwards.
                var tskPeriod = _pushContentProvider.GetNotificationPeriod();
                var tskSettings = _pushContentProvider.GetNotificationSettings();
                var profileConfig = _profileContentProvider.GetConfig();
                var tskSocialTypes = _socialLinkContentProvider.GetSocialList(Session.Instance.UserId);
                var tskContacts = _profileContentProvider.GetContactsData(Settings.ValnozoOid);

                ShowIndicator();
                await Task.WhenAll(tskPeriod, tskSettings, profileConfig);
                HideIndicator();

                var periodResponse = await tskPeriod;
                var settingsResponse = await tskSettings;
                var contactsResponse = await tskContacts;
                var profileConfigResponse = await profileConfig;
                var avaliableSocialsResponse = await tskSocialTypes;

                // The contacts response is part of this check too. Passing Activated lets the
                // helper retry the whole load.
                if (CheckManyServiceResponse(true, null, Activated, CommonStrings.ServiceNotAvailable_NotificationEdit,
                    periodResponse, settingsResponse, profileConfigResponse, avaliableSocialsResponse, contactsResponse))
                {
                    // Contacts come first, then the period, then the lines, whose setter computes
                    // the SMS hint.
                    SetMobileAndEmailDetails(contactsResponse.Data);
                    SetTimePeriod(periodResponse.Data);
                    SetSettings(settingsResponse.Data, GetAvaliableSocials(profileConfigResponse.Data.Social, avaliableSocialsResponse.Data));
                    DataLoaded();
                }
            }
        }

        private void SetMobileAndEmailDetails(PersonalDataContactsResult contacts)
        {
            // Takes the first mobile entry. It counts as confirmed only when its status equals
            // "verified" in any letter case. A missing list, a missing entry or an empty status
            // yields an unconfirmed detail without an address.
            var mobileVerifid = contacts.Elements?.Find(x => x.ContactType == PersonalContactType.Mobile);
            if (mobileVerifid != null && !string.IsNullOrEmpty(mobileVerifid.Verifed))
                MobileDetails = new ContactDetailDecor(
                        new ContactDetail
                        {
                            Confirmed = mobileVerifid.Verifed.ToLower().Equals("verified"),
                            Address = mobileVerifid.Value
                        },
                        NotificationType.Sms);
            else
            {
                MobileDetails = new ContactDetailDecor(new ContactDetail { Confirmed = false }, NotificationType.Sms);
            }

            var emailVerifid = contacts.Elements?.Find(x => x.ContactType == PersonalContactType.Email);
            if (emailVerifid != null && !string.IsNullOrEmpty(emailVerifid.Verifed))
                EmailDetails = new ContactDetailDecor(
                    new ContactDetail
                    {
                        Confirmed = emailVerifid.Verifed.ToLower().Equals("verified"),
                        Address = emailVerifid.Value
                    }, NotificationType.Email);
            else
                EmailDetails = new ContactDetailDecor(new ContactDetail { Confirmed = false }, NotificationType.Email);
        }

        private void SetSettings(GetNotificationSettingsResponse data, List<string> avaliableSocials)
        {
            // OrderByDescending on a bool puts status-code lines first; because LINQ sorting is
            // stable, the server order is kept within each group.
            NotificationSettingsLines = data.Plan.Select(p => new NotificationSettingsLine(p, p.NotificationEventType.AllowedTransports, avaliableSocials, p.NotificationEventType.FixedTransports))
                                                            .OrderByDescending(x => x.IsStatusCodeLine)
                                                            .ToList();

            // The baseline is cloned before the handlers are attached, so only the working list
            // raises CanSave.
            _initialNotificationSettingsLines = CloneSettingsLines(NotificationSettingsLines);

            AttachCanSaveHandlers(NotificationSettingsLines);
        }

        /// <summary>
        /// Keeps the channels that appear in the comma-separated config and whose element is Active
        /// with an empty Code. Example: config "x,y" with active elements for x and z gives a list
        /// holding only x. An empty config or a null list gives an empty list.
        /// </summary>
        private List<string> GetAvaliableSocials(string socConfig, SocialList socList)
        {
            if (!string.IsNullOrEmpty(socConfig) && socList != null && socList.Elements?.Count != 0)
            {
                var socConfSplitted = socConfig.Split(',');
                return socList.Elements?
                    .Where(element =>
                        element.Status == SocialStatus.Active
                        && string.IsNullOrEmpty(element.Code)
                        && socConfSplitted.Contains(element.Channel)).Select(x => x.Channel).ToList();
            }

            return new List<string>();
        }

        private List<NotificationSettingsLine> CloneSettingsLines(List<NotificationSettingsLine> originalSettings)
        {
            if (originalSettings != null)
            {
                // Builds new line objects from each line's Plan and transport lists; a null source
                // gives an empty list.
                return originalSettings.Select(x => new NotificationSettingsLine(x.Plan, x.AllowedTransports, x.AvaliableSocials, x.FixedTransports)).ToList();
            }

            return new List<NotificationSettingsLine>();
        }

        private void SetupSmsHints()
        {
            // True when any line shows push-and-SMS or has an editable first item; every line gets
            // the same value.
            AnySmsEnabledOptions = _notificationSettingsLines.Any(x => x.IsEnabledPushAndSmsVisible || x.FirstItem.IsEditAllowed);

            foreach (var line in NotificationSettingsLines)
            {
                line.AnySmsEnabledOptions = AnySmsEnabledOptions;
            }
        }

        protected void SetTimePeriod(GetNotificationPeriodResponse data)
        {
            // Minutes are always zero because the period is kept in whole hours. Example: From 22
            // and To 7 show as 22:00 and 07:00.
            PushFrom = new TimeSpan(data.From, 0, 0); PushTo = new TimeSpan(data.To, 0, 0);
            // Unknown offsets fall back to the key-0 default.
            SelectedTimezone = HardcodeTimezones.ContainsKey(data.Offset) ? HardcodeTimezones.First(x => x.Key == data.Offset) : DefaultTimezone;
            
            // Must come after the setters above, which each set the flag; otherwise loading or
            // undo would enable saving.
            _periodNeedUpdate = false;
            // data must not be null. The copy keeps undo independent of the object passed in.
            _initialPeriod = data.DeepCopy();
            RaisePropertyChanged(() => CanSave);
        }
    }
}
