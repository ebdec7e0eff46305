/*
 * Key names and sender type codes used in payment data.
 */
namespace SolnoLor.Entities.Payment
{
    public static class PaymentConstants
    {
        public static string BillNumber = "billNumber";
        /// <summary>
        /// The SenderTypeCode_ fields below hold values for the senderTypeCode key.
        /// </summary>
        public static string SenderTypeCode = "senderTypeCode";
        public static string SenderTypeCode_QR = "QR";
        public static string SenderTypeCode_UIN = "PAY_UIN";
        public static string SenderTypeCode_Order = "ORDER";
        public static string SenderTypeCode_Geps = "GEPS";
    }
}
