/*
 * Describes a file as a mutable name, MIME type and byte body.
 */
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Common.Interfaces
{
    public interface IFile
    {
        string Name { get; set; }

        string Mime { get; set; }

        byte[] Body { get; set; }
    }
}
