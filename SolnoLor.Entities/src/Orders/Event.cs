using System;
using Newtonsoft.Json;
using SolnoLor.Entities.Common;

namespace SolnoLor.Entities.Orders
{
    /// <summary>
    /// One status event in an order's history. Status is the status code as OrderStatus,
    /// StatusId the same code as a number.
    /// </summary>
    public class Event
    {
        [JsonProperty("id")]
        public long? Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("sender")]
        public string Sender { get; set; }

        [JsonProperty("author")]
        public string Author { get; set; }

        [JsonProperty("date")]
        public DateTime? Date { get; set; }

        [JsonProperty("mnemonic")]
        public string Mnemonic { get; set; }

        [JsonProperty("statusId")]
        public int StatusId { get; set; }

        [JsonIgnore]
        public OrderStatus Status
        {
            get { return (OrderStatus)StatusId; }
            set { StatusId = (int)value; }
        }

        [JsonProperty("sendMessageAllowed")]
        public bool SendMessageAllowed { get; set; }

        [JsonProperty("cancelAllowed")]
        public bool CancelAllowed { get; set; }

        [JsonProperty("editAllowed")]
        public bool EditAllowed { get; set; }

        [JsonProperty("epguComment")]
        public EpguComment EpguComment { get; set; }
    }

    /// <summary>
    /// A message or payment event of an order; InOut is "in" for incoming messages.
    /// </summary>
    public class OrderEvent
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("inOut")]
        public string InOut { get; set; }

        [JsonProperty("sender")]
        public string Sender { get; set; }

        [JsonProperty("author")]
        public string Author { get; set; }

        [JsonProperty("date")]
        public DateTime? Date { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("unreadEvent")]
        public bool UnreadEvent { get; set; }
    }

    /// <summary>
    /// A file attached to or sent in reply to an order; OrderHistId links it to its status event.
    /// </summary>
    public class OrderResultFile
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("mimeType")]
        public string MimeType { get; set; }

        [JsonProperty("orderHistId")]
        public long? OrderHistId { get; set; }

        [JsonProperty("mnemonic")]
        public string Mnemonic { get; set; }

        [JsonProperty("link")]
        public string Link { get; set; }

        [JsonProperty("hasDigitalSignature")]
        public bool HasDigitalSignature { get; set; }
    }

    /// <summary>
    /// The last invitation to an office visit: the office address and the appointment code.
    /// </summary>
    public class OrderInvitation
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// An order in the order list.
    /// </summary>
    public class Order
    {
    }
}
