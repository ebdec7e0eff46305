/*
 * Initialization request for the INN form: the constructor sets fixed routing values and then six
 * session attributes.
 */
using Newtonsoft.Json;
using SolnoLor.Utilities;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class InnFormInitializeParams : BaseInnParams
	{
		[JsonProperty("formModelMnemonic")]
		public string FormModelMnemonic { get; set; }
		[JsonProperty("formTargetId")]
		public string FormTargetId { get; set; }
		[JsonProperty("location")]
		public string Location { get; set; }
		[JsonProperty("srcSystem")]
		public string SrcSystem { get; set; }
		[JsonProperty("pageSize")]
		public int PageSize { get; set; }
		[JsonProperty("pageNum")]
		public int PageNum { get; set; }

		public InnFormInitializeParams()
		{
		  // These values must stay equal to the formMnemonic and targetId session attributes set
		  // below.
		  FormModelMnemonic = "263";
		  FormTargetId = "-10000000263";
		  Location = "0";
		  SrcSystem = "FG-MOB-ANDROID";
		  PageSize = 0;
		  PageNum = 0;

		  // The list is still null at this point, so this first call creates it; orderId is sent
		  // with a null value.
		  SetAttributeSafe("orderId");
		  SetAttributeSafe("userSelectedRegion", CommonConsts.DefaultRegion);
		  SetAttributeSafe("targetId", "-10000000263");
		  SetAttributeSafe("formMnemonic", "263");
		  SetAttributeSafe("supportSignature", "false");
		  SetAttributeSafe("timeout", "1");
		}
	}
}
