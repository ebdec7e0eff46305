/*
 * Common base for debt bills such as AccountDebt and StateDutyDebt. It carries the bill id, name
 * and date, the fk number and kbk, the amount, the supplier, the number and series, and the linked
 * FineDocument.
 */
using System;
using Newtonsoft.Json;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Entities.CustomServices
{
    public class BaseDebtEntity
    {
        [JsonProperty("billId")]
        public string BillId { get; set; }

        [JsonProperty("billName")]
        public string BillName { get; set; }

        /// <summary>
        /// Nullable, so a missing or null billDate stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("billDate")]
        public DateTime? BillDate { get; set; }

        [JsonProperty("fkNumber")]
        public string FkNumber { get; set; }

        [JsonProperty("kbk")]
        public string Kbk { get; set; }

        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("supplierFullName")]
        public string SupplierFullName { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }

        [JsonProperty("series")]
        public string Series { get; set; }

        [JsonProperty("document")]
        public FineDocument Document { get; set; }
    }
}
