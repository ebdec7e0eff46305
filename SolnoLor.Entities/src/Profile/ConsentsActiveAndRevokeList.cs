using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// One consent of the user, active, archived or waiting. Dates are Unix-epoch seconds, 0 when
    /// absent; Expire is the period in minutes, 0 for an unlimited one.
    /// </summary>
    public class ConsentsActiveAndRevokeList
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("sysname")]
        public string Sysname { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("orgShortName")]
        public string OrgShortName { get; set; }

        [JsonProperty("orgAddress")]
        public string OrgAddress { get; set; }

        [JsonProperty("responsibleObject")]
        public string ResponsibleObject { get; set; }

        [JsonProperty("createdOn")]
        public long CreatedOn { get; set; }

        [JsonProperty("updatedOn")]
        public long UpdatedOn { get; set; }

        [JsonProperty("issuedOn")]
        public long IssuedOn { get; set; }

        [JsonProperty("expiredOn")]
        public long ExpiredOn { get; set; }

        [JsonProperty("expire")]
        public long Expire { get; set; }

        [JsonProperty("actions")]
        public ActionsElements Actions { get; set; }

        [JsonProperty("scopes")]
        public ActionsElements Scopes { get; set; }

        [JsonProperty("purposes")]
        public ActionsElements Purposes { get; set; }
    }

    public class ActionsElements
    {
        [JsonProperty("elements")]
        public List<ActionsElement> Elements { get; set; }
    }

    public class ActionsElement
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("sysname")]
        public string Sysname { get; set; }

        [JsonProperty("required")]
        public bool Required { get; set; }

        [JsonProperty("isEnabled")]
        public bool IsEnabled { get; set; }
    }
}
