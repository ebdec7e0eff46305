/*
 * Holds a numeric evaluation and an optional text comment from JSON.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Feed
{
	public class FeedbackNps
	{
		[JsonProperty("evaluation")]
		public int Evaluation { get; set; }

		[JsonProperty("text")]
		public string Text { get; set; }
	}
}
