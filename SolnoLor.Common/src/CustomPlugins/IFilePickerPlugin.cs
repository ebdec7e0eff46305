/*
 * Declares an asynchronous picker that returns one File and takes an optional fileTypes string
 * defaulting to empty.
 */
using System.Threading.Tasks;

namespace SolnoLor.Common.CustomPlugins
{
    public interface IFilePickerPlugin
    {
        Task<File> ChooseFile(string fileTypes = "");
    }
}
