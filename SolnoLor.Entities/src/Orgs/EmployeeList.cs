namespace SolnoLor.Entities.Orgs
{
    using Base;

    /// <summary>
    /// The list of employee.
    /// </summary>
    public class EmployeeList : BaseGetCollectionResponse<FullEmployeeAttributes>
    {
    }
}
