using RestSharp.Portable;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Enums;
using SolnoLor.SAL.Requests.Informers;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using MvvmCross.Platform;
using System.Threading.Tasks;

namespace SolnoLor.ContentProviders.Services
{
    /// <summary>
    /// Base for providers that fetch informers and report each fetch to analytics and to a health
    /// endpoint; the Metrica service is resolved lazily on first use.
    /// </summary>
    public abstract class InformersContentProvider : IInformersContentProvider
    {
        private IMetrica _metrica;

        protected IMetrica Metrica => _metrica ?? (_metrica = Mvx.Resolve<IMetrica>());

        /// <summary>
        /// Result codes: -1 means the data came from the local cache and nothing is sent, 0 means
        /// success, 1 means a service error. This method is async void, so callers cannot await it
        /// and a failure of the health request is never seen by them.
        /// </summary>
        protected async void LogInformerResult(string informerType, int result, string errorCode)
        {
            if (result < 0)
                return;
            InformerHealthRequest healthRequest = new InformerHealthRequest();
            var pageParameter = new Parameter { Name = "pageId", Value = "_", Type = ParameterType.QueryString };
            var eventParameter = new Parameter { Name = "event", Value = "informer" + informerType, Type = ParameterType.QueryString };
            var timingParameter = new Parameter { Name = "timing", Value = 0, Type = ParameterType.QueryString };
            var resultParameter = new Parameter { Name = "result", Value = result, Type = ParameterType.QueryString };
            // The ServiceError parameter is added only for result 1; success reports carry four
            // parameters.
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

        public virtual async Task<BaseServiceResponse<TType>> GetInformerV2<TType>(string mnemonic, bool forceUpdate = false) where TType : InformerBaseResponse
        {
            // The mnemonic is lower-cased before it is used in the URL segment, the analytics
            // event names and the health event name. A null mnemonic throws here.
            mnemonic = mnemonic.ToLower();
            var request = new InformersV2FetchRequest<TType>
            {
                ForceCacheUpdate = forceUpdate
            };
            mnemonic = mnemonic.ToLower();
            var fetchParameter = new Parameter { Name = "code", Value = mnemonic, Type = ParameterType.UrlSegment };
            Metrica.ReportEvent(string.Format(CommonMetricaConsts.InformerGibddRequest, mnemonic));
            var systemParameters = new Parameter { Name = "system", Value = "MOB", Type = ParameterType.GetOrPost };
            var systemRequestParameters = new Parameter { Name = "requestInstance", Value = "MOBILE_INF", Type = ParameterType.GetOrPost };
            var result = await request.Execute(fetchParameter, systemParameters, systemRequestParameters);

            if (result.HasError)
                Metrica.ReportEvent(CommonMetricaConsts.InformerGibddRequestFail.F(mnemonic));
            else
                Metrica.ReportEvent(CommonMetricaConsts.InformerGibddRequestSuccess.F(mnemonic));
            //telemetry
            var informerResult = 0;
            var errorMessage = string.Empty;
            // Cached responses are marked -1 so that stale data is not reported as a fresh health
            // result.
            if (result.Data != null && result.Data.IsFromLocalCache)
            {
                informerResult = -1;
            }
            else
            {
                // The most specific error wins: the inner content error first, then the payload
                // error, then the transport error. The first code found is the one reported.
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
            // Any non-empty error code turns the result into 1, even when it was left at 0 above.
            if (errorMessage.HasValue())
            {
                informerResult = 1;
            }
            // This is fire-and-forget. The response is returned without waiting for the health
            // report to finish.
            LogInformerResult(mnemonic, informerResult, errorMessage);
            return result;
        }
    }
}
