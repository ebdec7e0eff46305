/*
 * Drives the business version of the push-notification settings screen. On activation it starts
 * three requests at once: the notification time period, the per-event notification settings and
 * the organization info. It then applies each result in turn. The settings become lines with three
 * transport slots each, and a deep copy of them is kept as a baseline. Change detection, undo and
 * save all compare the current lines against that baseline. The organization's email contact feeds
 * several computed display properties, which are refreshed together through UpdateProperties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Business.ViewModels.Entities.NotificationSettings;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities.NotificationSettings;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Pushes;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels.Profile
{
    /// <summary>
    /// Adds two things to the shared push options model: the organization email status and
    /// notification lines grouped per event type.
    /// </summary>
    public class PushOptionsViewModel_Business : PushOptionsViewModel
    {
        private readonly IOrganizationsContentProvider _organizationsContentProvider;
        /// <summary>
        /// Baseline snapshot of the lines as last loaded or saved. It is a deep copy, so edits to
        /// the bound lines never reach it. While it is null, SettingsChange reports no change and
        /// SaveImpl succeeds without sending anything.
        /// </summary>
        private List<BusinessNotificationSettingsLine> _initialNotificationSettingsLines;        

        private List<BusinessNotificationSettingsLine> _notificationSettingsLines;
        public List<BusinessNotificationSettingsLine> NotificationSettingsLines
        {
            get => _notificationSettingsLines;
            // After notifying, the setter flags the final element as IsLastInList. A null or empty
            // list leaves every flag untouched.
            set
            {
                _notificationSettingsLines = value;
                RaisePropertyChanged(() => NotificationSettingsLines);
                var lastLine = NotificationSettingsLines?.LastOrDefault();
                if (lastLine != null)
                {
                    lastLine.IsLastInList = true;
                }
            }
        }

        /// <summary>
        /// The organization's first contact of type Email. It stays null until the organization
        /// response is applied, and also stays null when the organization has no email contact.
        /// </summary>
        private OrgContact _orgEmail;

        public override string PageTitle => StringResources_Business.Push_Option_Page_Title;

        public ContactState OrganisationEmailState
        {
            // Null contact or an unlisted state gives Undefined. Verified or NotVerified with
            // VerifyingInProcess set shows as Verifying, so a NotVerified contact mid-verification
            // reads as Verifying.
            get
            {
                switch (_orgEmail?.State)
                {
                    case ContactState.Verified:
                        return _orgEmail.VerifyingInProcess ? ContactState.Verifying : ContactState.Verified;
                    case ContactState.NotVerified:
                        return _orgEmail.VerifyingInProcess ? ContactState.Verifying : ContactState.NotVerified;
                    case ContactState.Verifying:
                        return ContactState.Verifying;
                }
                return ContactState.Undefined;
            }
        }

        private MvxCommand _organisationEmailHelp;
        public ICommand ShowOrganisationEmailHelpCommand
        {
            get
            {
                // Created on first access and reused afterwards.
                _organisationEmailHelp = _organisationEmailHelp ?? new MvxCommand(GoToOrganisationEmailHelpCommand);
                return _organisationEmailHelp;
            }
        }
        public string OrganisationEmailTitle
        {
            get
            {
                // The unconfirmed title appears only for a contact that has a value and is
                // NotVerified. Otherwise, including when there is no email at all, the confirmed
                // title is used.
                if (_orgEmail != null && _orgEmail.Value.HasValue())
                {
                    if (_orgEmail.State == ContactState.NotVerified)
                    {
                        return StringResources_Business.Email_Unconfirmed_Title;
                    }
                }
                return StringResources_Business.Email_Confirmed_Title;
            }
        }
        public string OrganizationEmail
        {
            get
            {
                if (_orgEmail != null)
                {
                    // While the contact is unverified and either verification is running or
                    // VerifyingState is null, this shows Value, falling back to
                    // VerifyingProcessState when Value is null.
                    if (_orgEmail.State == ContactState.NotVerified &&
                        (_orgEmail.VerifyingInProcess || _orgEmail.VerifyingState == null))
                    {
                        return _orgEmail.Value ?? _orgEmail.VerifyingProcessState;
                    }
                }
                // In every other case it shows the value, or the empty-email placeholder when
                // there is no contact or no value.
                return _orgEmail?.Value ?? StringResources_Business.Org_Email_Empty;
            }
        }
        public bool IsEmailConfirmed => HasEmail && _orgEmail?.State == ContactState.Verified;
        public bool HasEmail => !String.IsNullOrEmpty(_orgEmail?.Value);
        public string WhileNotConfirmedHint => HasEmail
            ? StringResources_Business.Push_Option_While_Not_Confirmed_Email
            : StringResources_Business.Push_Option_While_Not_Specified_Email;
        public string WhyEmailHint
        {
            get
            {
                if (!HasEmail)
                {
                    return StringResources_Business.Email_Not_Help;
                }

                // OrganisationEmailState turns NotVerified into Verifying when VerifyingInProcess
                // is set. So this help text appears only for an unverified email that has no
                // verification running and no VerifyingState. Everything else gets an empty
                // string.
                if (_orgEmail?.VerifyingState == null 
                    && HasEmail 
                    && OrganisationEmailState == ContactState.NotVerified)
                {
                    return StringResources_Business.Email_Unconfirmed_Help;
                }
                return string.Empty;
            }
        }

        private bool _emailVisible;
        public bool EmailVisible => _emailVisible;

        private bool _notificationHintVisible;
        public bool NotificationHintVisible => _notificationHintVisible;

        /// <summary>
        /// Only stores the two flags. No change notification is raised for EmailVisible or
        /// NotificationHintVisible.
        /// </summary>
        public void Init(bool emailVisible, bool notificationHintVisible)
        {
            _emailVisible = emailVisible;
            _notificationHintVisible = notificationHintVisible;
        }

        public string GroupAccessText => StringResources_Business.Push_Option_Setup_Your_Own;

        public PushOptionsViewModel_Business(IPushContentProvider pushContentProvider,
            IOrganizationsContentProvider organizationsContentProvider, SolnoLor.ContentProviders.IProfileContentProvider profileContentProvider, ISocialLinkContentProvider socialLinkContentProvider) :
            base(pushContentProvider, profileContentProvider, socialLinkContentProvider)
        {
            _organizationsContentProvider = organizationsContentProvider;
        }

        /// <summary>
        /// Pairs each current line with its baseline line by Code and compares the Value of slots
        /// 0, 1 and 2. It returns true at the first difference. A line with no baseline counterpart
        /// is ignored.
        /// </summary>
        protected override bool SettingsChange()
        {
            if (NotificationSettingsLines != null && _initialNotificationSettingsLines != null)
            {               
                foreach (var line in NotificationSettingsLines)
                {
                    var initialLine =
                        _initialNotificationSettingsLines.FirstOrDefault(x => x.Code == line.Code);
                    if (initialLine != null)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (initialLine[i].Value != line[i].Value)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        protected override void DoUndoCommand()
        {
            // Takes a fresh deep copy so the baseline stays separate from later edits. The copied
            // slot objects are new, so the Value handlers must be attached to them again, and that
            // happens before the base undo runs.
            NotificationSettingsLines = SerializeHelper.DeepCopy(_initialNotificationSettingsLines);
            SetNotificationSettingsLines(NotificationSettingsLines);
            base.DoUndoCommand();
        }

        public override async void Activated()
        {
            // All three requests start before any await, so they run concurrently. Their results
            // are then handled in a fixed order.
            ShowIndicator();

            var periodTask = _pushContentProvider.GetNotificationPeriod();
            var settingsTask = _pushContentProvider.GetNotificationSettingsBusiness();
            var organisationTask = _organizationsContentProvider.GetOrgInfo(Settings.UserOrganization.Oid, Settings.UserOrganization.BranchOid);           
            try
            {
                var periodResponse = await periodTask;
                // Activated is passed to CheckServiceResponse as the callback for a failed
                // response. A failed period or settings response skips only that step, and the
                // remaining responses are still applied.
                if (CheckServiceResponse(periodResponse, Activated, CommonStrings.ServiceNotAvailable_NotificationEdit))
                {
                    var p = periodResponse.Data;
                    SetTimePeriod(p);
                }

                var settingsResponse = await settingsTask;
                if (CheckServiceResponse(settingsResponse, Activated, CommonStrings.ServiceNotAvailable_NotificationEdit))
                {
                    var data = settingsResponse.Data;
                    SetSettings(data);
                }

                var organisationResponse = await organisationTask;
                if (CheckServiceResponse(organisationResponse, Activated))
                {
                    var organization = organisationResponse.Data;
                    // The email-related properties are computed getters, so they are notified
                    // after the contact is replaced.
                    _orgEmail = organization.Contacts.Elements.FirstOrDefault(x => x.ContactType == OrgContactType.Email);
                    UpdateProperties();
                }
            }
            finally
            {
                // Runs even when an await throws, so the indicator is always hidden.
                HideIndicator();
            }
        }

        private void UpdateProperties()
        {
            RaisePropertyChanged(() => IsEmailConfirmed);
            RaisePropertyChanged(() => HasEmail);
            RaisePropertyChanged(() => WhileNotConfirmedHint);
            RaisePropertyChanged(() => WhyEmailHint);
            RaisePropertyChanged(() => OrganisationEmailState);
            RaisePropertyChanged(() => OrganisationEmailTitle);
            RaisePropertyChanged(() => OrganizationEmail);
        }

        private void SetSettings(GetNotificationSettingsBusinessResponse data)
        {
            // A plan is kept only when its event type has at least one allowed transport; "?.Any()
            // == true" drops plans whose type or transports are null. OrderByDescending is a
            // stable sort, so status-code lines move to the front and the other lines keep their
            // server order.
            NotificationSettingsLines = data.Plan
              .Where(plan => plan.NotificationEventType?.AllowedTransports?.Any() == true)
              .Select(plan => new BusinessNotificationSettingsLine(plan, plan.NotificationEventType.AllowedTransports))
              .OrderByDescending(x => x.IsStatusCodeLine).ToList();


            // The baseline is copied after the setter runs, so IsLastInList is already set in both
            // lists.
            _initialNotificationSettingsLines = SerializeHelper.DeepCopy(NotificationSettingsLines);
            SetNotificationSettingsLines(NotificationSettingsLines);
        }

        private void SetNotificationSettingsLines(List<BusinessNotificationSettingsLine> settings)
        {
            // Every slot's Value change must re-raise CanSave, so all three slots of each line get
            // a handler.
            foreach (var line in settings)
            {
                line.FirstItem.PropertyChanged += OnFirstItemPropertyChanged;
                line.SecondItem.PropertyChanged += OnSecondItemPropertyChanged;
                line.ThirdItem.PropertyChanged += OnThirdItemPropertyChanged;
            }
        }

        public override async Task<bool> SaveImpl()
        {
            if (NotificationSettingsLines == null || _initialNotificationSettingsLines == null)
            {
                return true;
            }

            List<NotificationPlan> saveItems = new List<NotificationPlan>();
            // Each slot whose Value differs from its baseline slot contributes its own Entity. For
            // example, a line with only slot 1 changed adds one plan, and a line with slots 0 and
            // 2 changed adds two.
            foreach (var line in NotificationSettingsLines)
            {
                var initialLine =
                        _initialNotificationSettingsLines.FirstOrDefault(x => x.Code == line.Code);

                if (initialLine != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (initialLine[i].Value != line[i].Value)
                        {
                            saveItems.Add(line[i].Entity);
                        }
                    }
                }
            }

            // There are at most two requests: settings only if something changed, and period only
            // if flagged.
            var tasksToRun = new List<Task>(2);

            Task<BaseServiceResponse> settingsTask = null;
            if (saveItems.Any())
            {
                settingsTask = _pushContentProvider.SetNotificationSettingsBusiness(NotificationSettingsBusiness.CreateFormPlan(saveItems));
                tasksToRun.Add(settingsTask);
            }

            Task<BaseServiceResponse> periodTask = null;

            if (_periodNeedUpdate)
            {
                periodTask = _pushContentProvider.SetNotificationPeriod(PushFrom.Hours, PushTo.Hours, SelectedTimezone.Key);
                tasksToRun.Add(periodTask);
            }

            ShowIndicator();

            // With an empty list, WhenAll completes at once and nothing is sent.
            await Task.WhenAll(tasksToRun);

            HideIndicator();

            // The settings result is checked before the period result, and the first failure
            // returns false. Nothing below then runs, so the baseline and the period flag still
            // mark the edits as unsaved.
            if (settingsTask != null)
            {
                var response = await settingsTask;
                if (!CheckServiceResponse(response, DoSaveCommand, CommonStrings.ServiceNotAvailable_NotificationEdit))
                {
                    return false;
                }
            }

            if (periodTask != null)
            {
                var response = await periodTask;
                if (!CheckServiceResponse(response, DoSaveCommand, CommonStrings.ServiceNotAvailable_NotificationEdit))
                {
                    return false;
                }
            }

            // On success the current state becomes the new baseline. The saved hours and timezone
            // are applied through SetTimePeriod, and CanSave is notified so it is evaluated again.
            _initialNotificationSettingsLines = SerializeHelper.DeepCopy(NotificationSettingsLines);
            SetTimePeriod(new GetNotificationPeriodResponse() { From = PushFrom.Hours, To = PushTo.Hours, Offset = SelectedTimezone.Key });
            _periodNeedUpdate = false;
            RaisePropertyChanged(() => CanSave);
            return true;
        }

        public override void DoEditContactsCommand()
        {
            // An absent contact sends an empty verification id. The value comes from
            // OrganizationEmail only when the contact has a Value, so the empty-email placeholder
            // is never passed on. The state goes through the OrganisationEmailState mapping.
            ShowViewModel<EditEmailViewModel>(new
            {
                verificationProcessId = _orgEmail?.VerifyingProcessState ?? string.Empty,
                value = (_orgEmail?.Value != null ? OrganizationEmail : string.Empty),
                state = OrganisationEmailState,
                etag = _orgEmail?.ETag
            });
        }

        private void GoToOrganisationEmailHelpCommand()
        {
            // Opens the support question identified by HardFaqLinks.PodtverzhdeniePochty.
            ShowViewModel<SupportQuestionDetailsViewModel>(new { questionId = HardFaqLinks.PodtverzhdeniePochty });
        }

        private void OnFirstItemPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            // Only Value changes matter for saving. Notifications for other properties are
            // ignored.
            if (e.PropertyName == nameof(NotificationPlanDecor.Value))
            {
                RaisePropertyChanged(() => CanSave);
            }
        }

        private void OnSecondItemPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            // Same rule as the first slot's handler: only a Value change re-raises CanSave.
            if (e.PropertyName == nameof(NotificationPlanDecor.Value))
            {
                RaisePropertyChanged(() => CanSave);
            }
        }

        private void OnThirdItemPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            // Same rule for the third slot: other property notifications leave CanSave alone.
            if (e.PropertyName == nameof(NotificationPlanDecor.Value))
            {
                RaisePropertyChanged(() => CanSave);
            }
        }
    }
}
