/*
 * Parameter objects that push handling passes when it navigates to a screen, one class per target.
 * Each carries only get-only values set in its constructor. Enum filters are turned into their
 * member names and some numeric ids into strings, so each property already has the type the target
 * expects. Renaming a property breaks the match with the target's Init parameter without any
 * compile error.
 */
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Common.Services
{
    // Navigation parameters built from push payloads. Property names are the Init parameter
    // names of the target view model; Id is NavigationKeys.ID.

    public enum SupportScreenType
    {
        Faq,
        Messages
    }

    public enum GepsListType
    {
        /// <summary>
        /// Its numeric value, not the name, is what reaches GepsListParam.typeNumber.
        /// </summary>
        Service = 1
    }

    public class SupportMessageDetailsParam
    {
        public SupportMessageDetailsParam(int messageId)
        {
            this.messageId = messageId;
        }

        public int messageId { get; }
    }

    public class SupportParam
    {
        public SupportParam(string tab, string id)
        {
            this.tab = tab;
            Id = id;
        }

        public string tab { get; }

        public string Id { get; }
    }

    public class FeedParam
    {
        public FeedParam(string id, FeedType filter)
        {
            Id = id;
            // ToString gives the enum member's name, so the feed receives the filter as text
            // rather than as a FeedType value.
            currentFilter = filter.ToString();
        }

        public string Id { get; }

        public string currentFilter { get; }
    }

    public class GepsMessageDetailsParam
    {
        public GepsMessageDetailsParam(int messageId)
        {
            // The numeric message id is handed on as the string threadId, so the target never sees
            // an int.
            threadId = messageId.ToString();
        }

        public string threadId { get; }
    }

    public class BillParam
    {
        public BillParam(string orderId)
        {
            this.orderId = orderId;
        }

        public string orderId { get; }
    }

    public class OrderDetailsParam
    {
        /// <summary>
        /// Unlike BillParam, the order id stays a long here.
        /// </summary>
        public OrderDetailsParam(long orderId)
        {
            this.orderId = orderId;
        }

        public long orderId { get; }
    }

    public class DebtsParam
    {
        public DebtsParam(DebtType filter)
        {
            // Like FeedParam, the enum travels as its member name.
            this.filter = filter.ToString();
        }

        public string filter { get; }
    }

    public class WebFormServiceParam
    {
        public WebFormServiceParam(string targetId)
        {
            this.targetId = targetId;
        }

        public string targetId { get; }
    }

    public class GepsListParam
    {
        public GepsListParam(string id, int typeNumber)
        {
            Id = id;
            this.typeNumber = typeNumber;
        }

        public string Id { get; }

        public int typeNumber { get; }
    }

    public class ServicesParam
    {
        public ServicesParam(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }

    public class LoginParam
    {
        public LoginParam(bool isRevoke)
        {
            this.isRevoke = isRevoke;
        }

        public bool isRevoke { get; }
    }
}
