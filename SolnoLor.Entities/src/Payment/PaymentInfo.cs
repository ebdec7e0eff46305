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
    /// A charge's receipt, as the file the server gives.
    /// </summary>
    public class ChargeReceipt
    {
        public ReceiptFile FileRaw { get; set; }
    }

    /// <summary>
    /// A receipt file: its name, media type and decoded content.
    /// </summary>
    public class ReceiptFile
    {
        public string Name { get; set; }

        public string MimeType { get; set; }

        public byte[] Body { get; set; }
    }
}
