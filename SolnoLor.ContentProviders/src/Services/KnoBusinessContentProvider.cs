/*
 * Wraps a set of remote calls behind one provider. Each method builds one request object, adds
 * query-string or JSON-body parameters, awaits Execute and returns the BaseServiceResponse
 * unchanged, with no caching, retries or checks on the result. Enum arguments are sent as their
 * member name in lower case. Nullable arguments are sent only when they have a value, so passing
 * null leaves that parameter out of the query. The methods share no state and can be called in any
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KNO;
using SolnoLor.SAL.Requests.Kno;

namespace SolnoLor.ContentProviders.Services
{
    public class KnoBusinessContentProvider : BaseContentProvider, IKnoBusinessContentProvider
    {
        public async Task<BaseServiceResponse<KnoProfilingResponse>> GetProfiling()
        {
            var request = new GetProfilingRequest();
            var response = await request.Execute();
            return response;
        }

        public async Task<BaseServiceResponse<KnoReqListResponse>> GetRequirements(long agencyId, KnoReqType type)
        {
            var request = new GetReqListRequest(agencyId);

            // The enum is sent by name in lower case, so a member named Foo goes out as type=foo.
            // Renaming an enum member changes the value the server receives.
            Parameter typeParameter = new Parameter() { Name = "type", Value = type.ToString().ToLower(), Type = ParameterType.QueryString };

            var response = await request.Execute(typeParameter);

            return response;
        }


        /// <summary>
        /// page and pageSize default to 1 and 5. An explicit null drops that parameter from the
        /// query rather than sending the default. supId is sent only when given.
        /// </summary>
        public async Task<BaseServiceResponse<KnoRisksListResponse>> GetRisks(long agencyId, KnoRiskType type, long? supId, int? page = 1, int? pageSize = 5)
        {
            var request = new GetRisksRequest(agencyId);

            List<Parameter> list = new List<Parameter>();
            list.Add(new Parameter() { Name = "type", Value = type.ToString().ToLower(), Type = ParameterType.QueryString });
            var lista = list.ToList();

            // Parameters are appended in the order type, pageSize, pageNum, supId. The page
            // argument travels under the query name pageNum.
            if (pageSize.HasValue)
                lista.Add(new Parameter() { Name = "pageSize", Value = pageSize.Value.ToString(), Type = ParameterType.QueryString });
            if (page.HasValue)
                lista.Add(new Parameter() { Name = "pageNum", Value = page.Value.ToString(), Type = ParameterType.QueryString });
            if (supId.HasValue)
                lista.Add(new Parameter() { Name = "supId", Value = supId.Value.ToString(), Type = ParameterType.QueryString });

            var response = await request.Execute(lista.ToArray());

            return response;
        }

        public async Task<BaseServiceResponse<KnoRisksCountInformerResponse>> GetRisksInfromerCount()
        {
            var request = new GetRiskInformerCountRequest();
            var response = await request.Execute();
            return response;
        }

        /// <summary>
        /// reqListId and reqInListId are always added to the list, even when null or empty. The
        /// three optional filters are added only when set.
        /// </summary>
        public async Task<BaseServiceResponse<KnoRequirementResponse>> GetRequirement(long agencyId, string reqListId, string reqInListId, RequirementAnswersType? answersType = null,
                                                                                        bool? withAnswers= null, bool? withViolations = null)
        {
            var request = new GetRequirementRequest(agencyId);

            List<Parameter> list = new List<Parameter>();
            list.Add(new Parameter() { Name = "reqListId", Value = reqListId, Type = ParameterType.QueryString });
            list.Add(new Parameter() { Name = "reqInListId", Value = reqInListId, Type = ParameterType.QueryString });
            var lista = list.ToList();

            if (answersType.HasValue)
                lista.Add(new Parameter() { Name = "answersType", Value = answersType.Value.ToString().ToLower(), Type = ParameterType.QueryString });
            // bool.ToString gives True or False, so ToLower turns these into true and false in the
            // query.
            if (withAnswers.HasValue)
                lista.Add(new Parameter() { Name = "withAnswers", Value = withAnswers.Value.ToString().ToLower(), Type = ParameterType.QueryString });
            if (withViolations.HasValue)
                lista.Add(new Parameter() { Name = "withViolations", Value = withViolations.Value.ToString().ToLower(), Type = ParameterType.QueryString });

            var response = await request.Execute(lista.ToArray());
            return response;
        }
        public async Task<BaseServiceResponse> PostSelftestAnswers(long agencyId, SelftestAnswerParam param)
        {
            var request = new PostSelftestRequirementRequest(agencyId);
            // The answer object is converted into a JObject with Newtonsoft and placed in the
            // request body. A null param makes JObject.FromObject throw before anything is sent.
            JsonParameter parameter = new JsonParameter
            {
                Value = Newtonsoft.Json.Linq.JObject.FromObject(param),
                Type = ParameterType.RequestBody
            };
            var response = await request.Execute(parameter);
            return response;
        }
        public async Task<BaseServiceResponse> PostDeclareAnswers(long agencyId, SelftestAnswerParam param)
        {
            // Builds the same body from the same parameter type as PostSelftestAnswers; only the
            // request class differs.
            var request = new PostDeclareRequirementRequest(agencyId);

            JsonParameter parameter = new JsonParameter
            {
                Value = Newtonsoft.Json.Linq.JObject.FromObject(param),
                Type = ParameterType.RequestBody
            };

            var response = await request.Execute(parameter);
            return response;
        }

        public async Task<BaseServiceResponse<List<KnoSupervisorItemResponse>>> GetSupervisors(long agencyId)
        {
            // No query parameters are added; the agency id goes only into the request constructor.
            var request = new GetSupervisorsRequest(agencyId);
            var response = await request.Execute();
            return response;
        }
    }
}
