/*
 * Names the order list tabs: all orders, orders in process, and drafts.
 */
namespace SolnoLor.Common.ViewModels.Orders
{
    public enum OrderTab
    {
        AllOrders,
        InProcessOrders,
        Drafts
    }
}
