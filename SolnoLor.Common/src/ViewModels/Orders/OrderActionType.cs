/*
 * Names what to do with an order: use it as a draft, edit it, or continue it.
 */
namespace SolnoLor.Common.ViewModels.Orders
{
    public enum OrderActionType
    {
        None,
        UseAsDraft,
        Edit,
        Continue
    }
}
