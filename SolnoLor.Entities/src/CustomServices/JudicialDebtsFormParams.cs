/*
 * The person's data and cache status sent back with judicial debt results. The two dates are
 * nullable, so a missing value stays null.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using System;

namespace SolnoLor.Entities.CustomServices
{
	public class JudicialDebtsFormParams
	{
		[JsonProperty("firstName")]
		public string FirstName { get; set; }
		[JsonProperty("middleName")]
		public string MiddleName { get; set; }
		[JsonProperty("lastName")]
		public string LastName { get; set; }
		/// <summary>
		/// The second attribute argument is passed to the converter's constructor as its date
		/// format.
		/// </summary>
		[JsonProperty("birthDate")]
		[JsonConverter(typeof (DateTimeWithFormatConverter), "dd.MM.yyyy")]
		public DateTime? BirthDate { get; set; }
		[JsonProperty("lastUpdated")]
		[JsonConverter(typeof(InformersUpdateDateConverter))]
		public DateTime? LastUpdate { get; set; }
		[JsonProperty("fromCache")]
		public bool FromCache { get; set; }
	}
}
