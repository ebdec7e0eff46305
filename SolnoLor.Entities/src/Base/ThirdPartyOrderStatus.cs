namespace SolnoLor.Entities.Base
{
    /// <summary>
    /// Why a third-party request stopped: blocked by the user, or rejected by the organisation's
    /// staff.
    /// </summary>
    public enum ThirdPartyOrderStatus
    {
        Blocked,
        RejectedByStuff
    }
}
