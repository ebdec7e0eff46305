/*
 * Lists contact verification statuses with explicit values 0 to 7, so each name keeps its number
 * if members are reordered.
 */
namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public enum ContactStatus
    {
        Unknown = 0,
        NotVerified = 1,
        Polling = 2,
        PollingIsOver = 3,
        Verified = 4,
        Denied = 5,
        Sent = 6,
        AvailableToSend = 7
    }
}
