/*
 * Flat set of named attribute strings; with no JsonProperty attributes, JSON keys bind to these
 * properties by name.
 */
namespace SolnoLor.Entities.NSI
{
    public class RefAttributeValues
    {
        public string IPSH_MNEMONIC { get; set; }

        public string APPEAL_URL { get; set; }

        public string COLOR { get; set; }

        public string PHONE { get; set; }

        public string UIN_PRIFIX { get; set; }

        public string FULL_NAME { get; set; }

        public string SHORT_NAME { get; set; }

        public string URL { get; set; }
    }
}
