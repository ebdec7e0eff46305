namespace SolnoLor.Entities.Payment
{
    using System;

    using Newtonsoft.Json;

    /// <summary>
    /// Начисление.
    /// </summary>
    public class Charge
    {
        /// <summary>
        /// Gets or sets billing id. 
        /// </summary>
        /// <value>
        /// Charge numeric id.
        /// </value>
        [JsonProperty("billId")]
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets bill number.
        /// </summary>
        [JsonProperty("billNumber")]
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets bill name.
        /// </summary>
        [JsonProperty("billName")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets bill date.
        /// </summary>
        [JsonProperty("billDate")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets supplur organization inn.
        /// </summary>        
        [JsonProperty("supplierInn")]
        public string SupplierInn { get; set; }

        /// <summary>
        /// Gets or sets supplier organization name. 
        /// </summary>
        [JsonProperty("supplierName")]
        public string SupplierName { get; set; }

        /// <summary>
        /// Gets or sets bill payment deadline.
        /// </summary>
        [JsonProperty("payBeforeDate")]
        public DateTime PayBeforeDate { get; set; }

        /// <summary>
        /// Gets or sets bill date of creation.
        /// </summary>
        [JsonProperty("createDate")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets Bill status.
        /// </summary>
        /// <value>
        /// Bill status.
        /// </value>
        [JsonProperty("billStatus")]
        public BaseDirectory Status { get; set; }

        /// <summary>
        /// Gets whether charge is paid or not.
        /// </summary>
        [JsonProperty("isPaid")]
        public bool IsPaid { get; set; }

        /// <summary>
        /// Gets or sets bill type.
        /// </summary>
        [JsonProperty("billType")]
        public BaseDirectory Type { get; set; }

        /// <summary>
        /// Gets or sets bill amount.
        /// </summary>
        [JsonProperty("amount")]
        public float Amount { get; set; }

        /// <summary>
        /// Gets or sets bill currency.
        /// </summary>
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets bill comment.
        /// </summary>
        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets bill service.
        /// </summary>
        [JsonProperty("service")]
        public BaseDirectory Service { get; set; }

        /// <summary>
        /// Gets or sets bill source.
        /// </summary>
        [JsonProperty("billSource")]
        public BaseDirectory Source { get; set; }

        /// <summary>
        /// Gets or sets bill service type.
        /// </summary>
        [JsonProperty("serviceType")]
        public BaseDirectory ServiceType { get; set; }
    }
}
