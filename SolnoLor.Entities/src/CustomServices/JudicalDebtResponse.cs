/*
 * The "form" payload typed as a BaseCustomFormResponse of JudicalDebt items, read through a custom
 * converter.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.CustomServices
{
	public class JudicalDebtResponse : BaseResponse
	{
		[JsonProperty("form")]
		[JsonConverter(typeof(CustomFormContentConverter<JudicalDebt, JudicialDebtsFormParams>))]
		public BaseCustomFormResponse<JudicalDebt, JudicialDebtsFormParams> Form { get; set; }
	}
}
