/*
 * Exposes the Section of the parent menu for a tab view.
 */
using SolnoLor.Common.ViewModels.Common;

namespace SolnoLor.Business.Droid.Views.Interface
{
    public interface ITabView
    {
        Section ParentMenuSection { get; }
    }
}
