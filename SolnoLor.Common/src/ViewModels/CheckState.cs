/*
 * Lists the outcomes of a check: unknown, success, failure, no network and refresh-token error.
 */
namespace SolnoLor.Common.ViewModels
{
    public enum CheckState
    {
        Unknown,
        Succes,
        Failed,
        NetworkUnavailable,
        RefreshTokenError
    }
}
