using System.Runtime.Serialization;

namespace SolnoLor.Entities.Map
{
    ///<summary>
    /// Тип сервисного центра
    ///</summary>
    public enum ServiceCenterType
    {
        ///<summary>
        /// Все сервисные центры
        ///</summary>
        All,

        ///<summary>
        /// Регистратура
        ///</summary>
        [EnumMember(Value = "reg")]
        Registration,

        ///<summary>
        /// Сервисного центра по подтверждению личности
        ///</summary>
        [EnumMember(Value = "cfm")]
        Confirmation,

        ///<summary>
        /// Центр восстановления
        ///</summary>
        [EnumMember(Value = "rcr")]
        AccessRecovery,

        /// <summary>
        /// Del has an EnumMember code but no description, unlike the other centre kinds.
        /// </summary>
        [EnumMember(Value = "del")]
        Del,
        UserCentre
    }
}
