/*
 * The "form" payload typed with TaxDebt items and TaxDebtsFormParams, read through a custom
 * converter.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.CustomServices
{
	public class TaxDebtResponse : BaseResponse
	{
		[JsonProperty("form")]
		[JsonConverter(typeof(CustomFormContentConverter<TaxDebt, TaxDebtsFormParams>))]
		public BaseCustomFormResponse<TaxDebt, TaxDebtsFormParams> Form { get; set; }
	}
}
