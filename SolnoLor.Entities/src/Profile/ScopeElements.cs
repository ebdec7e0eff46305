using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// Body of a consent acceptance: the consent's scopes as the user left them.
    /// </summary>
    public class ScopeElements
    {
        public ScopeElements(ConsentsActiveAndRevokeList item)
        {
            Elements = item.Scopes?.Elements;
        }

        [JsonProperty("elements")]
        public List<ActionsElement> Elements { get; set; }
    }
}
