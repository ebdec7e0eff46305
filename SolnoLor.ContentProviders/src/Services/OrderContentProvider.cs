/*
 * Wraps the order-related service calls behind the IOrderContentProvider interface. Each public
 * method creates a request object, packs its arguments either into a JsonParameter command or into
 * RestSharp Parameters (URL segment, query string, form field, HTTP header or cookie), awaits the
 * request's Execute, and returns the resulting BaseServiceResponse as it is. The class keeps no
 * fields. The only shared pieces are the IsMobileParameter property, which builds a new parameter
 * on every read, and Session.Instance, which GetOrderPayments reads.
 */
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Services.Business;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Orders;
using SolnoLor.SAL.Security;
using RestSharp.Portable;
using System;
using System.Threading.Tasks;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.ContentProviders.Services
{
    public class OrderContentProvider : TerrabyteContentProvider, IOrderContentProvider
    {
        /// <summary>
        /// Page number and page size are always sent. Each filter is added only when it is set, and
        /// an empty stateOrgCode or srcSytem is treated like null. For example, GetList(10, 2,
        /// stateOrgCode: "") sends only PageNum 2 and PageSize 10. forceUpdate is passed on only as
        /// the request's ForceCacheUpdate flag.
        /// </summary>
        public async Task<BaseServiceResponse<OrderListResponse>> GetList(int pageSize = 20, int pageNum = 1, bool forceUpdate = false, string stateOrgCode = null, DateTime? startDate = null, DateTime? endDate = null, string srcSytem = null)
        {
            var request = new OrdersGetRequest { ForceCacheUpdate = forceUpdate };
            var cmd = new JsonParameter();
            cmd.AddEntry(ParameterNames.PageNum, pageNum);
            cmd.AddEntry(ParameterNames.PageSize, pageSize);
            if (startDate != null)
                cmd.AddEntry(ParameterNames.Order.StartDate, startDate);
            if (endDate != null)
                cmd.AddEntry(ParameterNames.Order.EndDate, endDate);
            if (!string.IsNullOrEmpty(stateOrgCode))
                cmd.AddEntry(ParameterNames.Order.StateOrgCode, stateOrgCode);
            if (!string.IsNullOrEmpty(srcSytem))
                cmd.AddEntry(ParameterNames.Order.SrcSystem, srcSytem);

            return await request.Execute(cmd);
        }

        /// <summary>
        /// The command sent is empty, so the cache flag is the only input.
        /// </summary>
        public async Task<BaseServiceResponse<OrdersGetUserStateOrgsResponse>> GetStateOrgs(bool forceUpdate = false)
        {
            var request = new OrdersGetUserStateOrgsRequest{ ForceCacheUpdate = forceUpdate };
            var cmd = new JsonParameter();

            return await request.Execute(cmd);
        }
      
        /// <summary>
        /// The order id is added as a string here, while most other methods pass the long itself.
        /// </summary>
        public async Task<BaseServiceResponse<OrderResultDocumentsResponse>> GetResultDocuments(long orderId)
        {
            var request = new OrdersGetResultDocumentsRequest();
            var cmd = new JsonParameter();
            cmd.AddEntry(ParameterNames.Order.ObjectId, orderId.ToString());
            // Here the command's Value is wrapped in a GetOrPost parameter named Cmd instead of
            // passing the JsonParameter to Execute directly.
            var param = new Parameter
            {
                Name = ParameterNames.Cmd,
                Value = cmd.Value,
                Type = ParameterType.GetOrPost
            };

            return await request.Execute(param);
        }

        /// <summary>
        /// All four entries are added unconditionally, whatever their values, and the command is
        /// then sent as a GetOrPost parameter named Cmd.
        /// </summary>
        public async Task<BaseServiceResponse<UserDocumentBodyResponse>> GetResultDocumentBody(string orderHistoryId, string mimeType, string mnemonic, string eServiceId)
        {
            var request = new GetResultDocumentBodyRequest();
            var cmd = new JsonParameter();
            cmd.AddEntry(ParameterNames.Order.OrderHistoryId, orderHistoryId);
            cmd.AddEntry(ParameterNames.Order.MimeType, mimeType);
            cmd.AddEntry(ParameterNames.Order.Mnemonic, mnemonic);
            cmd.AddEntry(ParameterNames.Order.EServiceId, eServiceId);
            var param = new Parameter
                {
                    Name = ParameterNames.Cmd,
                    Value = cmd.Value,
                    Type = ParameterType.GetOrPost
                };

            return await request.Execute(param);
        }

        public async Task<BaseServiceResponse<UserDocumentsResponse>> GetUserDocuments(long orderId)
        {
            // The order id goes in the query string, not in a JSON command.
            var request = new GetUserDocumentsRequest();
            var param = new Parameter
            {
                Name = ParameterNames.Order.OrderId,
                Value = orderId,
                Type = ParameterType.QueryString
            };

            return await request.Execute(param);
        }

        /// <summary>
        /// The nullable orderId is added even when it has no value. It uses the Service.OrderId
        /// name rather than Order.OrderId.
        /// </summary>
        public async Task<BaseServiceResponse<OrderCreateResponse>> Create(int? orderId, string content)
        {
             var request = new OrdersCreateRequest();
             var cmd = new JsonParameter();
             cmd.AddEntry(ParameterNames.Service.OrderId, orderId);
             cmd.AddEntry(ParameterNames.Order.Content, content);
             return await request.Execute(cmd);
         }

        /// <summary>
        /// Запрос на удаление заявления.
        /// </summary>
        /// <param name="orderId">Идентификатор заявления.</param>
        /// <returns>Ответ сервиса, содержащий стандартный набор полей, объявленный в <see cref="BaseResponse"/>.</returns>
        public async Task<BaseServiceResponse> DeleteOrder(long orderId)
        {
            var request = new OrdersDeleteRequest();
            // The id is placed in a URL segment named by ParameterNames.Order.OrderId.
            var param = new Parameter
            {
                Type = ParameterType.UrlSegment,
                Name = ParameterNames.Order.OrderId,
                Value = orderId
            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Запрос на удаление заявления, версия 2.
        /// </summary>
        /// <param name="orderId">Идентификатор заявления.</param>
        /// <returns>Ответ сервиса, содержащий стандартный набор полей, объявленный в <see cref="BaseResponse"/>.</returns>
        public async Task<BaseServiceResponse<BaseResponse>> DeleteOrder_V2(long orderId)
        {
            // The id goes only to the request constructor, and no extra parameters are sent. This
            // version returns a typed BaseResponse body, while version 3 returns the untyped
            // response.
            var request = new OrdersDeleteRequestV2(orderId);
            return await request.Execute();
        }

        /// <summary>
        /// Запрос на удаление заявления, версия 3.
        /// </summary>
        /// <param name="orderId">Идентификатор заявления.</param>
        /// <returns>Ответ сервиса, содержащий стандартный набор полей, объявленный в <see cref="BaseResponse"/>.</returns>
        public async Task<BaseServiceResponse> DeleteOrder_V3(long orderId)
        {
            var request = new OrdersDeleteRequestV3(orderId);
            return await request.Execute();
        }

        public async Task<BaseServiceResponse<TextMessagesResponse>> GetOrderInteractions(long orderId)
        {
            // The embed query parameter is set to OrderRestConstants.TextMessage, so the service's
            // answer is read as text messages.
            var request = new GeneralOrdersGetRequest(orderId);

            var embed = new Parameter
            {
                Name = ParameterNames.Embed,
                Value = OrderRestConstants.TextMessage,
                Type = ParameterType.QueryString
            };

            return await request.Execute(embed);
        }

        public async Task<BaseServiceResponse<BaseResponse>> SendInteraction(long orderId, string message)
        {
            var request = new SendInteraction();
            // Both the order id and the message text go into the JSON command.
            var cmd = new JsonParameter();
            cmd.AddEntry(ParameterNames.Order.OrderId, orderId);
            cmd.AddEntry(ParameterNames.Order.Message, message);
            
            return await request.Execute(cmd);
        }

        public async Task<BaseServiceResponse> EmailResults(long orderId, int statusHistoryId, string[] links, string emailAddress)
        {
            // The order id and status-history id go to the constructor. The recipient and the
            // AttachComment flag, which is always true, go in the command.
            var request = new EmailResultRequest(orderId, statusHistoryId);
            var cmd = new JsonParameter();
            cmd.AddEntry(ParameterNames.Order.To, emailAddress);
            cmd.AddEntry(ParameterNames.Order.AttachComment, true);
            // Links are left out only when the array is null; an empty array is still sent.
            if (links != null)
                cmd.AddEntry(ParameterNames.Order.Links, links);

            return await request.Execute(cmd);
        }

        /// <summary>
        /// When no description is given, "-" is sent.
        /// </summary>
        public async Task<BaseServiceResponse<CreateDraftFromTemplateResponse>> CreateDraftFromTemplate(long orderId, string description = "-")
        {
            var request = new CreateFromTemplateRequest(orderId);
 
            var descriptionParameter = new Parameter
                {
                    Name = ParameterNames.Order.Description,
                    Value = description,
                    Type = ParameterType.QueryString
                };

            // DeleteExistsDrafts is always sent as true, with no caller control.
            var deleteParameter = new Parameter
                {
                    Name = ParameterNames.Order.DeleteExistsDrafts,
                    Value = true,
                    Type = ParameterType.QueryString
                };

            return await request.Execute(descriptionParameter, deleteParameter);
        }

        public async Task<BaseServiceResponse> CancelOrder(long orderId, string reason)
        {
            var request = new CancelOrderRequest(orderId);

            var cmd = new JsonParameter();
            // The reason's key comes from OrderRestConstants.Reason, not from ParameterNames.
            cmd.AddEntry(OrderRestConstants.Reason, reason);

            return await request.Execute(cmd);
        }

        /// <summary>
        /// Sends a confirmation code for cancelling the order by SMS; Data is the wait in
        /// milliseconds before another code may be asked for.
        /// </summary>
        public async Task<BaseServiceResponse<int>> CancelOrderSMS(long orderId)
        {
            var request = new CancelOrderSMSRequest();
            // The URL segment name is written out as "orderId" here rather than taken from
            // ParameterNames.
            var orderParameter = new Parameter { Name = "orderId", Value = orderId, Type = ParameterType.UrlSegment };
            return await request.Execute(orderParameter);
        }

        public async Task<BaseServiceResponse> CancelOrderSMSCheck(long orderId, string code)
        {
            var request = new OrderCancelCheckSMSRequest();
            var orderParameter = new Parameter { Name = "orderId", Value = orderId, Type = ParameterType.UrlSegment };
            // The order id and the code both go into URL segments.
            var codeParameter = new Parameter { Name = "code", Value = code, Type = ParameterType.UrlSegment };
            return await request.Execute(orderParameter, codeParameter);
        }

        public async Task<BaseServiceResponse<OrderPaymentsShortInfoResponse>> GetOrderPayments()
        {
            var request = new GetOrderPaymentsRequest();
            // When the session reports a user id, it is attached as a UserIdCookieParameter.
            // Otherwise the request runs with no parameters.
            if(Session.Instance.UserId.HasValue())
            {
                return await request.Execute(new UserIdCookieParameter(Session.Instance.UserId));
            }
            return await request.Execute();
        }

        public async Task<BaseServiceResponse<OrderSignDocumentsResponse>> GetSignDocuments(long id, string link)
        {
            var request = new SignDocumentsRequest();
            // The order id goes into a URL segment and the link into the query string.
            // GetSignCheckDocuments builds the same pair and differs only in the request type.
            var orderIdParameter = new Parameter
            {
                Type = ParameterType.UrlSegment,
                Name = ParameterNames.Order.OrderId,
                Value = id
            };

            var linkParameter = new Parameter
            {
                Type = ParameterType.QueryString,
                Name = ParameterNames.Order.Link,
                Value = link
            };
            return await request.Execute(orderIdParameter, linkParameter);
        }

        public async Task<BaseServiceResponse<OrderSignDocumentsResponse>> GetSignCheckDocuments(long id, string link)
        {
            var request = new SignCheckDocumentsRequest();
            // This is the same parameter layout as GetSignDocuments.
            var orderIdParameter = new Parameter
            {
                Type = ParameterType.UrlSegment,
                Name = ParameterNames.Order.OrderId,
                Value = id
            };

            var linkParameter = new Parameter
            {
                Type = ParameterType.QueryString,
                Name = ParameterNames.Order.Link,
                Value = link
            };
            return await request.Execute(orderIdParameter, linkParameter);
        }

        public async Task<BaseServiceResponse> MarkAsRead(long orderId)
        {
            var request = new MarkAsReadRequest();

            var orderIdParameter = new Parameter
            {
                Type = ParameterType.UrlSegment,
                Name = ParameterNames.Order.OrderId,
                Value = orderId
            };

            // InOut is sent as the single query value "IN,OUT".
            var inOutParameter = new Parameter
            {
                Type = ParameterType.QueryString,
                Name = ParameterNames.Order.InOut,
                Value = OrderRestConstants.InOut
            };
            return await request.Execute(orderIdParameter, inOutParameter);
        }

        #region third party

        /// <summary>
        /// A new Parameter is built on every read, so calls never share one instance. It always
        /// carries Mobile=true in the query string.
        /// </summary>
        private Parameter IsMobileParameter
        {
            get
            {
                return new Parameter
                {
                    Name = ParameterNames.Order.Mobile,
                    Value = true,
                    Type = ParameterType.QueryString
                };
            }
        }

        public async Task<BaseServiceResponse> ThirdPartyReject(string tpRequestInfoId)
        {
            // Each third-party call passes the identifier only to the request constructor and adds
            // only the mobile flag.
            var request = new ThirdPartyOrderRejectRequest(tpRequestInfoId);
            return await request.Execute(IsMobileParameter);
        }

        public async Task<BaseServiceResponse> ThirdPartyAccept(string tpRequestInfoId)
        {
            var request = new ThirdPartyOrderAcceptRequest(tpRequestInfoId);
            return await request.Execute(IsMobileParameter);
        }

        public async Task<BaseServiceResponse> ThirdPartyBlock(string tpRequestInfoId)
        {
            var request = new ThirdPartyOrderBlockRequest(tpRequestInfoId);
            return await request.Execute(IsMobileParameter);
        }
        public async Task<BaseServiceResponse<CreateDraftFromTemplateResponse>> Test(string tpRequestInfoId)
        {
            var request = new TestRequest(tpRequestInfoId);
            return await request.Execute(IsMobileParameter);
        }
        #endregion

        public async Task<BaseServiceResponse<byte[]>> GetFile(string link)
        {
            var request = new OrderFileDownloadRequest(link);
            // asArchive=false is sent as a GetOrPost parameter.
            var par = new Parameter
            {
                Type = ParameterType.GetOrPost,
                Name = "asArchive",
                Value = false
            };
            
            var header = new Parameter
            {
                Type = ParameterType.HttpHeader,
                Name = "Accept",
                Value = "text/html,application/xhtml+xml,application/xml;q=0.9,image/webp,image/apng,*/*;q=0.8"
            };
            return await request.Execute(par, header);
        }
        public class TestRequest : GetRequestBase<CreateDraftFromTemplateResponse>
        {
            private readonly string _url;

            /// <summary>
            /// Returns the address stored by the constructor.
            /// </summary>
            public override string Url { get { return _url; } }

            public TestRequest(string tpRequestInfoId)
            {
                _url = "https://yandex.ru/search/?msid=1487330821.50869.20938.744&oprnd=7289570201&text=aaa&lr=51";
            }
        }
    }
}
