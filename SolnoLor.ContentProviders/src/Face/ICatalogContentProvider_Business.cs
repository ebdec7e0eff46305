/*
 * Business catalogue: all catalogue calls plus a LifeSituations overload that also takes a legal
 * type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.ContentProviders.Face
{
    public interface ICatalogContentProvider_Business : ICatalogContentProvider
    {
        Task<BaseServiceResponse<List<SituationsCategory>>> LifeSituations(string region, Type legalType);
    }
}
