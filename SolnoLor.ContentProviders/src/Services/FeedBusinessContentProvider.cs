/*
 * Inherits all FeedContentProvider behavior unchanged, adding no members of its own.
 */
namespace SolnoLor.ContentProviders.Services
{
    public class FeedBusinessContentProvider : FeedContentProvider
    {
    }
}
