using System.Runtime.Serialization;

namespace SolnoLor.Entities.Orders
{
    /// <summary>
    /// Undefined is first and has no EnumMember, so it is the default value and cannot be produced
    /// from a wire string.
    /// </summary>
    public enum SignStatus
    {
        Undefined,

        [EnumMember(Value = "OK")]
        Ok,

        [EnumMember(Value = "InvalidSignature")]
        InvalidSignature,

        [EnumMember(Value = "NoSignCert")]
        NoSignCert,

        [EnumMember(Value = "CertExpired")]
        CertExpired,

        [EnumMember(Value = "MoreThanOneCert")]
        MoreThanOneCert,

        [EnumMember(Value = "CertIsRevoked")]
        CertIsRevoked,

        [EnumMember(Value = "NoSignatures")]
        NoSignatures,

        [EnumMember(Value = "CertificateNoChain")]
        CertificateNoChain,

        [EnumMember(Value = "SignCertNotValid")]
        SignCertNotValid,

        [EnumMember(Value = "CertRevokationCheckFailed")]
        CertRevokationCheckFailed,

        [EnumMember(Value = "CertificateNotInTSL")]
        CertificateNotInTSL,

        [EnumMember(Value = "CertificateNotQualified")]
        CertificateNotQualified,

        [EnumMember(Value = "InvalidAccreditationPeriod")]
        InvalidAccreditationPeriod,

        [EnumMember(Value = "InternalError")]
        InternalError,

        [EnumMember(Value = "ParsingError")]
        ParsingError,

        [EnumMember(Value = "UnsignedMessage")]
        UnsignedMessage,

        [EnumMember(Value = "InvalidConfiguration")]
        InvalidConfiguration,

        [EnumMember(Value = "BadInputData")]
        BadInputData,

        [EnumMember(Value = "UnexpectedError")]
        UnexpectedError,

        /// <summary>
        /// Специальный статус, обозначает что статус проверят подписи не закончился
        /// </summary>
        [EnumMember(Value = "Running")]         
        Running
    };
}
