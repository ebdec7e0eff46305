/*
 * Wraps informer-related service requests: each public method builds RestSharp parameters, runs
 * one request object and returns its BaseServiceResponse as received. GetInformerV2 is the
 * instrumented path. It lowercases the mnemonic and reports request, success or failure to the
 * lazily resolved Metrica. It then derives a telemetry outcome from the response and hands it to
 * LogInformerResult, which sends a separate health request. The detail overload taking isGibdd
 * sends GIBDD fines to the uin/md5 overload.
 */
using RestSharp.Portable;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Informers;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using MvvmCross.Platform;
using System.Threading.Tasks;

namespace SolnoLor.ContentProviders.Services
{
    public abstract class InformersContentProvider : IInformersContentProvider
    {
        private IMetrica _metrica;

        /// <summary>
        /// Resolves IMetrica from the MvvmCross container on first access and caches it in
        /// _metrica, so later reads skip the container.
        /// </summary>
        protected IMetrica Metrica => _metrica ?? (_metrica = Mvx.Resolve<IMetrica>());

        /// <summary>
        /// Sends a health event for one informer call. GetInformerV2 passes 0 for success, 1 for
        /// error and -1 for a cache hit. Being async void, it cannot be awaited, so GetInformerV2
        /// returns without waiting for the health request.
        /// </summary>
        protected async void LogInformerResult(string informerType, int result, string errorCode)
        {
            // Negative results, which mark data served from the local cache, produce no health
            // event.
            if (result < 0)
                return;
            InformerHealthRequest healthRequest = new InformerHealthRequest();
            var pageParameter = new Parameter { Name = "pageId", Value = "_", Type = ParameterType.QueryString };
            // The event name is the prefix plus the type as passed: a lowered mnemonic "fines"
            // gives "informerfines".
            var eventParameter = new Parameter { Name = "event", Value = "informer" + informerType, Type = ParameterType.QueryString };
            // Timing is sent as 0 on every call; no duration is measured here.
            var timingParameter = new Parameter { Name = "timing", Value = 0, Type = ParameterType.QueryString };
            var resultParameter = new Parameter { Name = "result", Value = result, Type = ParameterType.QueryString };
            // Only an error result carries the ServiceError parameter with its code; other results
            // send four parameters.
            if (result == 1)
            {
                var errorParameter = new Parameter { Name = "ServiceError", Value = errorCode, Type = ParameterType.QueryString };
                await healthRequest.Execute(pageParameter, eventParameter, timingParameter, resultParameter, errorParameter);
            }
            else
            {
                await healthRequest.Execute(pageParameter, eventParameter, timingParameter, resultParameter);
            }
        }

