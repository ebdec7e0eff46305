/*
 * Models one debt category as groups of bills of a given type. Each group has its own name, payer
 * identifier, document and totals, and the section also has a result block for all groups
 * together.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Informers
{
	public class InformerSection<TBill> : BaseResponse
	{
		[JsonProperty("groups")]
		public List<FineGroup<TBill>> Groups { get; set; }

		[JsonProperty("result")]
		public InformerBaseResult Result { get; set; }

        /// <summary>
        /// Counts only the groups. A section with one group that holds no bills still reports true,
        /// and a null Groups gives false.
        /// </summary>
        public bool HasItems => Groups != null && Groups.Count != 0;
    }

    public class FineGroup<TBill> : BaseResponse
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("payerIdentifier")]
        public string PayerIdentifier { get; set; }

        [JsonProperty("result")]
        public InformerBaseResult Result { get; set; }

        [JsonProperty("document")]
        public FineDocument Document { get; set; }

        [JsonProperty("bills")]
        public List<TBill> Bills { get; set; }
    }

	/// <summary>
	/// Holds only a result block beside the base response fields.
	/// </summary>
	public class FineBillsList : BaseResponse
	{
        [JsonProperty("result")]
        public InformerBaseResult Result { get; set; }
	}
}
