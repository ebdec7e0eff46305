/*
 * Declares a file cache contract with an Init step and an asynchronous load-and-save of one file
 * by URL.
 */
using System.Threading.Tasks;

namespace SolnoLor.Common.CustomPlugins
{
    public interface IFileCachePlugin
    {
        Task LoadAndSaveFile(string url);

        void Init();
    }
}
