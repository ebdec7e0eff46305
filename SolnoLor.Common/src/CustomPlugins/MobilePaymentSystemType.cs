/*
 * Lists the three mobile payment systems whose availability IPermissionPlugin tests.
 */
namespace SolnoLor.Common.CustomPlugins
{
    public enum MobilePaymentSystemType
    {
        ApplePay,

        AndroidPay,

        SamsungPay
    }
}
