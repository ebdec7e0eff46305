/*
 * Says where a signature comes from: an order, Geps, or unknown.
 */
namespace SolnoLor.Common.ViewModels.Feed
{
    public enum SignatureSource
    {
        Unknown,
        Order,
        Geps
    }
}
