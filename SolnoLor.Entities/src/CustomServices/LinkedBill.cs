/*
 * Plain JSON model that ties a bill number to its payer identifier, article, type and vehicle
 * details. It does not derive from BaseDebtEntity and has no behaviour of its own.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.CustomServices
{
	/// <summary>
	/// Задолженность за нарушение ПДД типа Постановление
	/// </summary>
	public class LinkedBill
	{
		[JsonProperty("payerIdentifier")]
		public string PayerIdentifier { get; set; }

		[JsonProperty("fkNumber")]
		public string FkNumber { get; set; }

		[JsonProperty("articleCode")]
		public string ArticleCode { get; set; }

		[JsonProperty("articleName")]
		public string ArticleName { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }

		[JsonProperty("carName")]
		public string CarName { get; set; }

		[JsonProperty("numberPlate")]
		public string NumberPlate { get; set; }
	}
}
