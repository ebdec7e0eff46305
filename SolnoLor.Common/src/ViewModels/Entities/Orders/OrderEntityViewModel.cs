/*
 * Exposes an order feed item to views as bindable properties, each reading through the Entity held
 * by the base decorated entity class. Most getters fall back to null, zero, false or an empty
 * string when there is no entity. Derived flags build on each other: the status id is cast to
 * OrderStatus and then simplified to a common feed status, and that result decides whether
 * third-party buttons are visible. MkguDeliveryId is the only writable property.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Common;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Orders;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.ViewModels.Entities.Orders
{
    public class OrderEntityViewModel : BaseDecoratedEntity<OrderFeedItemDetails>
    {
        public const long PFT_STATE_ORD_ID = 266;

        private readonly int[] _closedStatusIds = {(int)OrderStatus.Done, (int)OrderStatus.Rejected, (int)OrderStatus.Cancelled, (int)OrderStatus.Canceled, (int)OrderStatus.Timeouted};

        public OrderEntityViewModel(OrderFeedItemDetails order) : base(order) { }

        public OrderEntityViewModel(Order order){}

        #region Base Properties

        public long StateOrdId => Entity?.StateOrgId ?? 0;
        public string StateOrgCode => Entity?.StateOrgCode;

        public string Title => Entity?.ServiceName;

        public string SrcSystem => Entity?.SrcSystem;

        public OrderInvitation LastInvitation => Entity?.LastInvitation;

        public string Status => Entity?.OrderStatusName;

        public OrderStatus StatusType
        {
            get { return (OrderStatus) Entity?.OrderStatusId; }            
        }

        public CommonFeedStatus StatusTypeSimplified => StatusType.ToCommonFeedStatus();

        public string StateStructureName => Entity.StateStructureName;

        public bool IsClosed => Entity is OrderFeedItemDetails && (Entity?.Closed ?? false && Entity?.Closed == true);

        public bool IsDraft => Entity is OrderFeedItemDetails && StatusType == OrderStatus.Draft;

        public string Number => Entity?.OrderId.ToString();

        public long OrderId => Entity?.OrderId ?? 0;

        public bool IsMobile
        {
            get
            {
                // Counts as mobile when the source system equals MOBILE ignoring case, or its
                // lowercased text contains fg-mob; for example, Web-FG-MOB lowercases to
                // web-fg-mob and matches.
                if (Entity == null || Entity?.SrcSystem == null)
                    return false;

                return (Entity?.SrcSystem.Equals("MOBILE", System.StringComparison.CurrentCultureIgnoreCase) ??
                        false) ||
                       (Entity?.SrcSystem.ToLower().Contains("fg-mob") ?? false);

            }
        }

        public System.DateTime? OrderDate => Entity?.OrderDate;

        public System.DateTime? CreateDate => Entity?.CreateDate;

        public System.DateTime? LastUpdateDate => Entity?.LastUpdateDate;

        /// <summary>
        /// Gives an empty string rather than null when no update date is set.
        /// </summary>
        public string DateFormatted => Entity?.LastUpdateDate != null ? TextHelper.CommonGuDateTimeFormat2((System.DateTime)Entity?.LastUpdateDate, false) : string.Empty;

        public long ReestId => Entity?.ReestrId ?? 0;

        public string EserviceId => Entity?.EserviceId;

        /// <summary>
        /// The two coalescing steps turn a missing entity or message list into false.
        /// </summary>
        public bool HasInteractionMessages => (Entity?.TextMessages?.Any() ?? null) ?? false;

        public bool SendMessageAllowed => Entity?.CurrentStatusHistory?.SendMessageAllowed ?? false;

        public bool EditAllowed => Entity?.CurrentStatusHistory?.EditAllowed ?? false;

        public bool BlockDisplayAllowed => (Entity?.CurrentStatusHistory?.SendMessageAllowed ?? false) && !SendMessageRestricted;

        /// <summary>
        /// Restricted unless an entity exists, its org code is exactly fms (case-sensitive), and
        /// its status id is not 3, 4, 5 or 10. For example, org fms with status 4 is restricted, so
        /// BlockDisplayAllowed is false even when the status history allows sending.
        /// </summary>
        private bool SendMessageRestricted => Entity == null || Entity.StateOrgCode != "fms" || new[] {3, 4, 5, 10}.Contains(Entity.OrderStatusId);

        public bool IsCancelAllowed => Entity?.CurrentStatusHistory?.CancelAllowed ?? false;

        public bool IsOnline => Entity?.Online ?? false;

        /// <summary>
        /// Lowercasing first lets Election match; a null order type compares unequal and gives
        /// false.
        /// </summary>
        public bool IsElection => Entity?.OrderType?.ToLower() == "election";

        /// <summary>
        /// PassportService.Id_PassportService.EpguId
        /// </summary>
        public string PassportServieIdFull => "{0}_{1}".F(Entity?.ServicePassportId, Entity?.ServiceEpguId);

        public bool Gisdo => Entity?.Gisdo ?? false;

        public bool AllowToDelete => Entity?.AllowToDelete ?? false;

        public long? MkguDeliveryId
        {
            get
            {
                return Entity?.MkguDeliveryId;
            }
            // Writes to the entity only when one exists, but always raises the notification so
            // bindings re-read the getter.
            set
            {
                if (Entity != null)
                    Entity.MkguDeliveryId = value;

                RaisePropertyChanged(() => MkguDeliveryId);
            }
        }

        public List<OrderPayment> OrderPayments => Entity?.OrderPayments;

        public List<Event> InfoMessages => Entity?.InfoMessages;

        /// <summary>
        /// False for a missing entity, a null list or an empty list; true once any payment has
        /// IsPaid equal to false.
        /// </summary>
        public bool HasUnpaidDuty => Entity != null && Entity.OrderPayments != null && Entity.OrderPayments.Any(x => x.IsPaid == false);

        #endregion
        
        /// <summary>
        /// Reads Entity without a null check, as do UnreadMessageCnt, ShowEqueue and
        /// StateStructureName, so these need an entity to be set.
        /// </summary>
        public long CurrentStatusHistoryId => Entity.CurrentStatusHistoryId;

        public TpRequestInfo ThirdPartyRequestInfo => Entity?.TpRequestInfo;

        /// <summary>
        /// Requires both third-party request info and a simplified status of Success.
        /// </summary>
        public bool IsThirdPartyButtonsVisible => IsThirdPartyOrder && StatusTypeSimplified == CommonFeedStatus.Success;

        public bool IsThirdPartyOrder => Entity?.TpRequestInfo != null;

        public string ThirdPartyInfoString
        {
            get
            {
                var info = ThirdPartyRequestInfo;

                // Builds text only for a Done order whose third-party info has an org name and
                // which has an update date. The date uses the ru-RU "g" pattern (short date plus
                // short time). Every other case returns null.
                if (info?.OrgName != null && Entity?.LastUpdateDate != null && StatusType == OrderStatus.Done)
                    return CommonStrings.OrderDetails_ThirdPartyFinishedFormat.F(info.OrgName, Entity.LastUpdateDate.Value.ToString("g", new System.Globalization.CultureInfo("ru-RU")));

                return null;
            }
        }

        public int UnreadMessageCnt => Entity.UnreadMessageCnt;

        /// <summary>
        /// True only with an active Equeue invite and an invite URL that passes HasValue.
        /// </summary>
        public bool ShowEqueue => Entity.HasActiveInviteToEqueue && Entity.InviteToEqueueUrl.HasValue();
    }
}
