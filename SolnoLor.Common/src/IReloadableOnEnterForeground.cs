/*
 * Declares a single parameterless callback with no result for implementers to handle.
 */
namespace SolnoLor.Common
{
    public interface IReloadableOnEnterForeground
    {
        void ReloadableOnEnterForeground();
    }
}
