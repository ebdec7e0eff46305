/*
 * Short summary with organization, address, comment, status id and two dates: a raw string and a
 * typed local date.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Feed
{
	public class Snippet
	{
		[JsonProperty("comment")]
		public string Comment { get; set; }

		[JsonProperty("orgName")]
		public string OrgName { get; set; }

		[JsonProperty("address")]
		public string Address { get; set; }

		[JsonProperty("date")]
		public string Date { get; set; }

		/// <summary>
		/// Parses the string Date with the current culture. Null or unparseable text gives an empty
		/// string, and the clock time is printed as written, without converting the offset.
		/// </summary>
		public string DateFormatted
		{
			get
			{
				DateTimeOffset result;
				if (DateTimeOffset.TryParse(Date, CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
				{
					return result.DateTime.ToString("dd.MM.yyyy, HH:mm");
				}

				return string.Empty;
			}
		}

		[JsonProperty("localDate")]
		public DateTime LocalDate { get; set; }

		[JsonProperty("statusId")]
		public int StatusId { get; set; }
	}
}
