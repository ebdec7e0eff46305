/*
 * General payment states, numbered implicitly from 0 in the order listed, so INPROGRESS is 0 and
 * Pay is 10.
 */
namespace SolnoLor.Entities.Payment
{
    public enum PaymentCommonStatus
    {
        INPROGRESS,
        DONE,
        ABORTED,
        CONFIRMED,
        Error,
        New,
        Unpaid,
        Waiting,
        Billed,
        Problem,
        Pay
    }
}
