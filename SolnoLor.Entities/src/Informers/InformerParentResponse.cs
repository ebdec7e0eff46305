/*
 * Generic reply that pairs a totals block with a list of bills of any type. Unlike the other
 * models, its JSON keys are the capitalised Result and Bills.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Informers
{
	public class InformerParentResponse<TType> : BaseResponse
	{
		[JsonProperty("Result")]
		public InformerBaseResult Result { get; set; }

		[JsonProperty("Bills")]
		public List<TType> Bills { get; set; }

        /// <summary>
        /// False both when Bills is missing and when it is empty.
        /// </summary>
        public bool HasItems => Bills != null && Bills.Count != 0;
    }
}
