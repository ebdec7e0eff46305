using System.Runtime.Serialization;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// Members take implicit values starting at zero in declaration order, so inserting a member in
    /// the middle changes the number of every later member, including any already stored. Undifined
    /// has no wire code.
    /// </summary>
    public enum DocumentType
    {
        /// <summary>
        /// Тип не определен
        /// </summary>   
        Undifined,

        /// <summary>
        /// Паспорт гражданина страны
        /// </summary>   
		[EnumMember(Value = "RF_PASSPORT")]
        Passport,

        /// <summary>
        /// Права
        /// </summary>   
		[EnumMember(Value = "RF_DRIVING_LICENSE")]
        DriverLicence,

        /// <summary>
        /// Свидетельство о рождении
        /// </summary>   
		[EnumMember(Value = "BRTH_CERT")]
        BirthCertificate,

        /// <summary>
        /// Полис обязательного медицинского страхования
        /// </summary>   
		[EnumMember(Value = "MDCL_PLCY")]
        MedicalInsurance,

        /// <summary>
        /// Заграничный паспорт
        /// </summary>   
		[EnumMember(Value = "FRGN_PASS")]
        ForeignPassport,

        /// <summary>
        /// Военный билет
        /// </summary>   
		[EnumMember(Value = "MLTR_ID")]
        MilitaryId,
        ForeignCitizenPassport,
        MVL,
        RussiaBirthCertificate19940209,
        SovietBirthCertificate,
        ForeignBirthCertificate,
        LivingCertificate,
        MultiPass,
        UkrainianBC,
        WarrantId,
        Rid,
        BirthId14,
        Birthid15,
        BirthId45
    }
}
