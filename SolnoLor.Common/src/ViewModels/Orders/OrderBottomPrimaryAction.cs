/*
 * Names the bottom primary action of an order screen: none, or order payment.
 */
namespace SolnoLor.Common.ViewModels.Orders
{
    public enum OrderBottomPrimaryAction
    {
        None,
        OrderPayment,
    }
}
