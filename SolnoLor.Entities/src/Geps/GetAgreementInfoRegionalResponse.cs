/*
 * Reads a regional agreement status, an optional hint with an availability flag and popup links,
 * and a reminder text. Every property ignores JSON nulls, so a null value leaves the property at
 * its default.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Geps
{
	public class GetAgreementInfoRegionalResponse
	{
		[JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
		public AgreementStatus Status { get; set; }

		[JsonProperty("hint", NullValueHandling = NullValueHandling.Ignore)]
		public Hint Hint { get; set; }

		[JsonProperty("remind", NullValueHandling = NullValueHandling.Ignore)]
		public string Remind { get; set; }
	}

	public class Hint
	{
		/// <summary>
		/// A null available is skipped instead of failing conversion to a non-nullable bool, so the
		/// flag stays false.
		/// </summary>
		[JsonProperty("available", NullValueHandling = NullValueHandling.Ignore)]
		public bool Available { get; set; }

        // Ссылка для mobile/desktop.
        [JsonProperty("popup", NullValueHandling = NullValueHandling.Ignore)]
		public string Popup { get; set; }

        // Ссылка для mobile-only.
		[JsonProperty("mobilePopup", NullValueHandling = NullValueHandling.Ignore)]
		public string MobilePopup { get; set; }
	}
}
