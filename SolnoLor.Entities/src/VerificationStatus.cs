namespace SolnoLor.Entities
{
    /// <summary>
    /// State of a data or document check, read from its status string; unknown strings read as
    /// None. Names that mean the same state share its value.
    /// </summary>
    public enum VerificationStatus
    {
        None,
        InProgress,
        InProcess = InProgress,
        Wait,
        Sent,
        Received,
        Success,
        Succes = Success,
        Failed,
        Failure = Failed,
        Error,
        Expired,
        Cancelled,
        Canceled = Cancelled,
        Rejected,
        Confirmed,
        Verified,
        NotVerified,
        Passed,
        Unpassed,
        NotSuccessfullValnozo,
        NotSuccessfullTemp,
        NotVerifiedInCustomer,
        NotVerifiedCertificateAccount
    }

    /// <summary>
    /// Which data a verification step checks.
    /// </summary>
    public enum VerificationDocument
    {
        PersonalInfo,
        SnilsInfo,
        Passport,
        Snils
    }
}
