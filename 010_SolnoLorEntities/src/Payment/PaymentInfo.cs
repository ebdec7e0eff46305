namespace SolnoLor.Entities.Payment
{
    /// <summary>
    /// How the payment information is to be shown.
    /// </summary>
    public enum PaymentInfoUIMode
    {
        UI_Normal
    }

    /// <summary>
    /// A payment's bill, as the payment information gives it.
    /// </summary>
    public class PaymentInfo
    {
        public BillDetails BillDetails { get; set; }
    }

    /// <summary>
    /// A charge's receipt file, decoded.
    /// </summary>
    public class ChargeReceipt
    {
        public byte[] FileRaw { get; set; }
    }
}
