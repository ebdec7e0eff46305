/*
 * Top-level container form with a title and a Steps view over its FormStep items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;
using System.Linq;

namespace SolnoLor.Entities.Forms
{
	public class Form : BaseContainerItem
	{
		[JsonProperty("title")]
		public string Title { get; set; }

		/// <summary>
		/// Alias for sub forms.
		/// </summary>
		[JsonIgnore]
		public List<FormStep> Steps { get { return Items.Where(x => x is FormStep).Cast<FormStep>().ToList(); } }
	}
}
