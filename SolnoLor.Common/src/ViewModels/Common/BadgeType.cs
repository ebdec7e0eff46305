/*
 * Names the badge categories: all, support, Geps and feed.
 */
namespace SolnoLor.Common.ViewModels.Common
{
    public enum BadgeType
    {
        All,
        Support,
        Geps,
        Feed
    }
}
