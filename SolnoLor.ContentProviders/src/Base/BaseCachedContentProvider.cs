namespace SolnoLor.ContentProviders.Base
{
    /// <summary>
    /// Провайдер с кэшированием
    /// </summary>
    public class BaseCachedContentProvider
    {
    }
}
