/*
 * Groups fixed string keys for message, support, pincode and catalog data. Each constant's value
 * is the literal key string.
 */
namespace SolnoLor.Common
{
    public static class CosKeys
    {
        public const string GepsRecentlyDeletedMessageId = "geps_deleted_id";
        public const string SupportNewMessageDate = "sup_new_mes_date";
        public const string PincodEnteredKey = "pincode_entered";

        public const string CatalogSubDepartmentsKey = "catalog_subdebt";
    }
}
