/*
 * Row kinds for a contact-info list, numbered from 1, so 0 matches none.
 */
namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    enum CatalogDepartmenContactInfotViewType
    {
        TopHeader = 1,
        GroupHeader,
        Contact,
        Office
    }
}
