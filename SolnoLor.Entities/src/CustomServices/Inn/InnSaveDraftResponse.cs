/*
 * The draft id and version returned after a save; the id is a long.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class InnSaveDraftResponse : BaseServiceResponse
	{
		[JsonProperty("draftId")]
		public long DraftId { get; set; }
		[JsonProperty("draftVersion")]
		public int DraftVersion { get; set; }
	}
}
