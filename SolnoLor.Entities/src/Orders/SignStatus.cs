/*
 * Declares one enum of status values. Each member except Undefined is tied to a wire string
 * through EnumMember, which this using directive makes available, so serializers that honor the
 * attribute read and write that string instead of the number. No member has an explicit value, so
 * numbers count up from Undefined at zero in declaration order, and a member's position alone
 * fixes its number.
 */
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

        /// <summary>
        /// Ok is the only member whose wire string differs from its name, and only in case: the
        /// wire string is "OK" but the name is Ok. A serializer that ignores EnumMember would write
        /// "Ok", and text compared against the wire value must use the attribute form. Its number
        /// is 1.
        /// </summary>
        [EnumMember(Value = "OK")]
        Ok,

        /// <summary>
        /// From here on, each wire string is spelled exactly like its member name. Because the wire
        /// value comes from the attribute, renaming a member without editing its attribute leaves
        /// the serialized text unchanged for serializers that honor EnumMember.
        /// </summary>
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

        /// <summary>
        /// Ok through UnexpectedError take the numbers 1 to 19. Running follows at 20, as the
        /// twenty-first member counting Undefined at zero.
        /// </summary>
        [EnumMember(Value = "UnexpectedError")]
        UnexpectedError,

        /// <summary>
        /// Специальный статус, обозначает что статус проверят подписи не закончился
        /// </summary>
        [EnumMember(Value = "Running")]         
        Running,
        /// <summary>
        /// ArrestPeriod is 21. From this member to the end, members are sorted in ordinal
        /// alphabetical order. Inserting a new member at its sorted place would shift the number of
        /// every member after it, so stored or exchanged numbers would then decode to different
        /// statuses.
        /// </summary>
        [EnumMember(Value = "ArrestPeriod")]
        ArrestPeriod,
        [EnumMember(Value = "BlocksIsIncorrect")]
        BlocksIsIncorrect,
        /// <summary>
        /// CSPError comes before CertPeriod because ordinal comparison puts the uppercase S ahead
        /// of the lowercase e.
        /// </summary>
        [EnumMember(Value = "CSPError")]
        CSPError,
        [EnumMember(Value = "CertPeriod")]
        CertPeriod,
        [EnumMember(Value = "CertsNotFindInFederalBroke")]
        CertsNotFindInFederalBroke,
        [EnumMember(Value = "CertsNotFoundInFile")]
        CertsNotFoundInFile,
        [EnumMember(Value = "CheckCertificateStatus")]
        CheckCertificateStatus,
        [EnumMember(Value = "CheckChainStatus")]
        CheckChainStatus,
        [EnumMember(Value = "CheckPkcsStatus")]
        CheckPkcsStatus,
        [EnumMember(Value = "CheckRevocationStatus")]
        CheckRevocationStatus,
        [EnumMember(Value = "CheckStatusWorkerUnknown")]
        CheckStatusWorkerUnknown,
        [EnumMember(Value = "CheckTimeStampStatus")]
        CheckTimeStampStatus,
        [EnumMember(Value = "DataToVerifyNotMatchFormPgu")]
        DataToVerifyNotMatchFormPgu,
        [EnumMember(Value = "DoNotNeedToBeSigned")]
        DoNotNeedToBeSigned,
        [EnumMember(Value = "ElectronicApplying")]
        ElectronicApplying,
        [EnumMember(Value = "ElectronicApplyingFinished")]
        ElectronicApplyingFinished,
        [EnumMember(Value = "ElectronicApplyingFinishedErrorGettingResult")]
        ElectronicApplyingFinishedErrorGettingResult,
        [EnumMember(Value = "ElectronicApplyingFinishedInvalidTvpCode")]
        ElectronicApplyingFinishedInvalidTvpCode,
        /// <summary>
        /// Error, InternalError, UnexpectedError and UnknownError are four separate members with
        /// their own numbers and wire strings. A comparison or switch case written for one of them
        /// does not match the others.
        /// </summary>
        [EnumMember(Value = "Error")]
        Error,
        [EnumMember(Value = "ErrorRetrievingCertificate")]
        ErrorRetrievingCertificate,
        [EnumMember(Value = "ExceededMaximumSize")]
        ExceededMaximumSize,
        [EnumMember(Value = "ForSignNotValid")]
        ForSignNotValid,
        [EnumMember(Value = "HasArrestCert")]
        HasArrestCert,
        [EnumMember(Value = "IncorrectSign")]
        IncorrectSign,
        [EnumMember(Value = "InvalidCountFiles")]
        InvalidCountFiles,
        [EnumMember(Value = "InvalidFaceCert")]
        InvalidFaceCert,
        [EnumMember(Value = "InvalidHashFile")]
        InvalidHashFile,
        [EnumMember(Value = "InvalidJunkFormat")]
        InvalidJunkFormat,
        [EnumMember(Value = "InvalidRequestCertFormat")]
        InvalidRequestCertFormat,
        [EnumMember(Value = "InvalidSignatureValue")]
        InvalidSignatureValue,
        [EnumMember(Value = "NotMatchingKeyPairs")]
        NotMatchingKeyPairs,
        [EnumMember(Value = "NotSigned")]
        NotSigned,
        [EnumMember(Value = "NotTrusted")]
        NotTrusted,
        [EnumMember(Value = "NotValidSign")]
        NotValidSign,
        [EnumMember(Value = "PackageMismatch")]
        PackageMismatch,
        /// <summary>
        /// PgSendError sorts ahead of PgSended because uppercase E precedes lowercase e. PgSended
        /// sorts ahead of PgSending because e precedes i.
        /// </summary>
        [EnumMember(Value = "PgSendError")]
        PgSendError,
        [EnumMember(Value = "PgSended")]
        PgSended,
        [EnumMember(Value = "PgSending")]
        PgSending,
        [EnumMember(Value = "Problem")]
        Problem,
        [EnumMember(Value = "Processing")]
        Processing,
        [EnumMember(Value = "Receiving")]
        Receiving,
        [EnumMember(Value = "Rejected")]
        Rejected,
        [EnumMember(Value = "RevocationOrSuspended")]
        RevocationOrSuspended,
        [EnumMember(Value = "SendingToOrganizationError")]
        SendingToOrganizationError,
        [EnumMember(Value = "SendingToUSSOLocal")]
        SendingToUSSOLocal,
        [EnumMember(Value = "SendingToUSSOLocalError")]
        SendingToUSSOLocalError,
        [EnumMember(Value = "SendingTvp")]
        SendingTvp,
        [EnumMember(Value = "SignDocumentsNotMatchFormPgu")]
        SignDocumentsNotMatchFormPgu,
        [EnumMember(Value = "SignMethodUnknown")]
        SignMethodUnknown,
        [EnumMember(Value = "SignPackageNotCompare")]
        SignPackageNotCompare,
        [EnumMember(Value = "SignPeriod")]
        SignPeriod,
        [EnumMember(Value = "SignTypingPeriod")]
        SignTypingPeriod,
        [EnumMember(Value = "Signed")]
        Signed,
        [EnumMember(Value = "SignedRequestJunkFormat")]
        SignedRequestJunkFormat,
        [EnumMember(Value = "Stored")]
        Stored,
        [EnumMember(Value = "Storing")]
        Storing,
        [EnumMember(Value = "StoringError")]
        StoringError,
        [EnumMember(Value = "TvpSendError")]
        TvpSendError,
        [EnumMember(Value = "TvpSended")]
        TvpSended,
        /// <summary>
        /// USSOLocal is placed before UnknownError by the same ordinal rule, since uppercase S
        /// precedes lowercase n.
        /// </summary>
        [EnumMember(Value = "USSOLocal")]
        USSOLocal,
        [EnumMember(Value = "UnknownError")]
        UnknownError,
        [EnumMember(Value = "ValnozoAccessRequestAccepted")]
        ValnozoAccessRequestAccepted,
        [EnumMember(Value = "ValnozoAccessRequestQueued")]
        ValnozoAccessRequestQueued,
        [EnumMember(Value = "ValnozoAccessRequestSending")]
        ValnozoAccessRequestSending,
        [EnumMember(Value = "ValnozoAccessRequestSent")]
        ValnozoAccessRequestSent,
        [EnumMember(Value = "VerificationInProgress")]
        VerificationInProgress,
        [EnumMember(Value = "WaitingForPaymentByCourier")]
        WaitingForPaymentByCourier,
        [EnumMember(Value = "WaitingToBeSendToOrganization")]
        WaitingToBeSendToOrganization,
        [EnumMember(Value = "WaitingToBeSendToUSSOLocal")]
        WaitingToBeSendToUSSOLocal,
        [EnumMember(Value = "WaitingToBeStored")]
        WaitingToBeStored,
        [EnumMember(Value = "WaitingValnozoAccessRequestSerivcesMode")]
        WaitingValnozoAccessRequestSerivcesMode,
        /// <summary>
        /// WithoutSignDocuments is the last of 93 members and has the value 92. A member appended
        /// after it would get 93 and leave every existing number unchanged.
        /// </summary>
        [EnumMember(Value = "WithoutSignDocuments")]
        WithoutSignDocuments
    };
}
