namespace SolnoLor.ContentProviders.Face.Base
{
    /// <summary>
    /// Marker of the content providers.
    /// </summary>
    public interface IContentProvider
    {
    }
}
