/*
 * Lists the kinds of feed notification: Geps user-level and delivery banners, no-data placeholders
 * for each section, a support banner, generic severity levels from warning to info, and transfer
 * types.
 */
namespace SolnoLor.Common.ViewModels.Feed
{
    public enum FeedNotificationType
    {
        None,
        BannerGepsUserLevel0,
        BannerGepsUserLevel1,
        BannerGepsOnlineDelivery,
        BannerWriteToSupport,
        GepsOnlineDelivery,
        GepsUserLevel0,
        GepsUserLevel1,
        PaymentNoData,
        DraftsNoData,
        AppointmentNoData,
        OrdersNoData,
        GepsNoData,
        FeedbackNoData,
        AllNoData,
        BannerHasUnpaidDebts, // Notification for customer about unpaid debts
        Warning,
        Error,
        BlockError,
        Success,
        Info,
        WebTransfer,
        PromedTranfer,
        PortalTransfer,
        MedicalTransfer
    }
}
