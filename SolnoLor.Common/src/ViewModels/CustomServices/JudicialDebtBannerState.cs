/*
 * Lists the banner states for judicial debts: no debt, missing data, payment processing and
 * completion, hidden and not-updated cases. Values count up from NoDebt = 0.
 */
namespace SolnoLor.Common.ViewModels.CustomServices
{
    public enum JudicialDebtBannerState
    {
        NoDebt = 0,
        NoFkData,
        HasPaymentProcessing,
        HasPaymentComplete,
        NoDebtPayment,
        HasDebtPayment,
        Hidden,
        NotUpdated,
        ChargeProcessed,
        CloseEnfExecProd,
        PaymentInProcess,
        PaymentInProcessAndCanNoPay
    }
}
