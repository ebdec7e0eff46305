using System.Runtime.Serialization;

namespace SolnoLor.Entities.Informers
{
    /// <summary>
    /// Типы документов в рамках МВВ запроса проверки составленного постановления об административном правонарушении.
    /// </summary>
    public enum FineDocumentType
    {
        /// <summary>
        /// Паспорт РФ (гражданин комментария)
        /// </summary>
        [EnumMember(Value = "RF_PASSPORT")]
        RfPassport,

        /// <summary>
        /// Заграничный паспорт (гражданин комментария)
        /// </summary>
        [EnumMember(Value = "FOREIGN_PASSPORT")]
        ForeignPassport,

        /// <summary>
        /// Свидетельство о рождении (гражданин комментария)
        /// </summary>
        [EnumMember(Value = "BIRTH_CERTIFICATE")]
        BirthSertificate,

        /// <summary>
        /// Свидетельство о рождении ребенка до 16 лет (гражданин комментария)
        /// </summary>
        [EnumMember(Value = "KID_BIRTH_CERTIFICATE")]
        KidBirthSertificate,

        /// <summary>
        /// Военный билет
        /// </summary>
        [EnumMember(Value = "MILITARY_CERTIFICATE")]
        MilitarySertificate,

        /// <summary>
        /// СНИЛС (гражданин комментария)
        /// </summary>
        [EnumMember(Value = "SNILS")]
        Snils,

        /// <summary>
        /// СНИЛС для ребенка (гражданин комментария)
        /// </summary>
        [EnumMember(Value = "KID_SNILS")]
        KidSnils,

        /// <summary>
        /// Водительское удостоверение
        /// </summary>
        [EnumMember(Value = "DRIVER_LICENSE")]
        DriverLicense,

        /// <summary>
        /// Свидетельство о регистарии ТС
        /// </summary>
        [EnumMember(Value = "CAR_REG_CERTIFICATE")]
        CarRegCertificate,

        /// <summary>
        /// ИНН ИП (организация комментария)
        /// </summary>
        [EnumMember(Value = "INN_IP")]
        InnIp,

        /// <summary>
        /// ИНН ФЛ (организация комментария)
        /// </summary>
        [EnumMember(Value = "INN_FL")]
        InnFl,

        /// <summary>
        /// ИНН КПП ЮЛ (организация комментария)
        /// </summary>
        [EnumMember(Value = "INN_KPP_UL")]
        InnKppUl,
        HighwayDeviceCode,
        ImmigrationCard,
        OtherDocument,
        DocumentOfForeignCitizen
    }
}
