namespace SolnoLor.Entities.Orgs
{
    using Base;

    /// <summary>
    /// List of employee groups.
    /// </summary>
    public class EmployeeGroups : BaseGetCollectionResponse<string>
    {
    }
}
