/*
 * Exposes the Section of the parent menu a tab view belongs to.
 */
using SolnoLor.Common.ViewModels.Common;

namespace SolnoLor.Client.Droid.Views.Interface
{
    public interface ITabView
    {
        Section ParentMenuSection { get; }
    }
}
