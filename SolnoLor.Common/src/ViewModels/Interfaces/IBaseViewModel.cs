// ReSharper disable once CheckNamespace
namespace SolnoLor.Common.ViewModels.Interfaces
{
    /// <summary>
    /// Lifecycle notifications for view load, activation, deactivation and view unload.
    /// </summary>
    public interface IBaseViewModel
    {
        void ViewLoaded();

        void Activated();

        void Deactivated();

        void ViewUnloaded();
    }
}
