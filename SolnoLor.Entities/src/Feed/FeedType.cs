/*
 * Enumerates feed item kinds, passed as the type filter of feed requests and as an item's kind.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Feed
{
    /// <summary>
    /// Kind of a feed item; All (0) stands for no type filter.
    /// </summary>
    public enum FeedType
    {
        All,
        Api,
        Appointment,
        Billets,
        Bills,
        CalendarEvent,
        Cpgu,
        Draft,
        Drafts,
        Epd,
        Equeue,
        Feedback,
        FeedbackCommunication,
        FeedItemSupport,
        Geps,
        GEPS_Thread,
        GepsMessage,
        Instruction,
        Invoice,
        Letters,
        Message,
        Message2,
        Multipayment,
        NextStage,
        /// <summary>
        /// None is a separate member from All, with its own value further down the list.
        /// </summary>
        None,
        Order,
        Order2,
        Order3,
        OrderBailiff,
        Orders,
        OrdersPaid,
        OrdersUnpaid,
        OtherMessage,
        /// <summary>
        /// Only Payment has an EnumMember name, so a converter honouring that attribute writes it
        /// as PAYMENT while other members keep their own names.
        /// </summary>
        [EnumMember(Value = "PAYMENT")]
        Payment,
        PaymentRequest,
        Payments,
        PaymentsFeed,
        Pgu,
        QueueNotif,
        QueueRemind,
        Smev,
        SmevMessage,
        SmevOld,
        SUBJ_PAYMENT,
        Support,
        Supports,
        ThirdPartyNotification,
        ThirdPartyOrder,
        Tp,
        Treatment
    }
}
