/*
 * Names the external social or messenger links to open, with None at zero.
 */
namespace SolnoLor.Common.ViewModels.Support
{
    public enum UrlToOpen
    {
        None = 0,
        Facebook,
        Twitter,
        Vkontakte,
        Pririvan,
        Telegram,
        Odnoklassniki
    }
}
