/*
 * Asynchronous contract turning a short link string into a full link string.
 */
using System.Threading.Tasks;

namespace SolnoLor.ContentProviders.Utility
{
    public interface IUtilityContentProvider
    {
        Task<string> GetFullLinkByShort(string shrt);
    }
}
