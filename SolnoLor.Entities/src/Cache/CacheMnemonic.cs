namespace SolnoLor.Entities.Cache
{
    /// <summary>
    /// Group of cached request records (stored as int in CacheRequestRecord.Mnemonic); None is not grouped.
    /// </summary>
    public enum CacheMnemonic
    {
        None,
        CatalogServices,
        Create,
        DeleteInstrumentRequest,
        FeedList,
        GepsGetByCategory,
        GepsGetFile,
        Informers,
        KND,
        OBJECTTYPE_ONLY,
        ORDERS,
        PaymentGetList,
        Profile,
        UserDocuments,
        WITHOUT_OBJECTID,
        WITH_USERID
    }
}
