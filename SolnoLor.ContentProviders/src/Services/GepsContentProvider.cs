/*
 * Wraps the GEPS mail service calls: agreement status and info, user mailbox addresses,
 * registration, message threads, attachments and their signatures. Each method creates one request
 * object, passes its input as a single parameter or none, awaits Execute and returns the response
 * unchanged. The class keeps no state, so calls need no particular order. Inputs travel in three
 * ways: list and DTO payloads go in the request body, thread and attachment ids go in URL
 * segments, and the region goes in the query string.
 */
namespace SolnoLor.ContentProviders.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using RestSharp.Portable;

    using SolnoLor.Entities.Base;
    using SolnoLor.Entities.Geps;
    using SolnoLor.SAL.Requests.Geps;

    public class GepsContentProvider : SolnoLor.ContentProviders.Face.IGepsContentProvider
    {
        public async Task<BaseServiceResponse<GetAgreementStatusResponse>> GetAgreementStatus()
        {
            var request = new GepsAgreementStatusRequest();
            // Passes an explicitly empty parameter array, whereas GetUserAddresses and
            // GetAgreementInfo call Execute with no arguments.
            return await request.Execute(new Parameter[] { });
        }

        public async Task<BaseServiceResponse> SetAgreementStatus(AgreementStatus status, List<GosMailAddress> addresses)
        {
            var request = new SetAgreementStatusRequest();
            // The body reuses GetAgreementStatusResponse as its payload, with both the status and
            // the address list taken from the caller.
            var param = new Parameter
                            {
                                Type = ParameterType.RequestBody,
                                Value = new GetAgreementStatusResponse { Status = status, Addresses = addresses }
                            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Запрос получения адресов(почт) пользователя, которые он зарезервировал в геепс
        /// </summary>
        /// <returns>получение пользовательских почт в рамках GEPS</returns>
        public async Task<BaseServiceResponse<GetUserAddressesResponse>> GetUserAddresses()
        {
            var request = new GetUserAddressesRequest();
            return await request.Execute();

        }

        /// <summary>
        /// Установка адреса пользователя в сервисе GEPS
        /// </summary>
        /// <param name="addrString">Адрес</param>
        public async Task<BaseServiceResponse<RegisterGepsUserResponse>> SetUserAddresses(List<GosMailAddress> addrString)
        {
            var request = new SetUserAddressesRequest();
            // The address list is wrapped in GetUserAddressesResponse, so the body has the same
            // shape that GetUserAddresses returns.
            var param = new Parameter
                            {
                                Type = ParameterType.RequestBody,
                                Value = new GetUserAddressesResponse {Addresses = addrString}
                            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Регистрация адреса пользователя в системе ru-mail GEPS
        /// </summary>
        /// <param name="addresses">Адреса пользователя</param>
        /// <returns>Ответ на регистрацию в GEPS</returns>
        public async Task<BaseServiceResponse<RegisterGepsUserResponse>> RegisterUserInRuMail(List<GosMailAddress> addresses)
        {
            var request = new RegisterUserRuMailRequest();
            // Builds the same body shape as SetUserAddresses but sends it with the ru-mail
            // registration request.
            var param = new Parameter
            {
                Type = ParameterType.RequestBody,
                Value = new GetUserAddressesResponse { Addresses = addresses }
            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Получение переписки из гепс по цепочке
        /// </summary>
        /// <param name="threadId"> идентификатор цепочки</param>
        public async Task<BaseServiceResponse<GepsThread>> GetThreadMessages(long threadId)
        {
            var request = new GepsGetThreadMessageRequest();
            // The anonymous object gives the serializer a single property named threadId, so the
            // body is an object and not a bare number.
            var param = new Parameter
            {
                Type = ParameterType.RequestBody,
                Value = new { threadId }
            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Пометить как прочитанное
        /// </summary>
        /// <param name="threadId">Идентификатор цепочки переписки</param>
        public async Task<BaseServiceResponse<BaseResponse>> MarkAsRead(long threadId)
        {
            var request = new GepsMarkAsReadRequest();
            // Uses the same single-property body as GetThreadMessages, but returns a BaseResponse
            // payload.
            var param = new Parameter
            {
                Type = ParameterType.RequestBody,
                Value = new { threadId }
            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Удалить цепочку сообщений
        /// </summary>
        /// <param name="threadId">Id цепочки, которая удаляется</param>
        public async Task<BaseServiceResponse> DeleteThread(long threadId)
        {
            var request = new GepsDeleteThreadRequest();
            // Unlike the other thread calls, the id goes in a URL segment whose name comes from
            // ParameterNames.Geps.ThreadId.
            var param = new Parameter
                            {
                                Type = ParameterType.UrlSegment,
                                Name = ParameterNames.Geps.ThreadId,
                                Value = threadId
                            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Восстановление удаленных цепочек сообщений
        /// </summary>
        /// <param name="threadIds">Id цепочек, которые нужно восстановить</param>
        public async Task<BaseServiceResponse<BaseResponse>> RestoreThread(long[] threadIds)
        {
            var request = new GepsRestoreThreadRequest();
            // The id array itself is the body, so several threads can be restored in one call.
            var param = new Parameter
                            {
                                Type = ParameterType.RequestBody,
                                Value = threadIds
                            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Получение файла из системы GEPS
        /// </summary>
        /// <param name="fileId">Файл</param>
        public async Task<BaseServiceResponse<byte[]>> GetFile(long fileId)
        {
            var request = new GepsGetFileRequest();
            // The file id fills the attachment_id segment of the download resource.
            var param = new Parameter
                            {
                                Name = "attachment_id",
                                Type = ParameterType.UrlSegment,
                                Value = fileId
                            };
            return await request.Execute(param);
        }

        /// <summary>
        /// Every argument is optional, and all of them travel together in one GetByCategoryParams
        /// body. withCounts defaults to true, and forceUpdate only controls the request cache flag.
        /// </summary>
        public async Task<BaseServiceResponse<GepsGetByCategoryResponse>> GetMessagesByCategory(
            string label = null,
            long? lastMessage = null,
            int? limit = null,
            string searchQuery = null,
            bool? withCounts = true,
            long? lastDate = null,
            bool forceUpdate = false)
        {
            var req = new GepsGetMessageByCategoryRequest { ForceCacheUpdate = forceUpdate };
            var args = new GetByCategoryParams
                {
                    Label = label,
                    LastDate = lastDate,
                    LastMessage = lastMessage,
                    Limit = limit,
                    SearchQuery = string.IsNullOrEmpty(searchQuery) ? null : searchQuery,
                    WithCounts = withCounts
                };
            var param = new Parameter { Type = ParameterType.RequestBody, Value = args };
            return await req.Execute(param);

        }

        public async Task<BaseServiceResponse<GetAgreementInfoResponse>> GetAgreementInfo()
        {
            var request = new GetAgreementInfoRequest();
            return await request.Execute();
        }

        public async Task<BaseServiceResponse<GetAgreementInfoRegionalResponse>> GetAgreementInfoRegional(string regionCode)
        {
            var request = new GepsAgreementStatusRegionalRequest();
            // The region code is the only input and is sent as the region query value.
            return await request.Execute(new Parameter { Name = "region", Value = regionCode, Type = ParameterType.QueryString });
        }

        public async Task<BaseServiceResponse<AttachmentSignatureResponse>> GetSignatureDetails(long fileId)
        {
            var request = new AttachmentSignatureRequest();
            // Uses the same attachment_id URL segment name as GetFile, so one file id serves both
            // the download and its signature details.
            return await request.Execute(new Parameter { Name = "attachment_id", Value = fileId, Type = ParameterType.UrlSegment });
        }
    }
}
