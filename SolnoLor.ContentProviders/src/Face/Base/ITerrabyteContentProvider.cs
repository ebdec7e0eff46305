/*
 * Extends IContentProvider with fetching a file's bytes from a link.
 */
using System.Threading.Tasks;

namespace SolnoLor.ContentProviders.Face.Base
{
    public interface ITerrabyteContentProvider : IContentProvider
    {
        Task<byte[]> GetFileByLink(string url, bool addBaseUrl);
    }
}
