/*
 * Adds an agreement flag, a link and disclaimer text to the shared base response fields.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Geps
{
	public class GetAgreementInfoResponse : BaseResponse
	{
		[JsonProperty("agreement")]
		public bool Agreement { get; set; }

		[JsonProperty("url")]
		public string Url { get; set; }

		[JsonProperty("disclaimer")]
		public string Disclaimer { get; set; }
	}
}
