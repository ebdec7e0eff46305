/*
 * Names an order's primary action, such as Survey, Equeue, LookQueue, sending by email, an order
 * action or a third-party step.
 */
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Common.ViewModels.Validation;
using SolnoLor.Entities.Orders;

namespace SolnoLor.Common.ViewModels.Orders
{
    public enum OrderPrimaryAction
    {
        None,
        Survey,
        Equeue,
        LookQueue,
        SendThrouhgEmail,
        OrderAction,
        ThirdParty
    }
}
