namespace SolnoLor.Entities.Orgs
{
    using Base;

    /// <summary>
    /// The list of organizations response.
    /// </summary>
    public class UserOrgsListResponse : BaseGetCollectionResponse<UserOrganization>
    {
    }
}
