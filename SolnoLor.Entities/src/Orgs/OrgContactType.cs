using System.Runtime.Serialization;

namespace SolnoLor.Entities.Orgs
{
    public enum OrgContactType
    {
        /// <summary>
        /// Undefined has no wire code; the remaining members take the implicit values 1, 2 and 3 in
        /// declaration order, so reordering them changes stored numbers.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Телефон
        /// </summary>   
        [EnumMember(Value = "OPH")]
        Phone,

        /// <summary>
        /// Факс
        /// </summary>   
        [EnumMember(Value = "OFX")]
        Fax,

        /// <summary>
        /// Электронный адрес
        /// </summary>   
        [EnumMember(Value = "OEM")]
        Email,
    }
}
