/*
 * Two sealed requests share one abstract GET base that targets the DepartmentsV2 URL. They differ
 * only in the type the response is deserialized into, federal or regional. The base maps the
 * JSON-with-charset content type to null before base preparation.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System;

namespace SolnoLor.SAL.Requests.Catalog
{
    public sealed class GetFederalDepartmentsListRequest : GetDepartmentsListRequest<FederalDepartmentsListResponse>
    {

    }

    public sealed class GetRegionalDepartmentsListRequest : GetDepartmentsListRequest<RegionalDepartmentListResponse>
    {

    }

    public abstract class GetDepartmentsListRequest<T> : GetRequestBase<T>
    {
        public override string Url => RequestUrls.Catalog.DepartmentsV2;

        protected override void PrepareRequest(params Parameter[] parameters)
        {
            Client.AddHandler("application/json; charset=UTF-8", null);

            base.PrepareRequest(parameters);
        }

        /// <summary>
        /// Both the federal and the regional list are cached for 12 hours under the same
        /// CatalogServices mnemonic.
        /// </summary>
        protected override CacheMnemonic Mnemonic => CacheMnemonic.CatalogServices;

        protected override bool IsCacheEnabled => true;

        protected override TimeSpan? TimeToLive => TimeSpan.FromHours(12);
    }
}
