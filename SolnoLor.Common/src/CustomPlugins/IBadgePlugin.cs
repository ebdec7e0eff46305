/*
 * Exposes one read-write integer badge count for platform implementations.
 */
namespace SolnoLor.Common.CustomPlugins
{
    public interface IBadgePlugin
    {
        int Badge { get; set; }
    }
}
