/*
 * Exposes the busy-capable view model that a platform plugin treats as current.
 */
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.CustomPlugins
{
    public interface ICurrentViewModelPlugin
    {
        BusyCapableViewModel ViewModel { get; }
    }
}
