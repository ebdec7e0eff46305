using System.Runtime.Serialization;

namespace SolnoLor.Entities.Orgs
{
    /// <summary>
    /// Undifined is zero and has no EnumMember, so it is the default when no known code is set; the
    /// spelling is part of the member name.
    /// </summary>
    public enum OrgAddressType
    {
        /// <summary>
        /// Тип не определен
        /// </summary>   
        Undifined = 0,    

        /// <summary>
        /// Фактический
        /// </summary>   
		[EnumMember(Value = "OPS")]
        ActualAddress = 1,      

        /// <summary>
        /// Юридический
        /// </summary>   
		[EnumMember(Value = "OLG")]
        LegalAddress = 2,        

        PostAddress = 3,
    }
}
