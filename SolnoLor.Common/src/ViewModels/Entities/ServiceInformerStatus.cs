/*
 * Lists the statuses an informer can report, from Alert and Ok through loading, hidden and error
 * states to Updating.
 */
namespace SolnoLor.Common.ViewModels.Entities
{
    public enum ServiceInformerStatus
    {
        /// <summary>
        /// Values are implicit, so Alert is 0, Ok is 1 and Error is 2, and inserting a member
        /// renumbers every member after it.
        /// </summary>
        Alert,
        Ok,
        Error,
        Loading,
        InitLoading, // loader только первично
        NotActive, // серенький
        None, // ничего не показываем
        Absence,
        Content,
        Correct,
        Data,
        DataError,
        DataOk,
        Debt,
        Empty,
        Expired,
        FsspNotActive,
        GibddNotActivated,
        HasInfo,
        HasRisks,
        Hidden,
        Initial,
        Message,
        NoContent,
        NoInfo,
        NotFound,
        Order,
        OuterError,
        Overdue,
        Paid,
        Prepayment,
        ScreenFlow,
        ServiceError,
        Unknown,
        Updating
    }
}
