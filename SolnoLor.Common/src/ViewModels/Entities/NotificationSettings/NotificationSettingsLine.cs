/*
 * Builds one row of the notification settings screen for a single plan event type. The constructor
 * turns the plan's selected transports and the allowed and fixed transport lists into three column
 * items for SMS, email and push. SMS and push work as a pair, so switching one through
 * IsEnabledPush, FirstItemValue or ThirdItemValue flips the other when that one is editable.
 * Switches are reported to analytics through IMetrica, with the line's Code as the parameter key.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json;
using SolnoLor.Common.Extensions;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Pushes;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Entities.Base;
using System.Windows.Input;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Entities.NotificationSettings
{
    public class NotificationSettingsLine : MvxNotifyPropertyChanged
    {
        readonly IMetrica _metrica;

        #region METRICA EVENTS

        /// <summary>
        /// Event type codes that get their own localized titles; the first three also mark a line
        /// as a status line.
        /// </summary>
        const string ORDER_STATUS = "ORDER_STATUS";
        const string PAYMENT_STATUS = "PAYMENT_STATUS";
        const string EQUEUE_NOTIF = "EQUEUE_NOTIF";
        const string GEPS = "GEPS";

        #endregion

        #region CONSTANTS

        const NotificationType FIRST_COLUMN_SETTING = NotificationType.Sms;
        const NotificationType SECOND_COLUMN_SETTING = NotificationType.Email;
        const NotificationType THIRD_COLUMN_SETTING = NotificationType.Push;

        #endregion

        #region CONSTRUCTOR

        public NotificationSettingsLine(Plan plan, List<NotificationType> allowedTransports, List<string> avaliableSocials, List<NotificationType> fixedTransports)
        {
            // Resolved from the MvvmCross container at construction, so the service must be
            // registered before any line is created.
            _metrica = Mvx.Resolve<IMetrica>();

            if (plan != null)
            {
                Plan = plan;
            }

            AvaliableSocials = avaliableSocials;
            AllowedTransports = allowedTransports;
            FixedTransports = fixedTransports;

            // Code and the fallback title come from the plan's event type. Code then keys every
            // analytics parameter and the Title lookup.
            Code = Plan.NotificationEventType.Code;
            _title = Plan.NotificationEventType.Name;

            // SMS counts as on only when it is selected and push is not, so a plan selecting both
            // starts with SMS off and push on. A transport is locked only when both lists are
            // given and contain it. Visibility is true when it is fixed but not allowed: SMS fixed
            // and absent from the allowed list gives editable and visible, while SMS in both lists
            // gives locked and hidden.
            FirstItem = new NotificationPlanDecor
            {
                NotificationEventTypeCode = Code,
                Value = Plan.SelectedTransports.Any(x => x == FIRST_COLUMN_SETTING) && Plan.SelectedTransports.All(x => x != NotificationType.Push),
                TransportCode = NotificationType.Sms,
                IsEditAllowed = allowedTransports == null || fixedTransports == null || !allowedTransports.Contains(NotificationType.Sms) || !fixedTransports.Contains(NotificationType.Sms),
                Visibility = fixedTransports != null && fixedTransports.Contains(NotificationType.Sms) && (allowedTransports == null || !allowedTransports.Contains(NotificationType.Sms)),
                NotAllowedAlertString = StringResources.NotificationSettingLine_SmsAlert,
            };

            SecondItem = new NotificationPlanDecor
            {
                NotificationEventTypeCode = Code,
                Value = Plan.SelectedTransports.Any(x => x == SECOND_COLUMN_SETTING),
                TransportCode = NotificationType.Email,
                IsEditAllowed = allowedTransports == null || fixedTransports == null || !allowedTransports.Contains(NotificationType.Email) || !fixedTransports.Contains(NotificationType.Email),
                Visibility = fixedTransports != null && fixedTransports.Contains(NotificationType.Email) && (allowedTransports == null || !allowedTransports.Contains(NotificationType.Email)),
                NotAllowedAlertString = StringResources.NotificationSettingLine_EmaiLAlert,
            };

            // Push reads straight from the selection and, unlike the other two columns, has no
            // alert text.
            ThirdItem = new NotificationPlanDecor
            {
                NotificationEventTypeCode = Code,
                Value = Plan.SelectedTransports.Any(x => x == NotificationType.Push),
                TransportCode = NotificationType.Push,
                Visibility = fixedTransports != null && fixedTransports.Contains(NotificationType.Push) && (allowedTransports == null || !allowedTransports.Contains(NotificationType.Push)),

                IsEditAllowed = allowedTransports == null || fixedTransports == null || !allowedTransports.Contains(NotificationType.Push) || !fixedTransports.Contains(NotificationType.Push)
            };
            // Raised after all three items exist, since both derived properties read FirstItem and
            // ThirdItem.
            RaisePropertyChanged(() => IsEnabledPush);
            RaisePropertyChanged(() => IsEnabledPushAndSmsVisible);
        }

        #endregion

        #region PROPERTIES
        public bool AnySmsEnabledOptions { get; set; }

        /// <summary>
        /// Indexes 0 to 5 return the items in column order; any other index returns null instead of
        /// throwing.
        /// </summary>
        public NotificationPlanDecor this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return FirstItem;
                    case 1:
                        return SecondItem;
                    case 2:
                        return ThirdItem;
                    case 3:
                        return FourthItem;

                    case 4:
                        return FifthItem;

                    case 5:
                        return SixItem;

                    default:
                        return null;
                }
            }
        }

        const int FixedItems = 3;

        /// <summary>
        /// Three fixed columns plus one per social item, so two social notifications give 5.
        /// </summary>
        [JsonIgnore]
        public int ItemsCount => 
            FixedItems + SocialNotifications.Count;

        /// <summary>
        /// JsonIgnore keeps these lists and the derived flags out of Newtonsoft serialization,
        /// while Plan, SocialNotifications, the items, Code and Title are written.
        /// </summary>
        [JsonIgnore]
		public List<NotificationType> AllowedTransports { get; set; }

        [JsonIgnore]
        public List<NotificationType> FixedTransports { get; set; }

        [JsonIgnore]
        public List<string> AvaliableSocials { get; set; }

        public Plan Plan { get; set; }

        public List<NotificationPlanDecor> SocialNotifications = new List<NotificationPlanDecor>();


        /// <summary>
        /// True only when SMS and push are both off and both editable, which is when the offer to
        /// turn one of them on is shown.
        /// </summary>
        [JsonIgnore]
        public bool IsEnabledPushAndSmsVisible => !FirstItem.Value && !ThirdItem.Value && SwitchPushAndSms;

        /// <summary>
        /// Reads as on only when push is on and editable, so a locked push that is selected still
        /// shows as off.
        /// </summary>
        [JsonIgnore]
        public bool IsEnabledPush
        {
            get { return ThirdItem.Value && ThirdItem.IsEditAllowed; }
            // The analytics event is sent only when the requested state is permitted for the item
            // it turns on, yet ThirdItem.Value is set in every case. SMS takes the opposite value
            // only when it is editable. Only IsEnabledPush is announced here, so callers refresh
            // the other derived properties themselves.
            set
            {
                if ((value && ThirdItem.IsEditAllowed) || (!value && FirstItem.IsEditAllowed))
                {
                    this.ReportMetricaEvent(MetrikaEvents.PushNotificationChanged,
                        value.BoolToSring(MetrikaEvents.Params.TurnOnPush, MetrikaEvents.Params.TurnOnSms), Code);
                }
                ThirdItem.Value = value;
                if (FirstItem.IsEditAllowed)
                {
                    FirstItem.Value = !value;
                }

                RaisePropertyChanged(() => IsEnabledPush);
            }
        }

        [JsonIgnore]
        public bool SwitchPushAndSms => FirstItem.IsEditAllowed && ThirdItem.IsEditAllowed;

        [JsonIgnore]
        public bool IsPushSmsContentVisible => !FirstItem.IsEditAllowed && !ThirdItem.IsEditAllowed;

        /// <summary>
        /// Hint text appears only when SMS options exist, SMS is locked and the enable offer is
        /// hidden; otherwise an empty string leaves the label blank.
        /// </summary>
        [JsonIgnore]
        public string SmsHint => AnySmsEnabledOptions && !FirstItem.IsEditAllowed && !IsEnabledPushAndSmsVisible
            ? StringResources.SmsNotAllowed
            : string.Empty;

        /// <summary>
        /// Created on first read, and the same instance is returned afterwards.
        /// </summary>
        [JsonIgnore]
        public ICommand EnabledPushSmsCommand => _enablePushSmsCommand ??
                                                 (_enablePushSmsCommand = new MvxCommand(DoEnabledPushSmsCommand));
        #endregion

        #region METHODS

        /// <summary>
        /// Nothing is sent when eventName fails HasValue. The single parameter is keyed by
        /// parameterName, which callers here pass as the line's Code, with the chosen transport
        /// string as its value.
        /// </summary>
        protected void ReportMetricaEvent(string eventName, string singleParameterValue, string parameterName = "parameter")
        {
            if (eventName.HasValue())
            {
                var parameter = new MetricaParameter();
                parameter.Parameters.Add(parameterName, singleParameterValue);
                _metrica.ReportEvent(eventName, parameter);
            }
        }

        /// <summary>
        /// Reports a generic turn-on event, then turning push on through IsEnabledPush may report a
        /// second, more specific one. IsEnabledPushAndSmsVisible is raised last, so the enable
        /// offer disappears once push is on.
        /// </summary>
        private void DoEnabledPushSmsCommand()
        {
            ReportMetricaEvent(MetrikaEvents.PushNotificationChanged, MetrikaEvents.Params.TurnOn, Code);

            IsEnabledPush = true;
            RaisePropertyChanged(() => IsEnabledPush);
            RaisePropertyChanged(() => IsEnabledPushAndSmsVisible);
        }

        private NotificationPlanDecor GetSocialItemByIndex(int index) =>
            SocialNotifications.Count > index
                ? SocialNotifications[index]
                : null;

        #endregion

        #region COMMANDS

        ICommand _enablePushSmsCommand;

        #endregion

        #region FIRST LINE PARAMETERS

        public NotificationPlanDecor FirstItem { get; set; }
        public NotificationPlanDecor SecondItem { get; set; }
        public NotificationPlanDecor ThirdItem { get; set; }
        public NotificationPlanDecor FourthItem { get; set; }
        public NotificationPlanDecor FifthItem { get; set; }
        public NotificationPlanDecor SixItem { get; set; }

        /// <summary>
        /// Unlike IsEnabledPush, this setter reports and applies the change without checking
        /// whether SMS itself is editable. Push takes the opposite value only when it is editable,
        /// so setting true with push editable gives SMS on and push off. Both values are announced.
        /// </summary>
        public bool FirstItemValue
        {
            get { return FirstItem.Value; }
            set
            {
                this.ReportMetricaEvent(MetrikaEvents.PushNotificationChanged, value.BoolToSring(
                    MetrikaEvents.Params.TurnOnSms, MetrikaEvents.Params.TurnOnPush), Code);
                FirstItem.Value = value;

                if (ThirdItem.IsEditAllowed)
                {
                    ThirdItem.Value = !value;
                }

                RaisePropertyChanged(() => FirstItemValue);
                RaisePropertyChanged(() => ThirdItemValue);
            }
        }
        /// <summary>
        /// Mirrors FirstItemValue with push leading: setting true turns SMS off if SMS is editable.
        /// </summary>
        public bool ThirdItemValue
        {
            get { return ThirdItem.Value; }
            set
            {
                this.ReportMetricaEvent(MetrikaEvents.PushNotificationChanged, value.BoolToSring(
                    MetrikaEvents.Params.TurnOnPush, MetrikaEvents.Params.TurnOnSms), Code);

                ThirdItem.Value = value;

                if (FirstItem.IsEditAllowed)
                {
                    FirstItem.Value = !value;
                }

                RaisePropertyChanged(() => FirstItemValue);
                RaisePropertyChanged(() => ThirdItemValue);
            }
        }

        public string Code { get; private set; }

        private string _title;

        /// <summary>
        /// The four known codes map to localized resource strings and ignore any assigned title.
        /// Other codes return the event type name from the constructor, or a value assigned later.
        /// </summary>
        public string Title
        {
            get
            {
                switch (Code)
                {
                    case ORDER_STATUS:
                        return StringResources.NotificationStatusName_Orders;
                    case PAYMENT_STATUS:
                        return StringResources.NotificationStatusName_Payments;
                    case EQUEUE_NOTIF:
                        return StringResources.NotificationStatusName_Appointments;
                    case GEPS:
                        return StringResources.NotificationStatusName_Geps;
                    default:
                        return _title;
                }
            }
            set
            {
                _title = value;
            }
        }

        /// <summary>
        /// GEPS has its own title but is not counted as a status line.
        /// </summary>
        public bool IsStatusCodeLine
        {
            get
            {
                switch (Code)
                {
                    case ORDER_STATUS:
                        return true;
                    case PAYMENT_STATUS:
                        return true;
                    case EQUEUE_NOTIF:
                        return true;
                    default:
                        return false;
                }
            }
        }

        #endregion
    }
}
