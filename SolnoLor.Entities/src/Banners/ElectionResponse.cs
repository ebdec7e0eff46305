/*
 * Holds the deserialized election banner reply: the shared base response fields, plus a candidate
 * block with its next election date and a voter block with the vote date, home voting order id and
 * the degAllowed flag. Dates stay as strings.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Banners
{
    public class ElectionResponse : BaseResponse
    {
        [JsonProperty("candidate")]
        public Сandidate Candidate { get; set; }

        [JsonProperty("voter")]
        public Voter Voter { get; set; }
    }

    public class Сandidate
    {
        [JsonProperty("nextElectionDate")]
        public string NextElectionDate { get; set; }
    }

    public class Voter
    {
        [JsonProperty("voteDate")]
        public string VoteDate { get; set; }

        [JsonProperty("homeVotingOrderId")]
        public string HomeVotingOrderId { get; set; }

        [JsonProperty("degAllowed")]
        public bool DegAllowed { get; set; }
    }
}
