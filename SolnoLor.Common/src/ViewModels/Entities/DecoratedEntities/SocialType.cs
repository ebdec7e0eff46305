/*
 * Names three social networks, with Vkontakte fixed at zero.
 */
namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public enum SocialType
    {
        Vkontakte = 0,
        Odniklassniki,
        Viber
    }
}
