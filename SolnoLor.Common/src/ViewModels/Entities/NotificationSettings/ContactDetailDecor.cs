/*
 * Wraps a ContactDetail for the notification settings screen and builds its title and subtitle
 * from the notification type fixed at construction. A confirmed contact shows its address with a
 * confirmed label; an unconfirmed one shows email or mobile prompt texts instead.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Pushes;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Entities.NotificationSettings
{
	public class ContactDetailDecor : BaseDecoratedEntity<ContactDetail>
	{
		/// <summary>
		/// Set once in the constructor and never changed, so Title and Subtitle always branch on
		/// the same type.
		/// </summary>
		private readonly NotificationType _type;

		public ContactDetailDecor(ContactDetail c, NotificationType type) : base(c)
		{
			_type = type;
		}

		public bool IsConfirmed
		{
			get { return Entity.Confirmed; }
		}

		public string Title
		{
			get
			{
				switch (_type)
				{
					case NotificationType.Email:
						return Entity.Confirmed ? Entity.Address : StringResources.ContactDetailDecor_NoEmail;
					case NotificationType.Sms:
						return Entity.Confirmed ? Entity.Address : StringResources.ContactDetailDecor_NoMobile;
					// Any type other than Email or Sms gives an empty title and subtitle.
					default:
						return string.Empty;
				}
			}
		}

		public string Subtitle
		{
			get
			{
				switch (_type)
				{
					case NotificationType.Email:
						return Entity.Confirmed ? StringResources.ContactDetailDecor_Confirmed : StringResources.ContactDetailDecor_AddEmail;
					case NotificationType.Sms:
						return Entity.Confirmed ? StringResources.ContactDetailDecor_Confirmed : StringResources.ContactDetailDecor_AddMobile;
					default:
						return string.Empty;
				}
			}
		}
	}
}
