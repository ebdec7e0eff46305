using System.Runtime.Serialization;

namespace SolnoLor.Entities
{
    /// <summary>
    /// Тип контакта
    /// </summary>
    public enum PersonalContactType
    {
        /// <summary>
        /// Не определен
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Телефон домашний
        /// </summary>
        [EnumMember(Value = "PHN")]
        HomePhone,

        /// <summary>
        /// Электронная почта
        /// </summary>
        [EnumMember(Value = "EML")]
        Email,

        /// <summary>
        /// Телефон мобильный
        /// </summary>
        [EnumMember(Value = "MBT")]
        Mobile,

        /// <summary>
        /// Рабочая учетная запись электронной почты
        /// </summary>
        [EnumMember(Value = "CEM")]
        WorkEmailAccount,

        /// <summary>
        /// Телефон рабочий
        /// </summary>
        [EnumMember(Value = "CPH")]
        WorkPhone,
    }
}
