/*
 * Lists fee problems such as an unavailable service, an expired payday or a missing discount, plus
 * severity and colour levels.
 */
namespace SolnoLor.Common.ViewModels.Orders
{
    public enum FeeIssueType
    {
        None,
        ServiceUnavaliable,
        PaydayExpired,
        NotFound,
        CommonError,
        DiscountNotSpecified,
        Info,
        Error,
        Success,
        Yellow,
        Red
    }
}
