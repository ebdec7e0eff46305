/*
 * Wraps the KND service requests for statuses, paged lists, informers, item details, dates,
 * documents, attachments and signature checks. Each method builds one request object, attaches its
 * parameters and awaits Execute, then returns the response unchanged. GetList is the only method
 * here that reports to analytics, and it resolves IMetrica through Mvx on every call. The two
 * informer methods read the user id from Session.Instance when they are called, so a session must
 * be set up before them. The class declares no fields of its own, so calls do not depend on one
 * another.
 */
using System.Collections.Generic;
using RestSharp.Portable;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KND;
using SolnoLor.ContentProviders.Services.Business;
using SolnoLor.SAL.Requests.Knd;
using SolnoLor.SAL.Security;
using SolnoLor.SAL.Requests.Base;
using MvvmCross.Platform;
using SolnoLor.Utilities.Interfaces;

namespace SolnoLor.ContentProviders.Services
{
    public class KndBusinessContentProvider : BaseContentProvider, IKndContentProvider
    {
        public async Task<BaseServiceResponse<List<KNDStatusItemResponse>>> GetStatuses()
        {
            var request = new GetKndStatusesRequest();
            // parameters not needed
            var data = await request.Execute(); 
            return data;
        }

        /// <summary>
        /// Filters are optional. Only the ones that are given are sent, except pageSize, which is
        /// always sent.
        /// </summary>
        public async Task<BaseServiceResponse<KndListResponse>> GetList(int pageSize, int? page, KndType? type = null,
            int? month = null, int? year = null, KndInspStatus? status = null, string searchQuery = null, bool forceUpdate = false)
        {

            // forceUpdate is passed through as ForceCacheUpdate. None of the filter values change
            // this flag.
            var request = new GetKndListRequest
            {
                ForceCacheUpdate = forceUpdate
            };

            var parameters = new List<Parameter>
            {
                new Parameter {Name = "pageSize", Value = pageSize, Type = ParameterType.GetOrPost}
            };

            // Only null is checked here, so a page of 0 is still sent as pageNum.
            if (page != null)
                parameters.Add(new Parameter { Name = "pageNum", Value = page, Type = ParameterType.GetOrPost });

            // The type is sent as its lower-cased enum member name, while status further down is
            // sent as its numeric value.
            if (type != null)
                parameters.Add(new Parameter { Name = "type", Value = type.ToString().ToLower(), Type = ParameterType.GetOrPost });

            // A null search query and an empty one are both left out. A query made only of spaces
            // is still sent.
            if (!string.IsNullOrEmpty(searchQuery))
                parameters.Add(new Parameter { Name = "q", Value = searchQuery, Type = ParameterType.GetOrPost });


            // Builds the date filter. Year 2020 alone gives "2020". Year 2020 with month 5 gives
            // "2020.5". Month 5 with no year gives just "5".
            string dateParam = null;
            if (year != null)
                dateParam = year.ToString();
            if (month != null)
                dateParam = string.IsNullOrEmpty(dateParam) ? month.ToString() : $"{year}.{month}";


            // When neither year nor month is given, dateParam stays null and no date filter is
            // sent.
            if (!string.IsNullOrEmpty(dateParam))
                parameters.Add(new Parameter { Name = "date", Value = dateParam, Type = ParameterType.GetOrPost });


            // The cast sends the enum's underlying integer rather than its name.
            if (status != null)
                parameters.Add(new Parameter { Name = "status", Value = (int)status, Type = ParameterType.GetOrPost });


            // Parameters go out in the order they were added, with pageSize always first.
            var data = await request.Execute(parameters.ToArray());

            // One analytics event per list fetch, split by whether the request succeeded or
            // failed.
            Mvx.Resolve<IMetrica>().ReportEvent(data.HasError ? "Informer_KND_request_fail" : "Informer_KND_request_success");

            return data;
        }

        public async Task<BaseServiceResponse<KndInformerData>> GetInformerContent()
        {
            var request = new GetKndInformerRequest();
            // Both informer calls send type "short" and the current session's user id as a cookie.
            // They differ only in the request class they use.
            var param = new JsonParameter { Name = "type", Value = "short", Type = ParameterType.GetOrPost };
            // UserId is read from the session singleton at the moment of the call, not cached by
            // this provider.
            var cookieParam = new UserIdCookieParameter(Session.Instance.UserId);
            var data = await request.Execute(param, cookieParam);

            return data;
        }

        public async Task<BaseServiceResponse<KndInformerData>> GetInformerTypeContent()
        {
            var request = new GetKndInformerTypeRequest();
            var param = new JsonParameter { Name = "type", Value = "short", Type = ParameterType.GetOrPost };
            var cookieParam = new UserIdCookieParameter(Session.Instance.UserId);
            var data = await request.Execute(param, cookieParam);

            return data;
        }

        public async Task<BaseServiceResponse<List<KndItemNew>>> GetKndItemDetails(string erpid, bool? intSearch = null)
        {
            // The erpid goes to the request constructor rather than being passed as a parameter.
            // Each branch below differs only in whether intSearch is attached.
            var request = new GetKndVerificationDetailsRequest(erpid);
            if (intSearch != null)
            {
                // true is sent as "true" and false as "check". When intSearch is null the
                // parameter is left out entirely.
                var intSearchParameter = new Parameter { Name = "intSearch", Value = (intSearch == true) ? "true" : "check", Type = ParameterType.GetOrPost };
                var data = await request.Execute(intSearchParameter);
                return data;
            }
            else
            {
                var data = await request.Execute();
                return data;
            }
        }

        public async Task<BaseServiceResponse<List<KndDateItemResponse>>> GetKndDates(KndType? type = null, string searchQuery = null)
        {
            var request = new GetKndDatesRequest();

            // The type parameter is always added, and its value is null when no type is given.
            var parameters = new List<Parameter>
            {
                new Parameter { Name = "type", Value = type?.ToString().ToLower(), Type = ParameterType.GetOrPost}
            };

            // This is the same rule as in GetList: a null or empty query adds no q parameter.
            if (!string.IsNullOrEmpty(searchQuery))
                parameters.Add(new Parameter { Name = "q", Value = searchQuery, Type = ParameterType.GetOrPost });

            var data = await request.Execute(parameters.ToArray());

            return data;
        }

        public async Task<BaseServiceResponse<KndDocumentsResponse>> GetDocumentsByMessageId(string messageId)
        {
            // The message id is handed to the constructor, and Execute is called with no extra
            // parameters.
            var request = new GetKndDocumentsRequest(messageId);
            var data = await request.Execute();
            return data;
        }

        public async Task<BaseServiceResponse<byte[]>> LoadAttachment(string AttachmentId, string mimeType)
        {
            // The attachment id and MIME type both go to the constructor. The response carries the
            // attachment as a raw byte array.
            var request = new GetKndDocumentsLoadAttachment(AttachmentId, mimeType);
            var data = await request.Execute();
            return data;
        }

        public async Task<BaseServiceResponse<SignVerifyResponse>> GetSignVerifyResult(string itemId)
        {
            // This reads the verification result for an item, while PostSignVerify below sends the
            // request for one. Both take only the item id.
            var request = new GetSignVerifyRequest(itemId);
            var data = await request.Execute();
            return data;
        }

        public async Task<BaseServiceResponse> PostSignVerify(string itemId)
        {
            // The non-generic response carries no payload, so callers can only check it for
            // success or error.
            var request = new PostSignVerifyRequest(itemId);
            var data = await request.Execute();
            return data;
        }
    }
}
