/*
 * Contract for items that have a settable name and checked state.
 */
namespace SolnoLor.Utilities.Interfaces
{
    public interface ICheckable
    {
        string Name { get; set; }

        bool IsChecked { get; set; }
    }
}
