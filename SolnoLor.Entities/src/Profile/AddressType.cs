using System.Runtime.Serialization;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// Undifined is zero and has no EnumMember, so it is the default value. Only the other two
    /// members have wire codes.
    /// </summary>
    public enum AddressType
    {
        /// <summary>
        /// Тип не определен
        /// </summary>   
        Undifined = 0,    // Не определен тип

        /// <summary>
        /// Адрес проживания
        /// </summary>   
		[EnumMember(Value = "PLV")]
        AddressOfLiving = 1,      

        /// <summary>
        /// Адрес регистрации
        /// </summary>   
		[EnumMember(Value = "PRG")]
        AddressOfRegistration = 2,      

        Additional = 3,
    }
}
