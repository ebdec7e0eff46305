/*
 * Wraps the paidIds JSON array as a list of PaidInfo payment records.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SolnoLor.Entities.Payment
{
    public class PaidIds
    {
        [JsonProperty("paidIds")]
        public IList<PaidInfo> Pamyments { get; set; }
    }
}
