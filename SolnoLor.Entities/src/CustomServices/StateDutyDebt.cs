/*
 * Describes one state duty debt. On top of BaseDebtEntity it carries the same extra fields as
 * AccountDebt: dates, original amount, order id, source details, the white-list flag, and the
 * article code and name.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.CustomServices
{
	public class StateDutyDebt : BaseDebtEntity
	{
		[JsonProperty("actualDate")]
		public string ActualDate { get; set; }

		[JsonProperty("discountDate")]
		public string DiscountDate { get; set; }

		[JsonProperty("originalAmount")]
		public double OriginalAmount { get; set; }

		[JsonProperty("orderId")]
		public string OrderId { get; set; }

		[JsonProperty("sourcePhone")]
		public string SourcePhone { get; set; }

		[JsonProperty("sourceColor")]
		public string SourceColor { get; set; }

		[JsonProperty("sourceFullName")]
		public string SourceFullName { get; set; }

		[JsonProperty("sourceFosText")]
		public string SourceFosText { get; set; }

		[JsonProperty("sourceShortName")]
		public string SourceShortName { get; set; }

		[JsonProperty("sourceApplication")]
		public string SourceApplication { get; set; }

		/// <summary>
		/// Read through JsonBoolConverter instead of the default boolean reader, like the matching
		/// field in AccountDebt.
		/// </summary>
		[JsonProperty("selectedByWhiteList"), JsonConverter(typeof(JsonBoolConverter))]
		public bool SelectedByWhiteList { get; set; }

		[JsonProperty("articleCode")]
		public string ArticleCode { get; set; }

		[JsonProperty("articleName")]
		public string ArticleName { get; set; }
	}
}
