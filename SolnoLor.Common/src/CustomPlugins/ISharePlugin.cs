/*
 * Declares sharing of text with a URL and copying text to the clipboard.
 */
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.CustomPlugins
{
    public interface ISharePlugin
    {
        void Share(string content, string url);

        void CopyToClipboard(string textToCopy);
    }
}
