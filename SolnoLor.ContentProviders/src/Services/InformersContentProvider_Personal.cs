/*
 * Fetches a version-2 informer by code, reports the outcome to metrics, and logs a summary result
 * before returning the response untouched. The lowercased code goes in as a URL segment, with
 * fixed system and request-instance query values. Setting forceUpdate makes the request skip its
 * cache. The success or failure event depends only on the outer response's error flag. The logged
 * result also looks inside the payload and its inner content.
 */
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Requests.Informers;
using SolnoLor.Utilities;
using System.Threading.Tasks;
using System.Net.Http;
using System;
using Newtonsoft.Json;
using RestSharp.Portable;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.ContentProviders.Services
{
    public class InformersContentProvider_Personal : InformersContentProvider
    {
        public override async Task<BaseServiceResponse<TType>> GetInformerV2<TType>(
            string mnemonic,
            bool forceUpdate = false)
        {
            // Lowercasing makes the URL, the metric names and the log all use the same code. A
            // null mnemonic throws here, before any request is built.
            mnemonic = mnemonic.ToLower();

            InformersV2FetchRequest<TType> request = new InformersV2FetchRequest<TType>();
            request.ForceCacheUpdate = forceUpdate;

            mnemonic = mnemonic.ToLower();

            Parameter id = new Parameter()
            {
                Name = "code",
                Value = mnemonic,
                Type = ParameterType.UrlSegment,
            };

            this.Metrica.ReportEvent(string.Format(CommonMetricaConsts.InformerGibddRequest, mnemonic));

            Parameter system = new Parameter()
            {
                Name = "system",
                Value = "MOB",
                Type = ParameterType.Query
            };

            Parameter requestInstance = new Parameter()
            {
                Name = "requestInstance",
                Value = "MOBILE_INF",
                Type = ParameterType.Query
            };
            
            var response = await request.Execute(id, system, requestInstance);

            if (response.HasError)
            {
                this.Metrica.ReportEvent(CommonMetricaConsts.InformerGibddRequestFail.F(mnemonic));
            }
            else
            {
                this.Metrica.ReportEvent(CommonMetricaConsts.InformerGibddRequestSuccess.F(mnemonic));
            }

            // The result is -1 for a payload served from the local cache, 1 when the chain below
            // finds an error code, and 0 otherwise. The checks run in priority order, so a cached
            // payload that also carries an error still gives -1 with an empty code. An
            // inner-content error hides the payload's own error and the transport error.
            int result = 0;
            string resultErrorCode = string.Empty;
            if (response.Data != null && response.Data.IsFromLocalCache)
            {
                result = -1;
            }
            else if (response.Data?.InnerContent?.HasError == true)
            {
                resultErrorCode = response.Data.InnerContent.Error.Code;
            }
            else if (response.Data?.HasError == true)
            {
                resultErrorCode = response.Data.Error.Code;
            }
            else if (response.HasError)
            {
                resultErrorCode = response.Error.Code;
            }

            if (resultErrorCode.HasValue())
            {
                result = 1;
            }

            this.LogInformerResult(mnemonic, result, resultErrorCode);

            return response;
        }
    }
}
