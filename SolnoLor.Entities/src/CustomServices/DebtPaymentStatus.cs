namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// State of paying a debt from the app.
    /// </summary>
    public enum DebtPaymentStatus
    {
        None,
        Offline,
        UnableToPay,
        InProcessOrCompleted,
        Processed,
        Error,
        Paid,
        NotPaid
    }
}
