namespace SolnoLor.Entities.Common
{
    /// <summary>
    /// Order status codes (the numeric statusId of orders and their events). Draft is 0; 100 is
    /// used by the app for information messages mixed into the history.
    /// </summary>
    public enum OrderStatus
    {
        Draft = 0,
        Formed = 14,
        ProcessSuccess = 15,
        ServiceProvided = 3,
        Done = ServiceProvided,
        NotProvided = 4,
        Rejected = NotProvided,
        Cancelled = 5,
        Canceled = Cancelled,
        ServiceRefused = 10,
        Timeouted = 30,
        Viewed = 22,
        ViewedMfc = 24,
        ServiceRefusedMfc = 23,
        ThirdPartyRequestConfirmed = 51,
        ThirdPartyRequestConfirmationExpired = 52,
        RequestForceCancelled = 53,
        RequestExecutionCompleted = 54,
        RequestExecutionForbidden = 55
    }
}
