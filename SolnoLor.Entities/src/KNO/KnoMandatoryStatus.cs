/*
 * Status codes, most of them numbered explicitly and out of order.
 */
namespace SolnoLor.Entities.KNO
{
    public enum KnoMandatoryStatus
    {
        Undefined =0,
        Waiting = 17,
        NeedAnswers = 14,
        Requirements = 3,
        Status22 = 22,
        Status24 = 24,
        Status5 = 5,
        Status4 = 4,
        /// <summary>
        /// The value counts on from Status4, so this member is 5, the same value as Status5. The
        /// members after it run from 6 to 13.
        /// </summary>
        MandatoryRiskCategory,
        StatusClosed,
        StatusEnteredAr,
        StatusExpired,
        StatusFinished,
        StatusPendingAccept,
        StatusRejected,
        StatusReleased,
        StatusRestored
    }
}
