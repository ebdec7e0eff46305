/*
 * The response to an individual-entrepreneur registration, read by Newtonsoft.Json. Its predicate
 * methods sort the result by the returned Code, or by Id and StateFacts.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Tutorial.Registration
{
    public class RegistrationIpData : BaseResponse, IErrorCode
    {
        [JsonProperty("stateFacts", NullValueHandling = NullValueHandling.Ignore)]
        public List<StateFact> StateFacts { get; set; }
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        public bool IsAlreadyRegistered()
        {
            // Equals is called on the literal, so a null Code gives false instead of throwing.
            return "VALNOZO-039972".Equals(Code); 
        }
        public bool IsErrorInn()
        {
            // Either of two codes counts as an INN error.
            return ("VALNOZO-036201".Equals(Code) || "VALNOZO-036203".Equals(Code)); 
        }
        public bool IsErrorOgrnip()
        {
            return "VALNOZO-037103".Equals(Code) || "VALNOZO-037101".Equals(Code);
        }
        public bool IsRegisterSuccess()
        {
            // Success needs all three conditions: a nonzero Id, a non-null StateFacts, and
            // StateFacts containing Identifiable. Id 5 with a null StateFacts gives false.
            return this.Id != 0 && (StateFacts != null) && StateFacts.Contains(StateFact.Identifiable);
        }
    }
}
