/*
 * Exposes the Section that a main menu item stands for.
 */
using SolnoLor.Common.ViewModels.Common;

namespace SolnoLor.Client.Droid.Views.Interface
{
    public interface IMainMenuItem
    {
        Section Section { get; }
    }
}
