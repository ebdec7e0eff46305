/*
 * Lists the mail banner states, visible only inside this assembly.
 */
namespace SolnoLor.Common.ViewModels.Geps
{
    internal enum MailBannerState
    {
        NoBanner,
        LiteProfile,
        LiteVerification,
        LiteVerificationFailed,
        Standart
    }
}
