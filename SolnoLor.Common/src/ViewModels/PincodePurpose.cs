/*
 * Says what a PIN code is used for: registration, the profile mobile number, or email.
 */
namespace SolnoLor.Common.ViewModels
{
    public enum PincodePurpose
    {
        Undefined,
        Registration,
        ProfileMobileNumber,
        Email
    }
}
