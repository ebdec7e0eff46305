namespace SolnoLor.Entities.Orgs
{
    using Newtonsoft.Json;

    /// <summary>
    /// Сведения об Организации пользователя.
    /// </summary>
    public class UserOrganization : BaseOrgData
    {     
        /// <summary>
        /// Gets or sets chief name.
        /// </summary>
        [JsonProperty("chief")]
        public string Chief { get; set; }

        /// <summary>
        /// Gets or sets the contact phone organization employees.
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the email of organization employees.
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the active state of organization.
        /// </summary>
        [JsonProperty("active")]
        public bool Active { get; set; }
    }
}
