/*
 * Enumerates inspection statuses; Default is declared first, so it is 0 and the value an unset
 * status holds.
 */
namespace SolnoLor.Entities.KND
{
    /// <summary>
    /// Status code of an inspection; unknown codes read as Default.
    /// </summary>
    public enum KndInspStatus
    {
        /// <summary>
        /// Adding members anywhere but the end shifts the numeric values of all later statuses.
        /// </summary>
        Default,
        AgreedPlan,
        Appealed,
        AssignDecision,
        AwaitAgreement,
        AwaitFinished,
        AwaitStart,
        Closed,
        DecisionProjectAssigned,
        DecisionProjectIsPrepare,
        Deleted,
        Extended,
        Finished,
        Lawsuit,
        LowRisk,
        New,
        Notistion,
        NotStarted,
        OnInterview,
        Prevent,
        ShouldFinish,
        Signed,
        Stopped,
        Suspended,
        UnderControlWatch,
        Unexecuted,
        WaitingApprovalPlan
    }
}
