/*
 * Lists the banner states a debts screen can take, from None through missing data, profile
 * verification, loading, formation and payment stages to several error cases.
 */
namespace SolnoLor.Common.ViewModels.CustomServices
{
    public enum DebtsBannerState
    {
        None = 0,
        /// <summary>
        /// Values run on implicitly from None = 0, so NoDebts is 1, Loading is 19 and
        /// MaxPaymentExceeded is 33; inserting a member shifts the value of every member after it.
        /// </summary>
        NoDebts,
        Error,
        NoCarsNoDrivingLicens,
        NoCarsBanner,
        NoDrivingLicenseBanner,
        NoInn,
        EditProfile,
        VerificateProfile,
        VerificateProfileBanner,
        VerificationInProgress,
        VerificationFailed,
        NoCars,
        NoDrivingLicense,
        JudicialDebtPersonalData,
        TaxDebtPaymentWarning,
        PaymentsEmpty,
        TooMuchDocuments,
        GisGmpDisabled,
        Loading,
        PaymentPlanning,
        FormationBeginning,
        UploadingDebts,
        InProgress,
        InQueue,
        DocumentLoaded,
        ReadyToPay,
        LoadingDebts,
        PaidDebts,
        ConnectionTryingRepeat,
        LoadingFailed,
        FormationError,
        PaymentError,
        MaxPaymentExceeded
    }
}
