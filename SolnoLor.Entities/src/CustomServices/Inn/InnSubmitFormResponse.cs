/*
 * The submit result. MessageId is typed as object, so any JSON shape is accepted.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class InnSubmitFormResponse : BaseServiceResponse
	{
		[JsonProperty("validationErrors")]
		public ValidationErrors ValidationErrors { get; set; }
		[JsonProperty("messageId")]
		public object MessageId { get; set; }
		[JsonProperty("form")]
		public Form Form { get; set; }
	}
}
