/*
 * Form item carrying a strategy string from the "strategy" key.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
	public class WeltelinField : BaseItem
	{
		[JsonProperty("strategy")] 
		public string Strategy { get; set; }
	}
}
