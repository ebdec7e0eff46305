/*
 * Represents one entry of a feed list as read from JSON and adds display helpers: a formatted
 * date, a title and subtitle with HTML tags stripped, and a FeedType that refines the raw order
 * type using Data.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Entities.Feed
{
	public class FeedItem
	{
		[JsonProperty("date")]
		public DateTime? Date { get; set; }

		/// <summary>
		/// Date is turned into text with the current culture and then parsed back with that same
		/// culture. A null Date gives an empty string, which fails to parse and yields
		/// string.Empty. The output is day.month.four-digit year, a comma, then 24-hour time.
		/// </summary>
		public string DateFormatted
		{
			get
			{
				DateTimeOffset dateTimeOffset = new DateTimeOffset();

				if(DateTimeOffset.TryParse(Date.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTimeOffset))
				{
					return dateTimeOffset.DateTime.ToString("dd.MM.yyyy, HH:mm");
				}

				return string.Empty;
			}
		}

		[JsonProperty("subTitle")]
		public string SubTitle { get; set; }

		[JsonProperty("mobileTitle")]
		public string GepsTitle { get; set; }

		[JsonProperty("data")]
		public Data Data { get; set; }

		[JsonProperty("unread")]
		public bool Unread { get; set; }

		[JsonProperty("hasQuiz")]
		public bool HasQuiz { get; set; }

		/// <summary>
		/// Holds the raw value read from JSON and is marked obsolete; callers should read the
		/// computed FeedType below.
		/// </summary>
		[JsonProperty("feedType")]
		[JsonConverter(typeof (DefaultStringEnumConverter))]
		[Obsolete("Вместо этого поля НУЖНО использовать FeedType")]
		public FeedType FeedTypeFromJson { get; set; }

		[JsonProperty("id")]
		public long Id { get; set; }

		[JsonProperty("extId")]
		public string ExtId { get; set; }

		[JsonProperty("title")]
		public string Title { get; set; }

		[JsonProperty("userId")]
		public long UserId { get; set; }

		[JsonProperty("status")]
		[JsonConverter(typeof (DefaultStringEnumConverter))]
		public FeedStatus Status { get; set; }

		[JsonIgnore]
		public string FormattedTitle => TextHelper.ClearHtmlTags2(Title, true);

		[JsonIgnore]
		public string FormattedSubtitle => TextHelper.ClearHtmlTags2(SubTitle, true);

		[JsonIgnore]
		public FeedType FeedType
		{
			get
			{
				if (FeedTypeFromJson != FeedType.Order)
					return this.FeedTypeFromJson;
				Data data = Data;
				if (data == null || !data.IsThirdPartyOrder)
					return FeedType.Order;
				return FeedType.ThirdPartyOrder;
			}
		}
	}
}
