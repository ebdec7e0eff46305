/*
 * Declares payment operations: creating payments, listing and detailing them, receipt and charge
 * PDFs, bill lookup by UIN, requisites or commission query, QR data parsing and payment history.
 * Most members wrap results in BaseServiceResponse, but GetInfoAsync and GetChargeReceiptPdfAsync
 * use ContentResult. ProcessPaymentInfo is the only synchronous member; it takes a BillResponse,
 * the type GetInfoAsync yields, and returns PaymentInfo in a ContentResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Payment.Parameters;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Payment;

namespace SolnoLor.ContentProviders.Face
{
    public interface IPaymentContentProvider 
    {
        Task<BaseServiceResponse<PaymentResultResponse>> CreatePayment(PaymentCreateParameter request);
        /// <summary>
        /// This overload adds a phone string alongside the same parameter object.
        /// </summary>
        Task<BaseServiceResponse<PaymentResultResponse>> CreatePayment(PaymentCreateParameter request, string phone);

        /// <summary>
        /// All paging and date arguments are nullable, whereas GetPaymentHistoryByCategoryCode
        /// needs an explicit pageNumber.
        /// </summary>
        Task<BaseServiceResponse<PaymentGetListResponse>> GetPaymentList(DateTime? startDate, DateTime? endtDate, int? pageNumber, int? itemsPerPage, bool forceUpdate = false);
        Task<BaseServiceResponse<PaymentGetReceiptPdfResponse>> GetPaymentPdf(long paytmentId, long paytmentItemId);
        Task<BaseServiceResponse<PaymentGetReceiptPdfResponse>> GetChargePdf(long billId);
        Task<BaseServiceResponse<PaymentGetDetailsResponse>> GetPaymentDetails(long paymentId);
        Task<BaseServiceResponse<BillResponse>> BillByUIN(string uin);
        Task<BaseServiceResponse<BillResponse>> BillByParams(Dictionary<string, string> requisites, long? epguOrderId = null);
        Task<BaseServiceResponse<PaymentHistoryGetListResponse>> GetPaymentHistory(string supplierCode);
        Task<BaseServiceResponse<PaymentHistoryGetListResponse>> GetPaymentHistoryByCategoryCode(string categoryCode, int pageNumber);
        Task<BaseServiceResponse<QrResponse>> ParseQRcodeData(string data);
        /// <summary>
        /// summId is nullable, but amount and billId must be given; the result is a BillResponse,
        /// like BillByUIN and BillByParams.
        /// </summary>
        Task<BaseServiceResponse<BillResponse>> GetPaymentCommissions(long? summId, decimal amount, long billId);
        /// <summary>
        /// The bill that paymentId (a charge's UIN) pays, with its state.
        /// </summary>
        Task<ContentResult<BillResponse>> GetInfoAsync(string paymentId, PaymentInfoUIMode mode);
        ContentResult<PaymentInfo> ProcessPaymentInfo(BillResponse info);
        /// <summary>
        /// The charge receipt PDF of the bill that paymentId pays.
        /// </summary>
        Task<ContentResult<ChargeReceipt>> GetChargeReceiptPdfAsync(string paymentId, int copies, bool withToken);
    }
}
