/*
 * Response model of a message thread read from JSON, with dates, status history, messages and a
 * string dictionary of extra parameters. The methods work only on AddParams: two wrap it in a new
 * AddParamsUtils on every call and return what that helper builds, and two look up single keys in
 * it. Many fields are typed object, so they accept whatever JSON shape arrives.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Geps
{
	public class GepsThread : BaseResponse
	{
		/// <summary>
		/// Ignore on this non-nullable int means a JSON null is skipped and the value stays 0
		/// instead of failing, as with Read, Archived and ThreadId; on writing it is always
		/// present, since it cannot be null.
		/// </summary>
		[JsonProperty("threadType", NullValueHandling = NullValueHandling.Ignore)]
		public int ThreadType { get; set; }

		/// <summary>
		/// All three dates use the converter with the day.month.year hour:minute pattern passed as
		/// its constructor argument.
		/// </summary>
		[JsonProperty("sendDate", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(DateTimeWithFormatConverter), "dd.MM.yyyy HH:mm")]
		public DateTime? SendDate { get; set; }

		[JsonProperty("deadlineDate", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(DateTimeWithFormatConverter), "dd.MM.yyyy HH:mm")]
		public DateTime? DeadlineDate { get; set; }

		[JsonConverter(typeof(DateTimeWithFormatConverter), "dd.MM.yyyy HH:mm")]
		[JsonProperty("updateDate", NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? UpdateDate { get; set; }

		[JsonProperty("statusHistory", NullValueHandling = NullValueHandling.Ignore)]
		public List<GepsStatusHistory> StatusHistory { get; set; }

		[JsonProperty("agencyName", NullValueHandling = NullValueHandling.Ignore)]
		public object AgencyName { get; set; }

		[JsonProperty("messages", NullValueHandling = NullValueHandling.Ignore)]
		public List<CoreMessage> Messages { get; set; }

		[JsonProperty("threadTypeName", NullValueHandling = NullValueHandling.Ignore)]
		public string ThreadTypeName { get; set; }

		[JsonProperty("hasAttachments", NullValueHandling = NullValueHandling.Ignore)]
		public bool? HasAttachments { get; set; }

		[JsonProperty("statusMnemonic", NullValueHandling = NullValueHandling.Ignore)]
		public string StatusMnemonic { get; set; }

			[JsonProperty("messageCount", NullValueHandling = NullValueHandling.Ignore)]
			public object MessageCount { get; set; }

		[JsonProperty("read", NullValueHandling = NullValueHandling.Ignore)]
		public bool Read { get; set; }

			[JsonProperty("baseMessageId", NullValueHandling = NullValueHandling.Ignore)]
			public object BaseMessageId { get; set; }

			[JsonProperty("firstMessageId", NullValueHandling = NullValueHandling.Ignore)]
			public object FirstMessageId { get; set; }

			[JsonProperty("appealed", NullValueHandling = NullValueHandling.Ignore)]
			public object Appealed { get; set; }

		[JsonProperty("archived", NullValueHandling = NullValueHandling.Ignore)]
		public bool Archived { get; set; }

			[JsonProperty("additionalData", NullValueHandling = NullValueHandling.Ignore)]
			public object AdditionalData { get; set; }

			[JsonProperty("daysLeft", NullValueHandling = NullValueHandling.Ignore)]
			public object DaysLeft { get; set; }

		[JsonProperty("fromName", NullValueHandling = NullValueHandling.Ignore)]
		public object FromName { get; set; }

		[JsonProperty("toName", NullValueHandling = NullValueHandling.Ignore)]
			public object ToName { get; set; }

			[JsonProperty("deadlinePercent", NullValueHandling = NullValueHandling.Ignore)]
			public object DeadlinePercent { get; set; }

		[JsonProperty("threadId", NullValueHandling = NullValueHandling.Ignore)]
		public int ThreadId { get; set; }

		[JsonProperty("subject", NullValueHandling = NullValueHandling.Ignore)]
		public object Subject { get; set; }

		[JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
		public string Status { get; set; }

		/// <summary>
		/// The custom converter decides how the JSON becomes this dictionary, which the methods
		/// below read.
		/// </summary>
		[JsonProperty("addParams", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(AttributeValueToDictionaryConverter))]
		public Dictionary<string, string> AddParams { get; set; }

		/// <summary>
		/// Each call builds a fresh AddParamsUtils over the current dictionary, so changes to
		/// AddParams show in the next result.
		/// </summary>
		public Dictionary<string, string> CreatePaymentParams()
		{
			var additionalParamsUtils = new AddParamsUtils(AddParams);
			return additionalParamsUtils.CreatePaymentParams();
		}

		public GibddFine CreateFine()
		{
			var addParamsUtils = new AddParamsUtils(AddParams);
			return addParamsUtils.CreateFine();
		}

		/// <summary>
		/// True only when the dictionary exists, holds the key and the HasValue extension accepts
		/// its value; once AddParams is set, name must not be null, since Dictionary throws on a
		/// null key.
		/// </summary>
		public bool HasParam(string name)
		{
			return AddParams != null && AddParams.ContainsKey(name) && AddParams[name].HasValue();
		}

		/// <summary>
		/// Returns the stored value as is, possibly empty, so it can be non-null where HasParam is
		/// false; a missing key or null AddParams gives null.
		/// </summary>
		public string GetParam(string name)
		{
			if (AddParams != null && AddParams.ContainsKey(name))
			{
				return AddParams[name];
			}
			return null;
		}
	}
}
