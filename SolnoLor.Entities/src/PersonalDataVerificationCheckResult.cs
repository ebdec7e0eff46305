/*
 * A verification status response whose per-document flow details drive two derived flags: whether
 * every check has reached a final state and whether all of them succeeded.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities
{
    public class PersonalDataVerificationCheckResult : BaseResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("flowDetails")]
        public IList<PersonalDataVerificationFlowDetail> FlowDetails { get; set; }
        [JsonIgnore]
        public bool VerificationIsOver
        {
            get
            {
                if (FlowDetails != null)
                {
                    // Failed, Succes and Canceled count as final, and any other status makes this
                    // false; an empty list gives true, as a null list does below.
                    return FlowDetails.All(x => x.Status == VerificationStatus.Failed || 
                        x.Status == VerificationStatus.Succes||
                        x.Status == VerificationStatus.Canceled);
                }
                return true;
            }
        }

        [JsonIgnore]
        public bool VerificationSucceed
        {
            get
            {
                if (FlowDetails != null)
                {
                    // An empty list also yields true here, because All holds vacuously, while a
                    // null list yields false.
                    return FlowDetails.All(x => x.Status == VerificationStatus.Succes);
                }
                return false;
            }
        }
    }
}
