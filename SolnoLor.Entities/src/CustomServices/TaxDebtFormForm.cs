/*
 * The tax bill form envelope: a mnemonic and the field content.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.CustomServices
{
	public class TaxDebtFormForm
	{
		[JsonProperty("mnemonic")]
		public string Mnemonic { get; set; }
		[JsonProperty("content")]
		public TaxDebtFormContent Content { get; set; }
	}
}
