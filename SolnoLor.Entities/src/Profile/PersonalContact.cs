/*
 * Contact entry that adds display and state helpers to AbstractContact: whether it is new, whether
 * it has a value, a placeholder for empty values and the type as text. The helper properties are
 * left out of JSON, while the verification strings are skipped when null.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Profile
{
    [System.Obsolete("use PersonalContactDecor instead")]
    public class PersonalContact : AbstractContact
    {
        /// <summary>
        /// Placeholder returned by ValueString when Value has no content by the HasValue extension.
        /// </summary>
        private const string EmptyValueStr = "Не заполнено";

        /// <summary>
        /// A missing Id and an Id of 0 both mark the contact as new.
        /// </summary>
        [JsonIgnore]
        public bool IsNew
        { get { return (this.Id == null ? true : this.Id.Value == 0); } }

        [JsonIgnore]
        public string InitialValue { get; set; }

        [JsonIgnore]
        public bool HasValue
        {
            // A whitespace-only Value counts as empty here.
            get { return string.IsNullOrWhiteSpace(this.Value) ? false : true; }
        }

        /// <summary>
        /// ContactType is a non-nullable enum, so NullValueHandling never skips it;
        /// DefaultStringEnumConverter handles its JSON form.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(DefaultStringEnumConverter))]
        public PersonalContactType ContactType { get; set; }

        [JsonIgnore]
        public string ContactTypeString
        {
            get { return this.ContactType.ToString(); }
        }

        [JsonIgnore]
        public string ValueString
        {
            // The setter writes Value directly, so assigning the placeholder text stores it as a
            // real value.
            get { return this.Value.HasValue() ? this.Value : EmptyValueStr; }
            set { this.Value = value; }
        }

        [JsonProperty("vrfStu", NullValueHandling = NullValueHandling.Ignore)]
        public string Verifed { get; set; }

        /// <summary>
        /// A new value waiting for confirmation, and its verification state.
        /// </summary>
        [JsonProperty("vrfValue", NullValueHandling = NullValueHandling.Ignore)]
        public string VerifyingValue { get; set; }

        [JsonProperty("vrfValStu", NullValueHandling = NullValueHandling.Ignore)]
        public string VerifyingNewValueStatus { get; set; }

        /// <summary>
        /// Being a non-nullable bool, this is always written, false included; a payload without it
        /// leaves false.
        /// </summary>
        [JsonProperty("isCfmCodeExpired", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsCfmCodeExpired { get; set; }
    }
}
