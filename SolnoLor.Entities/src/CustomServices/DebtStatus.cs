namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// State of a debt as shown in the debt list.
    /// </summary>
    public enum DebtStatus
    {
        None,
        Charged,
        Acccrued,
        Unpaid,
        PayUntil,
        Overdue,
        Paid,
        Incentives,
        HasDiscount,
        Price,
        New,
        Initial,
        Error,
        PayedExpired,
        Removed,
        InOperation,
        Zendatra,
        UnavailableForPayment,
        Sent
    }
}
