/*
 * Defines validators: Validator carries an id, a mnemonic, a regular expression, a short
 * description and a message, while ValidatorReference keeps only a mnemonic and a message.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class Validator
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("mnemonic")]
        public string Mnemonic { get; set; }

        [JsonProperty("regexp")]
        public string Regexp { get; set; }

        /// <summary>
        /// Description reads "shortDescription" and Error reads "message", so these C# names differ
        /// from their JSON keys.
        /// </summary>
        [JsonProperty("shortDescription")]
        public string Description { get; set; }

        [JsonProperty("message")]
        public string Error { get; set; }
    }

    public class ValidatorReference
    {
        [JsonProperty("mnemonic")]
        public string Mnemonic { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
