namespace SolnoLor.Entities.Orgs
{
    using Newtonsoft.Json;

    /// <summary>
    /// Provides complete information about the employee.
    /// </summary>
    public class FullEmployeeAttributes : EmployeeAttributes
    {
        /// <summary>
        /// Gets or sets the data of the organization employee.
        /// </summary>
        [JsonProperty("person", NullValueHandling = NullValueHandling.Ignore)]
        public EmployeeData Employee { get; set; }
    }
}
