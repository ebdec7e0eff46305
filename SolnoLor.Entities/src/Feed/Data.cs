/*
 * Carries the type-specific extra fields of a feed item, filled by Newtonsoft.Json from the JSON
 * keys named in each attribute; IsThirdPartyOrder is the one computed member and reads only
 * ImOrgName.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Entities.Feed
{
	/// <summary>
	/// Type-specific extra data of a feed item.
	/// </summary>
	public class Data
	{
		[JsonProperty("amount")]
		public string Amount { get; set; }

		[JsonProperty("imExpireDate")]
		public DateTime? ImExpireDate { get; set; }

		[JsonProperty("imOrgName")]
		public string ImOrgName { get; set; }

		[JsonProperty("snippets")]
		public List<Snippet> Snippets { get; set; }

		[JsonProperty("toDoctor")]
		public string ToDoctor { get; set; }

		/// <summary>
		/// A blank or whitespace-only organisation name counts as absent.
		/// </summary>
		public bool IsThirdPartyOrder
		{
			get { return !string.IsNullOrWhiteSpace(ImOrgName); }
		}

		/// <summary>
		/// The JSON key is ipshPaymentStatus, and the value goes through DefaultStringEnumConverter
		/// instead of the default enum handling.
		/// </summary>
		[JsonProperty("ipshPaymentStatus")]
		[JsonConverter(typeof (DefaultStringEnumConverter))]
		public PaymentStatus PaymentStatus { get; set; }

		[JsonProperty("attachCnt")]
		public int AttachmentCount { get; set; }

		[JsonProperty("deptMessageType")]
		public string GepsMessageType { get; set; }

		/// <summary>
		/// orderCreator is read through JsonStringToObjectConverter&lt;OrderCreator&gt;, not by
		/// plain object deserialisation.
		/// </summary>
		[JsonProperty("orderCreator")]
		[JsonConverter(typeof(JsonStringToObjectConverter<OrderCreator>))]
		public OrderCreator OrderCreator { get; set; }

		[JsonProperty("channel")]
		public string Channel { get; set; }

		[JsonProperty("hasRegLetter")]
		public bool HasRegLetter { get; set; }

		/// <summary>
		/// Nullable, so a missing unreadThread stays null, unlike AttachmentCount which falls to 0.
		/// </summary>
		[JsonProperty("unreadThread")]
		public int? UnreadThread { get; set; }

		[JsonProperty("useAsDraftVisible")]
		public bool UseAsDraftVisible { get; set; }
	}
}
