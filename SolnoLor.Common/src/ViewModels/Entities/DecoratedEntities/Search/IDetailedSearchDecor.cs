/*
 * Describes a search result item that is also a navigation target. It adds an id, a settable URL,
 * an icon URL, a title and a subtitle.
 */
using SolnoLor.Common.Navigation;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search
{
    public interface IDetailedSearchDecor: IViewModelNavigation
    {
        string Id { get; }

        string Url { get; set; }

        string IconUrl { get; }

        string Title { get; }

        string Subtitle { get; }
    }
}
