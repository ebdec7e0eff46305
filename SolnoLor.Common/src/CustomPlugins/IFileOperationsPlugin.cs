/*
 * Declares asynchronous emailing of files, either several attachments with recipient lists or one
 * attachment with single addresses; every argument except the attachments defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolnoLor.Common.CustomPlugins
{
    public interface IFileOperationsPlugin
    {
        Task EmailFiles(IEnumerable<File> attachments, IEnumerable<string> to = null, IEnumerable<string> cc = null, string subject = null, string body = null);

        Task EmailFile(File attachment, string to = null, string cc = null, string subject = null, string body = null);

    }
}
