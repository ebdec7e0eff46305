/*
 * Adapter row view types, numbered from 1 rather than 0.
 */
namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    internal enum CatalogDepartmenContactInfotViewType
    {
        TopHeader = 1,
        GroupHeader = 2,
        Contact = 3,
        Office = 4
    }
}
