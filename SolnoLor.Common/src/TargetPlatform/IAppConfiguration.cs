/*
 * Exposes catalog codes and whether the running app is a business app.
 */
namespace SolnoLor.Common.TargetPlatform
{
    public interface IAppConfiguration
    {
        string MainCatalogCode { get; }
        string FullCatalogCode { get; }
        bool IsBusinessApp { get; }
    }
}
