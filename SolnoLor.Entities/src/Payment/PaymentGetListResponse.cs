/*
 * Response with a page count in numPages and the returned payments as a list of Payment, on top of
 * BaseResponse fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Payment
{
    public class PaymentGetListResponse : BaseResponse
    {
        /// <summary>
        /// Количество страниц
        /// </summary>
        [JsonProperty("numPages")]
        public int NumPages { get; set; }

        /// <summary>
        /// Коллекция платежей
        /// </summary>
        [JsonProperty("payments")]
        public List<Payment> Payments { get; set; }
    }
}
