/*
 * Distinguishes birth certificates issued in Russia, in the USSR, or elsewhere.
 */
namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors
{
    public enum BirthCertificateType
    {
        Russia,
        USSR,
        Other
    }
}
