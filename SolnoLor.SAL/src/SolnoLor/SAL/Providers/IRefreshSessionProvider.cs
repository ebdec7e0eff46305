/*
 * Contract for refreshing session tokens asynchronously; the result is a bool.
 */
using System.Threading.Tasks;

namespace SolnoLor.SAL.Providers
{
   public interface IRefreshSessionProvider
    {
        Task<bool> RefreshTokens();
    }
}
