/*
 * Declares a contract with no members, so any class satisfies it.
 */
namespace SolnoLor.ContentProviders.Face
{
    public interface IEventsContentProvider
    {
    }
}
