/*
 * One tax charge as an IParamDebt: payer, payee and bank details, the amount and payment status,
 * all mapped from their JSON keys. Discounts are not carried: HasDiscount is always false and both
 * discount values are always null. ParamsKey and CacheDate are JsonIgnore, so code must set them
 * and they never reach JSON.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Payment;
using System;

namespace SolnoLor.Entities.CustomServices
{
	public class TaxDebt : IParamDebt
	{
		/// <summary>
		/// The backing field of Payment; the accessors only read and write it, and the JSON key is
		/// "tempPayment".
		/// </summary>
		private PaymentOld _payment;

		[JsonProperty("tempPayment")]
		public PaymentOld Payment { get { return _payment; } set { _payment = value; } }
		[JsonProperty("ipshAdditionalAttrs")]
		public string IpshAdditionalAttributes { get; set; }
		[JsonProperty("innfl")]
		public string Innfl { get; set; }
		/// <summary>
		/// Not read from or written to JSON, so it is empty after deserialization until code sets
		/// it.
		/// </summary>
		[JsonIgnore]
		public string ParamsKey { get; set; }
		[JsonProperty("fio")]
		public string Fio { get; set; }
		[JsonProperty("adrfl")]
		public string Adrfl { get; set; }
		[JsonProperty("innpol")]
		public string Innpol { get; set; }
		[JsonProperty("kpppol")]
		public string Kpppol { get; set; }
		[JsonProperty("naim")]
		public string Naim { get; set; }
		[JsonProperty("naimpol")]
		public string Naimpol { get; set; }
		[JsonProperty("schetpol")]
		public string Schetpol { get; set; }
		[JsonProperty("codeno")]
		public string Codeno { get; set; }
		[JsonProperty("naimbank")]
		public string Naimbank { get; set; }
		[JsonProperty("bik")]
		public string Bik { get; set; }
		[JsonProperty("korrschet")]
		public string Korrschet { get; set; }
		[JsonProperty("vidnalog")]
		public string Vidnalog { get; set; }
		[JsonProperty("okato")]
		public string Okato { get; set; }
		[JsonProperty("kbk")]
		public string Kbk { get; set; }
		[JsonProperty("srok")]
		[Obsolete("use property PayBefore")]
		public string Srok { get; set; }
		/// <summary>
		/// Summa is kept as the raw JSON string, while Amount holds a separate numeric value.
		/// </summary>
		[JsonProperty("summa")]
		public string Summa { get; set; }
		[JsonProperty("osnplat")]
		public string Osnplat { get; set; }
		/// <summary>
		/// Read through a custom converter instead of Json.NET's default bool parsing.
		/// </summary>
		[JsonProperty("isPaid")]
		[JsonConverter(typeof(JsonBoolConverter))]
		public bool IsPaid { get; set; }
		[JsonProperty("typplatFriendly")]
		public string TypplatFriendly { get; set; }
		[JsonProperty("statusfl")]
		public string Statusfl { get; set; }
		[JsonProperty("statusflFriendly")]
		public string StatusflFriendly { get; set; }
		[JsonProperty("indexdoc")]
		public string Indexdoc { get; set; }
		[JsonProperty("fkNumber")]
		public string FkNumber { get; set; }
		[JsonProperty("id")]
		public string Id { get; set; }
		[JsonProperty("type")]
		public string Type { get; set; }
		[JsonProperty("paidId")]
		public string PaidId { get; set; }
		[JsonProperty("billSource")]
		public string BillSource { get; set; }
		[JsonProperty("billId")]
		public string BillId { get; set; }
		[JsonProperty("billName")]
		public string BillName { get; set; }

		/// <summary>
		/// The three discount members are fixed values, which meet the IParamDebt contract without
		/// any data.
		/// </summary>
		[JsonIgnore]
		public bool HasDiscount
		{
			get { return false; }
		}

		[JsonIgnore]
		public double? OriginalSum
		{
			get { return null; }
		}

		[JsonIgnore]
		public DateTime? DiscountDateTime
		{
			get { return null; }
		}

		/// <summary>
		/// Json-ignored, so after deserialization it holds DateTime's default until code assigns
		/// it.
		/// </summary>
		[JsonIgnore]
		public DateTime CacheDate { get; set; }

		[JsonProperty("zendatraName")]
		public string ZendatraName { get; set; }

		[JsonProperty("supplierFullName")]
		public string SupplierFullName { get; set; }

		[JsonProperty("amount")]
		public double Amount { get; set; }

		[JsonProperty("billDate")]
		public DateTime? BillDate { get; set; }

		/// <summary>
		/// The type name is resolved against the parent namespace SolnoLor.Entities.
		/// </summary>
		[JsonProperty("document")]
		public Informers.FineDocument Document { get; set; }
	}
}