        /// <summary>
        /// The response is returned as received, whatever errors it holds; metrics and the health
        /// event are side effects.
        /// </summary>
        public virtual async Task<BaseServiceResponse<TType>> GetInformerV2<TType>(string mnemonic, bool forceUpdate = false) where TType : InformerBaseResponse
        {
            mnemonic = mnemonic.ToLower();
            var request = new InformersV2FetchRequest<TType>
            {
                ForceCacheUpdate = forceUpdate
            };
            mnemonic = mnemonic.ToLower();
            // The lowered mnemonic fills the "code" URL segment, so "Fines" and "fines" both send
            // "fines".
            var fetchParameter = new Parameter { Name = "code", Value = mnemonic, Type = ParameterType.UrlSegment };
            Metrica.ReportEvent(string.Format(CommonMetricaConsts.InformerGibddRequest, mnemonic));
            var systemParameters = new Parameter { Name = "system", Value = "MOB", Type = ParameterType.GetOrPost };
            var systemRequestParameters = new Parameter { Name = "requestInstance", Value = "MOBILE_INF", Type = ParameterType.GetOrPost };
            var result = await request.Execute(fetchParameter, systemParameters, systemRequestParameters);

            // Metrica success or failure reflects only the outer response's HasError, not errors
            // nested inside Data.
            if (result.HasError)
                Metrica.ReportEvent(CommonMetricaConsts.InformerGibddRequestFail.F(mnemonic));
            else
                Metrica.ReportEvent(CommonMetricaConsts.InformerGibddRequestSuccess.F(mnemonic));
            //telemetry
            var informerResult = 0;
            var errorMessage = string.Empty;
            // A response from the local cache is marked -1 and skips error extraction, so no
            // health event is sent for it even if it holds errors.
            if (result.Data != null && result.Data.IsFromLocalCache)
            {
                informerResult = -1;
            }
            else
            {
                // Error codes are checked in a set order: the InnerContent error first, then
                // Data's own error, then the outer response error. Only the first match is used.
                if(result.Data?.InnerContent?.HasError == true)
                {
                    errorMessage = result.Data.InnerContent.Error.Code;
                }
                else if (result.Data?.HasError == true)
                {
                    errorMessage = result.Data.Error.Code;
                }
                else if (result.HasError)
                {
                    errorMessage = result.Error.Code;
                }
            }
            // The outcome becomes 1 only when HasValue accepts the picked code; otherwise it stays
            // 0 and is logged as success.
            if (errorMessage.HasValue())
            {
                informerResult = 1;
            }
            LogInformerResult(mnemonic, informerResult, errorMessage);
            return result;
        }

        /// <summary>
        /// Both this fetch and GetShortInformers send userId as a query parameter; only this one
        /// exposes ForceCacheUpdate.
        /// </summary>
        public async Task<BaseServiceResponse<InformersCommonResponse>> GetCommonInformers(string userId, bool forceUpdate = false)
        {
            var request = new InformersCommonFetchRequest { ForceCacheUpdate = forceUpdate };
            return await request.Execute(new Parameter { Name = "userId", Value = userId, Type = ParameterType.QueryString });
        }

        public async Task<BaseServiceResponse<InformerShortResponse>> GetShortInformers(string userId)
        {
            var request = new InformersShortFetchRequest();
            return await request.Execute(new Parameter { Name = "userId", Value = userId, Type = ParameterType.QueryString });
        }

        public async Task<BaseServiceResponse<GibddDetailsResponse>> GetGibddDetails(string uin, string md5)
        {
            var request = new GibddDetailsRequest();
            return await request.Execute(
                new Parameter { Name = "uin", Value = uin, Type = ParameterType.UrlSegment },
                new Parameter { Name = "md5", Value = md5, Type = ParameterType.UrlSegment });
        }

        /// <summary>
        /// A GIBDD fine is read with its signature; any other fine by its FK number alone.
        /// </summary>
        public async Task<BaseServiceResponse<GibddDetailsResponse>> GetGibddDetails(string fkNumber, bool isGibdd, string signature)
        {
            if (isGibdd)
            {
                // Reuses the uin/md5 overload, with fkNumber as uin and signature as md5.
                return await GetGibddDetails(fkNumber, signature);
            }
            var request = new GibddInformerDetailRequest();
            // Non-GIBDD fines use a different request, addressed only by the fkNumber URL segment,
            // and signature is not used.
            return await request.Execute(new Parameter { Name = "fkNumber", Value = fkNumber, Type = ParameterType.UrlSegment });
        }

        public async Task<BaseServiceResponse<GibddPhotoResponse>> GetGibddPhoto(string md5, string uin, string reg, string div)
        {
            // All four identifiers are sent as query parameters rather than URL segments.
            var request = new GibddPhotoRequest();
            return await request.Execute(
                new Parameter { Name = "md5", Value = md5, Type = ParameterType.QueryString },
                new Parameter { Name = "uin", Value = uin, Type = ParameterType.QueryString },
                new Parameter { Name = "reg", Value = reg, Type = ParameterType.QueryString },
                new Parameter { Name = "div", Value = div, Type = ParameterType.QueryString });
        }
    }
}
