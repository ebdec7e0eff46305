/*
 * Contract exposing read-only advertising and vendor identifiers and copying text to the
 * clipboard.
 */
#region Usings

#endregion


namespace SolnoLor.Common.Services
{
    public interface IDeviceService
    {
        string AdvertisingId { get; }
        string AdId { get; }
        string VendorId { get; }
        void CopyToClipboard(string value);
    }
}
