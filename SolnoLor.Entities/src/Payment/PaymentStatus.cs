/*
 * Detailed payment states, each given its own sequential number rather than a separate bit. Values
 * 1 to 8 are refund steps, 9 to 18 cover incomplete, denied, creation-error and aborted steps, 19
 * to 26 are confirmation steps, 27 is RETURNED and 28 is NEW.
 */
using System;

namespace SolnoLor.Entities.Payment
{
    [Flags]
    public enum PaymentStatus
    {
        /// <summary>
        /// 0 is the value an unset field of this type holds.
        /// </summary>
        UNKNOWN = 0,
        PAYMENT_REFUNDED = 1,
        PAYMENT_REFUND_DENIED = 2,
        PAY_SERVICE_ORDER_REFUNDED = 3,
        PAY_SERVICE_ORDER_REFUND = 4,
        SERVICE_PROVIDER_ORDER_REFUNDED = 5,
        SERVICE_PROVIDER_ORDER_REFUND = 6,
        PAY_BANK_ORDER_REFUNDED = 7,
        PAY_BANK_ORDER_REFUND = 8,
        INCOMPLETE = 9,
        PAYMENT_DENIED = 10,
        PAYMENT_CREATION_ERROR = 11,
        PAYMENT_ABORTED = 12,
        PAY_SERVICE_ABORTED = 13,
        PAY_SERVICE_ABORTING = 14,
        SERVICE_PROVIDER_ABORTED = 15,
        SERVICE_PROVIDER_ABORTING = 16,
        BANK_PAY_ABORTED = 17,
        BANK_PAY_ABORTING = 18,
        BANK_PAY_CONFIRMED = 19,
        BANK_PAY_CONFIRMATION = 20,
        BANK_PAY_ORDER_CONFIRMED = 21,
        BANK_PAY_ORDER_CONFIRMATION = 22,
        SERVICE_PROVIDER_CONFIRMED = 23,
        SERVICE_PROVIDER_CONFIRMATION = 24,
        PAY_SERVICE_CONFIRMED = 25,
        PAY_SERVICE_CONFIRMATION = 26,
        RETURNED = 27,
        NEW = 28,
        /// <summary>
        /// Implicit numbering continues after NEW = 28, so these three members are 29, 30 and 31.
        /// </summary>
        Error,
        PayExecutionError,
        PayExecutionTimout
    }
}
