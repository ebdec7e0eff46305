/*
 * Tracks the load progress of a support file: unloaded, loading or loaded.
 */
namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public enum SupportFileDecorState
    {
        Unloaded,
        Loading,
        Loaded
    }
}
