/*
 * Exposes the Section that a main menu item belongs to.
 */
using SolnoLor.Common.ViewModels.Common;

namespace SolnoLor.Business.Droid.Views.Interface
{
    public interface IMainMenuItem
    {
        Section Section { get; }
    }
}
