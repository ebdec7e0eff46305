/*
 * Lists a pensioner's social status values, each mapped by EnumMember to a lowercase string that
 * serializers honoring that attribute read and write instead of the member name.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// Социальный статус пенсионера
    /// </summary>
    public enum SocialStatus
    {
        /// <summary>
        /// Действующий
        /// </summary>
        [EnumMember(Value = "active")]
        Active,

        /// <summary>
        /// Отключенный
        /// </summary>
        [EnumMember(Value = "disconnected")]
        Disconnected,

        /// <summary>
        /// Отменненный
        /// </summary>
        [EnumMember(Value = "disabled")]
        Disabled,
        [EnumMember(Value = "deleted")]
        Deleted,
        [EnumMember(Value = "new")]
        New,
        [EnumMember(Value = "none")]
        None,
        [EnumMember(Value = "pending")]
        Pending,
        /// <summary>
        /// Only this identifier is lowercase in C#, but its wire value is set explicitly, so
        /// serialized text matches the other members' style.
        /// </summary>
        [EnumMember(Value = "unverified")]
        unverified
    }
}
