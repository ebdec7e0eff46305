/*
 * Builds one notification-settings row from a plan. It takes the event code and title from the
 * plan's event type and creates three transport toggles, for SMS, email and push. Each toggle is
 * checked when the plan's selected transports include that transport. SMS editing is blocked,
 * email is editable only when allowedTransports contains Email, and push is always editable.
 */
using System.Collections.Generic;
using SolnoLor.Common.ViewModels.Entities.NotificationSettings;
using SolnoLor.Entities.Pushes;
using System.Linq;

namespace SolnoLor.Common.Business.ViewModels.Entities.NotificationSettings
{

    public class BusinessNotificationSettingsLine : BaseNotificationSettingsLine
    {
        public PlanBusiness Plan
        {
            get;
            set;
        }     

        public BusinessNotificationSettingsLine(PlanBusiness plan, List<NotificationType> allowedTransports)
        {
            if (plan != null)
            {
                Plan = plan;
            }

            // Code is copied into each toggle, so a toggle identifies its event type on its own.
            Code = Plan.NotificationEventType.Code;
            _title = Plan.NotificationEventType.Name;

            FirstItem = new NotificationPlanDecor
            {
                NotificationEventTypeCode = Code,
                Value = Plan.SelectedTransports.Any(x => x == NotificationType.Sms),
                TransportCode = NotificationType.Sms,
                IsEditAllowed = false,
                NotAllowedAlertString = StringResources.NotificationSettingLine_SmsAlert
            };

            SecondItem = new NotificationPlanDecor
            {
                NotificationEventTypeCode = Code,
                Value = Plan.SelectedTransports.Any(x => x == NotificationType.Email),
                TransportCode = NotificationType.Email,
                IsEditAllowed = allowedTransports != null && allowedTransports.Contains(NotificationType.Email),
                NotAllowedAlertString = StringResources.NotificationSettingLine_EmaiLAlert
            };

            ThirdItem = new NotificationPlanDecor
            {
                NotificationEventTypeCode = Code,
                Value = Plan.SelectedTransports.Any(x => x == NotificationType.Push),
                TransportCode = NotificationType.Push,
                IsEditAllowed = true
            };
                    
            //Notification Enabled notification
            RaisePropertyChanged(() => IsEnabledPush);
            // Raised after all three toggles are assigned, so bindings read the final item values.
            RaisePropertyChanged(() => IsEnabledPushAndSmsVisible);
        }
    }
}
