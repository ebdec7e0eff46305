/*
 * The result of initializing a form: order, draft id and version, and the form itself.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class InnFormInitializeResponse : BaseServiceResponse
	{
		/// <summary>
		/// With NullValueHandling.Ignore, a JSON null leaves 0 here instead of failing on a value
		/// type.
		/// </summary>
		[JsonProperty("orderId", NullValueHandling = NullValueHandling.Ignore)]
		public int OrderId { get; set; }
		[JsonProperty("draftId", NullValueHandling = NullValueHandling.Ignore)]
		public long DraftId { get; set; }
		[JsonProperty("draftVersion", NullValueHandling = NullValueHandling.Ignore)]
		public int DraftVersion { get; set; }
		[JsonProperty("form", NullValueHandling = NullValueHandling.Ignore)]
		public Form Form { get; set; }
	}
}
