/*
 * Lists the states of a payments list: none, loading, error and empty.
 */
namespace SolnoLor.Common.ViewModels.CustomServices
{
    public enum PaymentsState
    {
        None = 0,
        Loading,
        Error,
        Empty
    }
}
