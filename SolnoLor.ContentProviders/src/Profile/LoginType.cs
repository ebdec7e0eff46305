/*
 * Three login kinds with no explicit values, so Phone=0, SNILS=1, Email=2.
 */
namespace SolnoLor.ContentProviders.Profile
{
    public enum LoginType
    {
        Phone,
        SNILS,
        Email
    }
}
