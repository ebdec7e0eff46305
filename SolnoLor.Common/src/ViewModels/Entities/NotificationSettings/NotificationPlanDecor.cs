/*
 * Wraps a NotificationPlan so one notification channel can be shown and toggled. Most properties
 * pass straight through to the entity, while Name maps the channel type to a display string. Value
 * lets its first write through unconditionally and accepts later writes only when IsEditAllowed is
 * true.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Pushes;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Entities.NotificationSettings
{
	public class NotificationPlanDecor : BaseDecoratedEntity<NotificationPlan>
	{
		/// <summary>
		/// Becomes true after the first stored write to Value, which ends the unconditional setup
		/// write.
		/// </summary>
		private bool _initialized;

		public NotificationPlanDecor()
		{
		}

		public NotificationPlanDecor(NotificationPlan p) : base(p)
		{
		}

		public string NotAllowedAlertString { get; set; }

		public bool IsEditAllowed { get; set; }

		public bool Visibility { get; set; }

		public string NotificationEventTypeCode
		{
			get
			{
				return Entity.NotificationEventTypeCode;
			}
			set
			{
				Entity.NotificationEventTypeCode = value;
			}
		}

		public NotificationType TransportCode
		{
			get
			{
				return Entity.TransportCode;
			}
			set
			{
				Entity.TransportCode = value;
			}
		}

		public bool Value
		{
			get
			{
				return Entity.Value;
			}
			set
			{
				// With IsEditAllowed false, a first set of true is stored; a later set of false is
				// dropped and Value stays true.
				if (!_initialized || IsEditAllowed)
				{
					Entity.Value = value;
					_initialized = true;
				}

				// Raised even when a write is refused, so bound controls re-read the stored value
				// and snap back.
				RaisePropertyChanged(() => Value);
			}
		}

		public string Name
		{
			get
			{
				switch (TransportCode)
				{
					case NotificationType.Sms:
						return CommonStrings.NotificationName_Sms;
					case NotificationType.Email:
						return CommonStrings.NotificationName_Email;
					case NotificationType.Push:
						return CommonStrings.NotificationName_Push;
					case NotificationType.Viber:
						return StringResources.Viber;
					case NotificationType.OK:
						return StringResources.Odnoklassniki;
					case NotificationType.VK:
						return StringResources.VKontakte;
					// Types without their own case fall back to the SMS name.
					default:
						return CommonStrings.NotificationName_Sms;
				}
			}
		}
	}
}
