/*
 * Declares the banner, disclaimer, election and targeting-banner requests. Each is a thin subclass
 * that picks a base class for the HTTP method and response type, a URL from RequestUrls.Banners,
 * and sometimes extra headers or client settings. Sending, deserialization and error mapping live
 * in the base classes, so a caller builds one of these and calls Execute.
 */
using System.Collections.Generic;
using System.Net.Http;
using RestSharp.Portable;
using SolnoLor.Entities.Banners;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Banners
{
    public class BannersGetRequest : PostRequestBase<BannerResponse>
    {
        /// <summary>
        /// Both headers ask any cache between the app and the server not to serve a stored copy, so
        /// each call fetches fresh content.
        /// </summary>
        public BannersGetRequest()
        {
            Request.AddParameter("Cache-Control", "max-age=0, no-cache, no-store", ParameterType.HttpHeader);
            Request.AddParameter("Pragma", "max-age=0, no-cache, no-store", ParameterType.HttpHeader);
        }

        public override string Url
        {
            get { return RequestUrls.Banners.GetBanners; }
        }
    }

    public class DisclaimersGetRequest : PostRequestBase<List<Banner>>
    {
        public DisclaimersGetRequest()
        {
            Request.AddParameter("Cache-Control", "max-age=0, no-cache, no-store", ParameterType.HttpHeader);
            Request.AddParameter("Pragma", "max-age=0, no-cache, no-store", ParameterType.HttpHeader);
        }

        public override string Url
        {
            get { return RequestUrls.Banners.GetDisclaimers; }
        }
    }

    /// <summary>
    /// Uses the same disclaimers URL as DisclaimersGetRequest; only the type the body is
    /// deserialized into differs.
    /// </summary>
    public class DisclaimersGetRequestV2 : PostRequestBase<List<BannerNewVersion>>
    {
        public DisclaimersGetRequestV2()
        {
            Request.AddParameter("Cache-Control", "max-age=0, no-cache, no-store", ParameterType.HttpHeader);
            Request.AddParameter("Pragma", "max-age=0, no-cache, no-store", ParameterType.HttpHeader);
        }

        public override string Url
        {
            get { return RequestUrls.Banners.GetDisclaimers; }
        }
    }


    public class ElectionBannerGetRequest : GetRequestBase<ElectionResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Banners.GetElectionBanners; }
        }
    }

    public class SubscribeDisclaimerRequest : PostRequestBase
    {
        public SubscribeDisclaimerRequest()
        {
            // With this flag, RestSharp.Portable returns responses with error statuses instead of
            // throwing, so the status code stays available to the request pipeline.
            Client.IgnoreResponseStatusCode = true;
        }

        public override string Url
        {
            get { return RequestUrls.Banners.SubscribeDisclaimer; }
        }
    }


    public class CheckDisclaimerSubscriptionRequest : GetRequestBase
    {
        public CheckDisclaimerSubscriptionRequest()
        {
            Client.IgnoreResponseStatusCode = true;
        }

        public override string Url
        {
            get { return RequestUrls.Banners.SubscribeDisclaimer; }
        }

        /// <summary>
        /// Uses RestSharp's URL-segment placeholder syntax, so a segment parameter named banner_id
        /// fills it. It shares its URL with SubscribeDisclaimerRequest but reads it with GET.
        /// </summary>
        public override string Resource
        {
            get { return "{banner_id}"; }
        }
    }

    public class TargetingBannersGetRequest : GetRequestBase<List<TargetingBannersGroup>>
    {
        public override string Url
        {
            get { return RequestUrls.Banners.GetTargetingBanners; }
        }
    }

    /// <summary>
    /// Sends DELETE to the targeting-banners URL with the mnemonic appended as the last path
    /// segment; for example, "promo" gives ".../promo". The mnemonic is inserted as given, without
    /// escaping.
    /// </summary>
    public class CloseTargetingBannerRequest : RequestBase
    {
        private string _url;

        public CloseTargetingBannerRequest(string singleBannerMnemonic)
        {
            _url = $"{RequestUrls.Banners.GetTargetingBanners}/{singleBannerMnemonic}";
        }

        public override HttpMethod Method => HttpMethod.Delete;

        public override string Resource => string.Empty;

        public override string Url => _url;
}
}
