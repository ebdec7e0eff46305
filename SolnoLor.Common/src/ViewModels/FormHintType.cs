/*
 * Names the form hint styles: default, verification and confirmation.
 */
namespace SolnoLor.Common.ViewModels
{
    public enum FormHintType
    {
        Default,
        Verificate,
        Confirm
    }
}
