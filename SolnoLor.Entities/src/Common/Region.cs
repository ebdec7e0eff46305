/*
 * A region tree node whose Id setter pads the value on the right with zeros to at least 11
 * characters.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SolnoLor.Entities.Common
{
	public class Region
	{
		private string _id;
		[JsonProperty("id")]
		public string Id
		{
			get => _id;
			set
			{
				// Null or empty input is ignored and the previous id is kept. "77" is stored as
				// "77000000000", and values of 11 or more characters are kept as they are.
				if (!string.IsNullOrEmpty(value))
				{
					while (value.Length < 11)
						value += "0";
					_id = value;
				}
			}
		}

		[JsonProperty("title")]
		public string Title { get; set; }
		[JsonProperty("ico")]
		public string Icon { get; set; }
		[JsonProperty("children")]
		public List<Region> Children { get; set; }
	}
}
