namespace SolnoLor.Entities.Orgs
{
    /// <summary>
    /// This class contains information about employee access rights.
    /// </summary>
    public class AccessRights
    {
        /// <summary>
        /// Gets or sets the list of access rights.
        /// </summary>
        public EmployeeAccessRights Rights { get; set; }
    }
}
