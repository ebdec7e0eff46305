/*
 * One status history entry with an optional creation time, comments, originator and status. The
 * Obsolete attribute warns on direct use and names a decorator type instead.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Geps
{
	[Obsolete("Напрямую использовать этот класс нельзя. Пользуйтесь декоратором (если возможно) - GepsStatusHistoryDecor.")]
	public class GepsStatusHistory
	{
		/// <summary>
		/// The format string is passed to the converter's constructor: two-digit day and month,
		/// four-digit year, then 24-hour hour and minute.
		/// </summary>
		[JsonConverter(typeof(DateTimeWithFormatConverter), "dd.MM.yyyy HH:mm")]
		[JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? CreateDate { get; set; }

		[JsonProperty("comments", NullValueHandling = NullValueHandling.Ignore)]
		public string Comments { get; set; }

		[JsonProperty("originator", NullValueHandling = NullValueHandling.Ignore)]
		public string Originator { get; set; }

		[JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
		public string Status { get; set; }
	}
}
