using System.Runtime.Serialization;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// REG_IE and REGISTER_INDIVIDUAL_ENTREPRENEUR have the same description but different wire
    /// strings, so both spellings can be received and each must be handled.
    /// </summary>
    public enum Marker
    {
        /// <summary>
        /// Регистрация ИП
        /// </summary>   
        [EnumMember(Value = "REG_IE")]
        REG_IE,

        /// <summary>
        /// Регистрация ИП
        /// </summary>   
        [EnumMember(Value = "REGISTER_INDIVIDUAL_ENTREPRENEUR")]
        REGISTER_INDIVIDUAL_ENTREPRENEUR,

        /// <summary>
        /// Присоединение к ИП
        /// </summary>   
        [EnumMember(Value = "JOIN_OI")]
        JOIN_OI,
        Default,
        FromRegister
    }
}
