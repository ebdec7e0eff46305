/*
 * Names three reference-book kinds: gender, citizenship and identity document.
 */
namespace SolnoLor.Common.Extensions
{
    public enum ReferenceBookType
    {
        Gender,
        CitizenShip,
        IdDocument
    }
}
