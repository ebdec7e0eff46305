/*
 * Declares a consents popup that a platform implementation can show and close.
 */
namespace SolnoLor.Common.CustomPlugins
{
    public interface IConsentsPopupPlugin
    {
        void ShowPopup();

        void Close();
    }
}
