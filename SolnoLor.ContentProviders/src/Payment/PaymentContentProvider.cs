/*
 * Builds and sends the payment service requests: payment and debt history, bill lookup by UIN or
 * requisites, payment creation, receipt and charge PDFs, QR code parsing and commission
 * calculation. Most methods fill Parameter or JsonParameter objects, choose where each goes (URL
 * segment, query string, request body or form), run one request object and return its
 * BaseServiceResponse. GetPaymentHistory first runs a white-list request to widen the supplier
 * codes. GetChargeReceiptPdfAsync chains GetInfoAsync, ProcessPaymentInfo and GetChargePdf. The
 * class keeps no fields between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Payment.Parameters;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.NSI;
using SolnoLor.Entities.Payment;
using SolnoLor.SAL.Requests;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Requests.NSI;
using SolnoLor.SAL.Requests.Orders;
using SolnoLor.SAL.Requests.Payment;
using SolnoLor.Utilities;

namespace SolnoLor.ContentProviders.Payment
{
    public class PaymentContentProvider : BaseContentProvider, IPaymentContentProvider
    {
        /// <summary>
        /// Appends supplier codes from the white list to the given code, then fetches one page of
        /// up to 100 debt payments for all of them.
        /// </summary>
        public async Task<BaseServiceResponse<PaymentHistoryGetListResponse>> GetPaymentHistory(string supplierCode)
        {
            var request = new GetWhiteListRequest();
            var jsonParameter = new JsonParameter();
            // Asks for the first page of one tree level, with every attribute selected by "*".
            jsonParameter.AddEntry("treeFiltering", "ONELEVEL");
            jsonParameter.AddEntry("pageNum", "1");
            jsonParameter.AddEntry("selectAttributes", new[] { "*" });
            jsonParameter.AddEntry("tx", "");


            var whiteList = await request.Execute(jsonParameter);

            // A null response and an empty item list both skip the merge, leaving supplierCode as
            // given.
            if (whiteList?.Data?.Items != null && whiteList.Data.Items.Any())
            {
                // Mnemonics gibdd, zendatra and fssp are dropped regardless of case; the rest are
                // joined with commas, e.g. "a" and "b" give "a,b".
                string newSuppliersCode = String.Join(",", whiteList.Data.Items.Where(y => y.attributeValues.IPSH_MNEMONIC.ToLower() != "gibdd" &&
                                                                                               y.attributeValues.IPSH_MNEMONIC.ToLower() != "zendatra" &&
                                                                                               y.attributeValues.IPSH_MNEMONIC.ToLower() != "fssp")
                                                                                        .Select(x => x.attributeValues.IPSH_MNEMONIC));
                // Appends only when at least one mnemonic passed the filter: "x" plus "a,b" gives
                // "x,a,b", and a null supplierCode gives ",a,b".
                if (newSuppliersCode.HasValue())
                {
                    supplierCode += String.Format(",{0}", newSuppliersCode);
                }
            }

            var debtPaymentRequest = new DebtPaymentRequest();
            var paramOnlyProcessed = new Parameter
            {
                Name = "onlyIsPaid",
                Value = "false",
                Type = ParameterType.UrlSegment
            };
            // The add-attributes flag, page 1 and page size 100 all go into URL segments.
            var addAttrs = new Parameter {Name = "addAttrs", Value = true, Type = ParameterType.UrlSegment};
            var pageNumberParameter = new Parameter
            {
                Name = "pageNumber",
                Value = 1,
                Type = ParameterType.UrlSegment
            };
            var pageSizeParameter = new Parameter
            {
                Name = "pageSize",
                Value = 100,
                Type = ParameterType.UrlSegment
            };

            // Carries the merged list, e.g. "x,a,b", as one URL segment.
            var supplierCodesParameter = new Parameter
            {
                Name = "supplierCodes",
                Value = supplierCode,
                Type = ParameterType.UrlSegment
            };

            return await debtPaymentRequest.Execute(addAttrs, pageNumberParameter, pageSizeParameter, supplierCodesParameter);
        }

        /// <summary>
        /// One page (20 entries) of the payment history of a debt category, e.g. "FINE" or "FSSP".
        /// </summary>
        public async Task<BaseServiceResponse<PaymentHistoryGetListResponse>> GetPaymentHistoryByCategoryCode(string categoryCode, int pageNumber)
        {
            var debtPaymentRequest = new DebtPaymentRequest();
            // Unlike GetPaymentHistory, these parameters go into the query string, and the page
            // size is fixed at 20.
            var categoryParameter = new Parameter { Name = "categoryCode", Value = categoryCode, Type = ParameterType.QueryString };
            var pageNumberParameter = new Parameter { Name = "pageNumber", Value = pageNumber, Type = ParameterType.QueryString };
            var pageSizeParameter = new Parameter { Name = "pageSize", Value = 20, Type = ParameterType.QueryString };
            return await debtPaymentRequest.Execute(categoryParameter, pageNumberParameter, pageSizeParameter);
        }

        /// <summary>
        /// Fills in missing arguments: page 1, 999 items, a start at DateTime.MinValue and an end
        /// at the midnight that begins tomorrow, so today's payments fall inside the range.
        /// </summary>
        public async Task<BaseServiceResponse<PaymentGetListResponse>> GetPaymentList(DateTime? startDate, DateTime? endtDate,
            int? pageNumber, int? itemsPerPage, bool forceUpdate = false)
        {
            var paymentGetListRequest = new PaymentGetListRequest
            {
                ForceCacheUpdate = forceUpdate
            };
            // Takes local time plus one day, cut to its date: at 15:30 on day D this gives 00:00
            // on D+1.
            var innerTomorrow = DateTime.Now;
            innerTomorrow = innerTomorrow.AddDays(1);
            var tomorrow = innerTomorrow.Date;

            // Serializes the whole filter to a JObject and sends it as the single Cmd query value.
            var param = new Parameter
            {
                Name = ParameterNames.Cmd,
                Value =  JObject.FromObject(new GetPaymentListParameter
                {
                    PageNumber = pageNumber ?? 1,
                    ItemsPerPage = itemsPerPage ?? 999,
                    StartDate = startDate ?? DateTime.MinValue,
                    EndDate = endtDate ?? tomorrow
                }),
                Type = ParameterType.QueryString
            };

            return await paymentGetListRequest.Execute(param);
        }

        public async Task<BaseServiceResponse<PaymentGetDetailsResponse>> GetPaymentDetails(long paymentId)
        {
            var paymentGetDetailsRequest = new PaymentGetDetailsRequest
            {

            };

            var param = new JsonParameter();
            // Sends the id as a string inside the Cmd JSON, whereas GetPaymentPdf adds its ids as
            // numbers.
            param.AddEntry("paymentId", paymentId.ToString());

            var stringValue = new Parameter
            {
                Name = ParameterNames.Cmd,
                Value = param.Value,
                Type = ParameterType.QueryString
            };

            return await paymentGetDetailsRequest.Execute(stringValue);
        }

        public async Task<BaseServiceResponse<BillResponse>> BillByUIN(string uin)
        {
            var request = new BillRequest();
            var billNumber = new Parameter()
            {
                Name = ParameterNames.Payment.BillNumber,
                Value = uin,
                Type = ParameterType.UrlSegment
            };
            var response = await request.Execute(billNumber);
            // Lifts only error code "17" from the bill data to the response-level Error, so
            // callers that check response.Error see it. Other data errors stay in Data alone.
            if (response != null && response.Data != null && response.Data.Error != null && response.Data.Error.Code == "17")
            {
                response.Error = response.Data.Error;
            }

            return response;
        }

        public async Task<BaseServiceResponse<PaymentResultResponse>> CreatePayment(PaymentCreateParameter request)
        {
            // Tags a request that has no order item list with the mobile interface code. With a
            // list, the caller's InterfaceTypeCode is kept. The caller's object is changed in
            // place.
            if (request.PaymentOrderItems == null)
            {
                request.InterfaceTypeCode = ParameterNames.InterfaceTypeCodeMobile;
            }
            return await CreatePaymentInternal(request);
        }

        public async Task<BaseServiceResponse<PaymentResultResponse>> CreatePayment(PaymentCreateParameter request, string phoneNumber)
        {
            if (request.PaymentOrderItems == null)
            {
                request.InterfaceTypeCode = ParameterNames.InterfaceTypeCodeMobile;
            }
            return await CreatePaymentInternal(request);
        }

        private async Task<BaseServiceResponse<PaymentResultResponse>> CreatePaymentInternal(
            PaymentCreateParameter parameter)
        {
            var request = new PaymentCreateRequest();

            // Sends the whole parameter as the request body. JObject.FromObject honours the
            // JsonProperty settings, so null members marked Ignore are dropped.
            var param = new Parameter
            {
                Value = JObject.FromObject(parameter),
                Type = ParameterType.RequestBody
            };

            return await request.Execute(param);
        }

        public async Task<BaseServiceResponse<PaymentGetReceiptPdfResponse>> GetPaymentPdf(long paytmentId, long paytmentItemId)
        {
            var request = new PaymentGetReceiptPdfRequest();

            var param = new JsonParameter();
            // Both ids go as numbers in one Cmd JSON query value.
            param.AddEntry(ParameterNames.Payment.PaymentId, paytmentId);
            param.AddEntry(ParameterNames.Payment.PaymentItemId, paytmentItemId);

            var stringValue = new Parameter
            {
                Name = ParameterNames.Cmd,
                Value = param.Value,
                Type = ParameterType.QueryString
            };
            var response = await request.Execute(stringValue);
            return response;
        }

        public async Task<BaseServiceResponse<PaymentGetReceiptPdfResponse>> GetChargePdf(long billId)
        {
            var request = new ChargeGetPdfRequest();

            // Uses the same Cmd pattern as GetPaymentPdf, but with only the bill id and the charge
            // PDF request.
            var param = new JsonParameter();
            param.AddEntry(ParameterNames.Payment.BillId, billId);

            var stringValue = new Parameter
            {
                Name = ParameterNames.Cmd,
                Value = param.Value,
                Type = ParameterType.QueryString
            };
            var response = await request.Execute(stringValue);
            return response;
        }


        public async Task<BaseServiceResponse<BillResponse>> BillByParams(Dictionary<string, string> requisites, long? epguOrderId = null)
        {
            var request = new BillRequestV3();

            // Turns each requisite into its own URL segment named by its key; the shared JSON
            // parameter is appended after them.
            var parameters = requisites.Select(x => new Parameter { Name = x.Key, Value = x.Value, Type = ParameterType.UrlSegment }).ToList();
            var commonParamater = new JsonParameter();
            // Without an order id the JSON parameter stays empty, but it is still added to the
            // request.
            if (epguOrderId != null)
            {
                // With an id the JSON holds attrs: [{name: "epgu_order_id", value: id}].
                commonParamater.AddEntry("attrs",
                    new List<object>()
                    {
                        new
                        {
                            name = "epgu_order_id",
                            value = epguOrderId
                        }
                    });
            }
            parameters.Add(commonParamater);

            var response = await request.Execute(parameters.ToArray());
            // Copies any data-level error to response.Error, not just code 17 as in BillByUIN.
            if (response?.Data?.Error != null)
            {
                response.Error = response.Data.Error;
            }
            return response;
        }

        public async Task<ContentResult<BillResponse>> GetInfoAsync(string paymentId, PaymentInfoUIMode mode)
        {
            // Looks the bill up through BillByParams, with paymentId sent as the billIds URL
            // segment.
            var response = await BillByParams(new Dictionary<string, string> { { "billIds", paymentId } });
            return new ContentResult<BillResponse> { State = ContentState.Of(response), Content = response?.Data };
        }

        public ContentResult<PaymentInfo> ProcessPaymentInfo(BillResponse info)
        {
            // Prefers a single Bill; otherwise takes the first entry of Bills. Success means a
            // bill was found, yet Content is always created and may wrap a null bill.
            var bill = info?.Bill ?? info?.Bills?.FirstOrDefault();
            return new ContentResult<PaymentInfo> { State = new ContentState { IsSuccess = bill != null }, Content = new PaymentInfo { BillDetails = bill } };
        }

        public async Task<ContentResult<ChargeReceipt>> GetChargeReceiptPdfAsync(string paymentId, int copies, bool withToken)
        {
            var info = (await GetInfoAsync(paymentId, PaymentInfoUIMode.UI_Normal)).Bind(ProcessPaymentInfo);
            // When the combined state is not successful, returns only that state, with no content.
            if (!info.State.IsSuccess)
                return new ContentResult<ChargeReceipt> { State = info.State };

            var bill = info.Content.BillDetails;
            var response = await GetChargePdf(bill.Id);
            var data = response?.Data?.Data?.DataBase64;
            // Names the file after the bill plus ".pdf". The base64 text is decoded only when
            // present; otherwise Body is null.
            var file = new ReceiptFile { Name = bill.BillName + ".pdf", MimeType = response?.Data?.MimeType, Body = data.HasValue() ? Convert.FromBase64String(data) : null };
            // Content is null when no PDF data came back, while State still reflects the response.
            return new ContentResult<ChargeReceipt> { State = ContentState.Of(response), Content = data.HasValue() ? new ChargeReceipt { FileRaw = file } : null };
        }

        public async Task<BaseServiceResponse<QrResponse>> ParseQRcodeData(string data)
        {
            var request = new QRcodeParsingRequest();
            // Sends the raw QR text as a text/plain body, not as JSON.
            var requestParameter = new Parameter
            {
                ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/plain"),
                Value = data,
                Type = ParameterType.RequestBody
            };
            return await request.Execute(requestParameter);
        }

        public async Task<BaseServiceResponse<BillResponse>> GetPaymentCommissions(long? summId, decimal amount, long billId)
        {
            var request = new GetPaymentCommissionsRequest();
            var requestParam = new JsonParameter();
            // Builds billSumm: [{summId, amount}] in the JSON; summId may be null.
            requestParam.AddEntry("billSumm", new List<object>()
            {
                new
                {
                    summId = summId,
                    amount = amount
                }
            });

            // Sends bill_id as a GetOrPost parameter, which RestSharp puts in the query string or
            // form body depending on the HTTP method.
            var id = new Parameter()
            {
                Type = ParameterType.GetOrPost,
                Name = "bill_id",
                Value = billId
            };

            return await request.Execute(requestParam, id);
        }
    }
}
