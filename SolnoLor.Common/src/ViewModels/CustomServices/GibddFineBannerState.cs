/*
 * Lists the banner states for GIBDD fines, starting at NoDebt = 0.
 */
namespace SolnoLor.Common.ViewModels.CustomServices
{
    public enum GibddFineBannerState
    {
        NoDebt = 0,
        NoFkData,
        NoDebtPayment,
        HasDebtPayment,
        GisGmpDown
    }
}
