/*
 * Plain JSON model for the order part of a feed item's details. It has no logic, so every value is
 * exactly what the payload carried. Nullable types (long?, bool?, DateTime?) can tell a missing
 * key apart from a false or zero value, while plain bool, int, long and DateTime fall back to
 * their defaults when a key is absent. Collections have no initializer and stay null when their
 * key is missing, so callers must check them before iterating.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Orders;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Entities.Feed
{
	public class OrderFeedItemDetails
	{
		[JsonProperty("orderType")]
		public string OrderType { get; set; }
		
		[JsonProperty("hasNewStatus")]
		public bool HasNewStatus { get; set; }
		
		[JsonProperty("stateOrgId")]
		public long? StateOrgId { get; set; }
		
		[JsonProperty("hasChildren")]
		public bool HasChildren { get; set; }
		
		[JsonProperty("stateStructureName")]
		public string StateStructureName { get; set; }
		
		[JsonProperty("formVersion")]
		public string FormVersion { get; set; }
		
		/// <summary>
		/// Elements are typed as object, so JSON objects arrive as Json.NET tokens rather than as a
		/// concrete event class.
		/// </summary>
		[JsonProperty("orderAttributeEvents")]
		public IList<object> OrderAttributeEvents { get; set; }
		
		[JsonProperty("eserviceId")]
		public string EserviceId { get; set; }
		
		[JsonProperty("servicePassportId")]
		public string ServicePassportId { get; set; }
		
		[JsonProperty("serviceEpguId")]
		public string ServiceEpguId { get; set; }
		
		/// <summary>
		/// A JSON null for these non-nullable numbers makes Json.NET throw a conversion error,
		/// unlike the long? fields.
		/// </summary>
		[JsonProperty("currentStatusHistoryId")]
		public long CurrentStatusHistoryId { get; set; }
		
		[JsonProperty("hasTimestamp")]
		public bool HasTimestamp { get; set; }
		
		[JsonProperty("orderStatusName")]
		public string OrderStatusName { get; set; }
		
		[JsonProperty("paymentStatusEvents")]
		public IList<OrderEvent> PaymentStatusEvents { get; set; }
		
		[JsonProperty("readyToPush")]
		public bool ReadyToPush { get; set; }
		
		[JsonProperty("payback")]
		public bool Payback { get; set; }
		
		[JsonProperty("mkguDeliveryId")]
		public long? MkguDeliveryId { get; set; }
		
		/// <summary>
		/// The JSON key id is exposed as OrderId; because it is nullable, a missing id stays null.
		/// </summary>
		[JsonProperty("id")]
		public long? OrderId { get; set; }
		
		[JsonProperty("signCnt")]
		public int SignCnt { get; set; }
		
		[JsonProperty("allFileSign")]
		public bool AllFileSign { get; set; }
		
		/// <summary>
		/// NoPaidPaymentCount, HasNoPaidPayment and OrderPayments come from separate keys, and
		/// nothing here keeps them consistent with each other.
		/// </summary>
		[JsonProperty("noPaidPaymentCount")]
		public int NoPaidPaymentCount { get; set; }
		
		[JsonProperty("orderStatusId")]
		public int OrderStatusId { get; set; }
		
		/// <summary>
		/// Statuses, InfoMessages and CurrentStatusHistory all share the Orders.Event type.
		/// </summary>
		[JsonProperty("statuses")]
		public List<Orders.Event> Statuses { get; set; }

		[JsonProperty("infoMessages")]
		public List<Orders.Event> InfoMessages { get; set; }

		[JsonProperty("textMessages")]
		public List<OrderEvent> TextMessages { get; set; }

		[JsonProperty("qrLink")]
		public OrderResultFile QrLink { get; set; }
		
		/// <summary>
		/// Mapped from updated, and stays null when that key is missing.
		/// </summary>
		[JsonProperty("updated")]
		public DateTime? LastUpdateDate { get; set; }
		
		/// <summary>
		/// Non-nullable, so a missing orderDate leaves DateTime.MinValue.
		/// </summary>
		[JsonProperty("orderDate")]
		public DateTime OrderDate { get; set; }
		
		[JsonProperty("hasNoPaidPayment")]
		public bool HasNoPaidPayment { get; set; }
		
		[JsonProperty("gisdo")]
		public bool Gisdo { get; set; }
		
		[JsonProperty("userSelectedRegion")]
		public string UserSelectedRegion { get; set; }
		
		[JsonProperty("edsStatus")]
		public string EdsStatus { get; set; }
		
		/// <summary>
		/// AllowToDelete is bool?, unlike AllowToEdit, so only for deletion can an absent key be
		/// told apart from false.
		/// </summary>
		[JsonProperty("allowToDelete")]
		public bool? AllowToDelete { get; set; }
		
		/// <summary>
		/// The JSON key requestDate is exposed under the name CreateDate.
		/// </summary>
		[JsonProperty("requestDate")]
		public DateTime? CreateDate { get; set; }
		
		[JsonProperty("hasPreviewPdf")]
		public bool HasPreviewPdf { get; set; }
		
		[JsonProperty("stateOrgCode")]
		public string StateOrgCode { get; set; }
		
		[JsonProperty("testUser")]
		public bool TestUser { get; set; }
		
		[JsonProperty("personType")]
		public string PersonType { get; set; }
		
		/// <summary>
		/// The serviceTargetId key is read into ReestrId.
		/// </summary>
		[JsonProperty("serviceTargetId")]
		public long? ReestrId { get; set; }
		
		[JsonProperty("unreadMessageCnt")]
		public int UnreadMessageCnt { get; set; }
		
		/// <summary>
		/// QrLink, the response files and the attachment files all use OrderResultFile.
		/// </summary>
		[JsonProperty("orderResponseFiles")]
		public List<OrderResultFile> OrderResponseFiles { get; set; }
		
		[JsonProperty("hasResult")]
		public bool HasResult { get; set; }
		
		[JsonProperty("serviceName")]
		public string ServiceName { get; set; }
		
		[JsonProperty("userId")]
		public int UserId { get; set; }
		
		[JsonProperty("orderAttachmentFiles")]
		public List<OrderResultFile> OrderAttachmentFiles { get; set; }
		
		/// <summary>
		/// Online and Closed are tri-state: null means the key was absent or null.
		/// </summary>
		[JsonProperty("online")]
		public bool? Online { get; set; }
		
		[JsonProperty("closed")]
		public bool? Closed { get; set; }
		
		[JsonProperty("location")]
		public string Location { get; set; }
		
		[JsonProperty("readyToSign")]
		public bool ReadyToSign { get; set; }
		
		[JsonProperty("currentStatusHistory")]
		public Orders.Event CurrentStatusHistory { get; set; }
		
		[JsonProperty("stateStructureId")]
		public string StateStructureId { get; set; }
		
		/// <summary>
		/// sourceSystem is exposed as SrcSystem; ExtSystem below is a separate bool key.
		/// </summary>
		[JsonProperty("sourceSystem")]
		public string SrcSystem { get; set; }
		
		[JsonProperty("orderPayments")]
		public List<OrderPayment> OrderPayments { get; set; }
		
		[JsonProperty("tpRequestInfo")]
		public TpRequestInfo TpRequestInfo { get; set; }
		
		[JsonProperty("extSystem")]
		public bool ExtSystem { get; set; }
		
		[JsonProperty("useAsTemplate")]
		public bool UseAsTemplate { get; set; }
		
		[JsonProperty("allowToEdit")]
		public bool AllowToEdit { get; set; }
		
		[JsonProperty("lastInvitation")]
		public OrderInvitation LastInvitation { get; set; }
		
		[JsonProperty("hasActiveInviteToEqueue")]
		public bool HasActiveInviteToEqueue { get; set; }
		
		[JsonProperty("inviteToEqueueUrl")]
		public string InviteToEqueueUrl { get; set; }
		
		[JsonProperty("multRegion")]
		public bool MultRegion { get; set; }
		
		[JsonProperty("serviceUrl")]
		public string ServiceUrl { get; set; }
		
		[JsonProperty("checkQueue")]
		public bool CheckQueue { get; set; }
		
		[JsonProperty("deprecatedService")]
		public bool DeprecatedService { get; set; }
	}
}
