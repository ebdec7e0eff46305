using System.Runtime.Serialization;

namespace SolnoLor.Entities.Pushes
{
    /// <summary>
    /// Тип уведомления
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// Undefined is the default value and has no wire code, so it marks a channel that was not
        /// set or not recognised.
        /// </summary>
        Undefined,

        /// <summary>
        /// SMS
        /// </summary>
        [EnumMember(Value = "SMS")]
		Sms,

        /// <summary>
        /// E-mail
        /// </summary>
        [EnumMember(Value = "EMAIL")]
		Email,

        /// <summary>
        /// PUSH в приложении
        /// </summary>
        [EnumMember(Value = "PUSH")]
		Push,
        [EnumMember(Value = "VIBER")]
        Viber,
        [EnumMember(Value = "OK")]
        OK,
        [EnumMember(Value = "VK")]
        VK
    }
}
