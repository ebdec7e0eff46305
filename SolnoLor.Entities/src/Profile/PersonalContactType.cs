using System.Runtime.Serialization;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// Members have implicit values in declaration order after Undefined (0), so adding a new kind
    /// belongs at the end to keep stored numbers stable.
    /// </summary>
    public enum PersonalContactType
    {
        /// <summary>
        /// Адрес контакта не определен
        /// </summary>   
        Undefined = 0,

        /// <summary>
        /// Домашний телефон
        /// </summary>   
		[EnumMember(Value = "PHN")]
        HomePhone,        // Домашний телефон

        /// <summary>
        /// Адрес э-почты (личный почтовый ящик)
        /// </summary>   
		[EnumMember(Value = "EML")]
        Email,        // Адрес э-почты

        /// <summary>
        /// Мобильный телефон
        /// </summary>   
		[EnumMember(Value = "MBT")]
        Mobile,        // Мобильный телефон

        /// <summary>
        /// Рабочий э-почтовый ящик
        /// </summary>   
		[EnumMember(Value = "CEM")]
        WorkEmailAccount,   // Рабочий э-почтовый ящик

        /// <summary>
        /// Рабочий телефон
        /// </summary>   
		[EnumMember(Value = "CPH")]
        WorkPhone,       // Рабочий телефон,
        StatePhone
    }
}
