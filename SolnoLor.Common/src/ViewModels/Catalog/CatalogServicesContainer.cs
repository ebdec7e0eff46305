/*
 * Holds the online catalog fetched from the service content provider and exposes it both as two
 * bindable passport lists and as lookup helpers. LoadCatalog requests the "main" and "catalog"
 * categories for the current region and stores the whole response in CurrentCatalog. It then fills
 * MainServices and CatalogServices after GenerateMetaPassports folds grouped passports into meta
 * passports. The lookup methods walk the raw, unfolded passports in CurrentCatalog rather than the
 * folded lists, and return nothing until a successful load sets IsDataLoaded. A static semaphore
 * keeps loads from overlapping across every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.OnlineCatalog;
using System.Threading.Tasks;
using System.Threading;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace SolnoLor.Common.ViewModels.Catalog
{
    public class CatalogServicesContainer : MvxNotifyPropertyChanged
    {
        private List<Passport> _mainServices;

        private List<Passport> _catalogServices;


        /// <summary>
        /// Static, so every container instance shares it; with a count of one, only one LoadCatalog
        /// body runs at a time and later callers wait asynchronously.
        /// </summary>
        private static SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        public OnlineCatalogServicesResponse CurrentCatalog { get; set; }

        public List<Passport> MainServices
        {
            get
            {
                return _mainServices;
            }
            set
            {
                _mainServices = value;
                RaisePropertyChanged(() => MainServices);
            }
        }

        public List<Passport> CatalogServices
        {
            get
            {
                return _catalogServices;
            }
            set
            {
                _catalogServices = value;
                RaisePropertyChanged(() => CatalogServices);
            }
        }

        /// <summary>
        /// Set to true only by a successful LoadCatalog; every lookup below checks it before
        /// touching CurrentCatalog.
        /// </summary>
        public bool IsDataLoaded { get; set; }

        public int CurrentVersion { get; set; }

        /// <summary>
        /// Returns CurrentCatalog after the call. That is the previous catalog, possibly null, when
        /// the response is null, lacks data or categories, or reports an error, and in that case no
        /// property or setting changes. The semaphore is released in finally, so an exception from
        /// the provider propagates without blocking later loads.
        /// </summary>
        public async Task<OnlineCatalogServicesResponse> LoadCatalog()
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                var res = await Mvx.Resolve<IServiceContentProvider>().GetOnlineCatalog(Helpers.Settings.RegionEntry.Code, "main,catalog", Helpers.Settings.LastCatalogUpdateDate, false);
                if (res != null && res.Data != null && res.Data.Category != null && !res.HasError)
                {
                    var mainTmp = res.Data.Category.FirstOrDefault(x => x.Name == "main");
                    var catalogTmp = res.Data.Category.FirstOrDefault(x => x.Name == "catalog");
                    CurrentCatalog = res.Data;
                    // Stored only on success, and it is the value passed with the next request.
                    Helpers.Settings.LastCatalogUpdateDate = res?.Data?.Updated;

                    // A missing category or passport list yields an empty list rather than null,
                    // so bound views receive a list after every successful load.
                    if (mainTmp != null && mainTmp.Passports != null)
                    {
                        MainServices = GenerateMetaPassports(mainTmp.Passports);
                    }
                    else
                    {
                        MainServices = new List<Passport>();
                    }
                    if (catalogTmp != null && catalogTmp.Passports != null)
                    {
                        CatalogServices = GenerateMetaPassports(catalogTmp.Passports);
                    }
                    else
                    {
                        CatalogServices = new List<Passport>();
                    }
                    IsDataLoaded = true;
                }
            }
            finally
            {
                semaphoreSlim.Release();
            }
            return CurrentCatalog;
        }

        /// <summary>
        /// Nulls both bindable lists, raising their change notifications, and drops the stored
        /// catalog. IsDataLoaded keeps its value, but lookups that read CurrentCatalog return
        /// nothing because they check it for null.
        /// </summary>
        public void ClearCatalogs()
        {
            MainServices = null;
            CatalogServices = null;
            CurrentCatalog = null;
        }

        /// <summary>
        /// Folds passports that share a non-null GroupName into one meta passport. Its header
        /// fields come from the group's first member, and its Meta and Service lists join all
        /// members' lists in order. Passports without a group pass through unchanged. GroupBy
        /// yields groups in order of first appearance.
        /// </summary>
        public List<Passport> GenerateMetaPassports(List<Passport> originalCollection)
        {
            List<Passport> tmp = new List<Passport>();

            foreach (var g in originalCollection.GroupBy(x => x.GroupName))
            {
                var first = g.FirstOrDefault();

                if (g.Key != null)
                {
                    var passport = new Passport
                    {
                        Title = first?.MetaServiceHeader,
                        DepartmentId = first?.DepartmentId,
                        DepartmentTitle = first?.DepartmentTitle,
                        Description = first?.Description,
                        IconUrl = first?.IconUrl,
                        GroupName = first?.GroupName,
                        IsMeta = true
                    };
                    passport.Meta = new List<Meta>();
                    passport.Service = new List<Service>();
                    foreach (var f in g)
                    {
                        passport.Meta.AddRange(f.Meta);
                        passport.Service.AddRange(f.Service);
                    }
                    // Places the meta passport at its first member's index in the original list,
                    // clamped to the current end. Example: [A(null), B(x), C(x), D(null)] yields
                    // the null group first, so tmp is [A, D]; B's original index is 1, which is
                    // less than 2, so the result is [A, meta(B+C), D].
                    tmp.Insert(originalCollection.IndexOf(g.FirstOrDefault()) >= tmp.Count ? tmp.Count : originalCollection.IndexOf(g.FirstOrDefault()), passport);
                }
                else
                {
                    // Ungrouped passports are appended in their original order, as one block, at
                    // the point where their group is reached.
                    tmp.AddRange(g);
                }
            }
            return tmp;
        }

        /// <summary>
        /// Lazy iterator: the checks run only when enumeration starts, so it reflects the catalog
        /// at that moment. It yields the passports of every category, including grouped ones in
        /// unfolded form.
        /// </summary>
        public IEnumerable<Passport> GetAllPassportsForAllCategories()
        {
            if (IsDataLoaded && CurrentCatalog != null && CurrentCatalog.Category != null)
            {
                foreach (var cat in CurrentCatalog.Category)
                {
                    if (cat.Passports != null)
                    {
                        foreach (var pass in cat.Passports)
                        {
                            yield return pass;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like GetServiceByEpguId, this skips passports whose Service is null.
        /// </summary>
        public Service GetServiceByTargetId(string targetId)
        {
            if (IsDataLoaded && CurrentCatalog != null && CurrentCatalog.Category != null)
            {
                foreach (var cat in CurrentCatalog.Category)
                {
                    if (cat.Passports != null)
                    {
                        foreach (var pass in cat.Passports)
                        {
                            foreach (var serv in pass.Service ?? Enumerable.Empty<Service>())
                            {
                                // The first match in category, then passport, order is returned; a
                                // null targetId matches only services whose ServiceTargetExtId is
                                // null.
                                if (serv.ServiceTargetExtId == targetId)
                                {
                                    return serv;
                                }
                            }
                        }
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Matches against the composite key "passportEpguId/serviceEpguId". For example, a
        /// passport with EpguId 10 holding a service with EpguId 5 is found by betaId "10/5". The
        /// first match in category order wins.
        /// </summary>
        public Service GetServiceByEpguId(string betaId)
        {
            if (IsDataLoaded && CurrentCatalog != null && CurrentCatalog.Category != null)
            {
                foreach (var cat in CurrentCatalog.Category)
                {
                    if (cat.Passports != null)
                    {
                        foreach (var pass in cat.Passports)
                        {
                            if (pass.Service != null)
                            {
                                foreach (var serv in pass.Service)
                                {
                                    if ($"{pass.EpguId}/{serv.EpguId}" == betaId)
                                    {
                                        return serv;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Yields raw passports of the named category whose GroupName equals groupName; passing
        /// null for category searches every category. Like the other iterators it is lazy, so
        /// nothing is checked until enumeration begins.
        /// </summary>
        public IEnumerable<Passport> GetMetaPassportsByGroup(string groupName, string category = "catalog")
        {
            if (IsDataLoaded && CurrentCatalog != null && CurrentCatalog.Category != null)
            {
                foreach (var cat in CurrentCatalog.Category.Where(x => category == null || x.Name == category))
                {
                    if (cat.Passports != null)
                    {
                        foreach (var pass in cat.Passports)
                        {
                            if (pass.GroupName == groupName)
                            {
                                yield return pass;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An explicit catalog can be searched instead of CurrentCatalog, but IsDataLoaded must
        /// still be true even then. Returns the first passport with a matching EpguId in category
        /// order, or null.
        /// </summary>
        public Passport GetPassportsByEpguId(string epguId, OnlineCatalogServicesResponse catalog = null)
        {
            if (catalog == null)
            {
                catalog = CurrentCatalog;
            }
            if (IsDataLoaded && catalog != null && catalog.Category != null)
            {

                foreach (var cat in catalog.Category)
                {
                    if (cat.Passports != null)
                    {
                        foreach (var pass in cat.Passports)
                        {
                            if (pass.EpguId == epguId)
                            {
                                return pass;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
