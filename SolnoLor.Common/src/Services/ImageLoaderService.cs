/*
 * Prefetches catalog images into the file cache in the background. LoadOnlineCatalog starts two
 * tasks without awaiting them: one loads the online services catalog and caches each passport
 * icon, the other caches category images for the stored region and then top-level federal
 * department icons. Each step does nothing when no IFileCachePlugin is registered, and exceptions
 * are traced rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Services
{
    public class ImageLoaderService
    {
        public void LoadOnlineCatalog()
        {
            // Neither task is awaited or observed, so the call returns at once and both loads run
            // concurrently.
            Task.Run(InternalOnlineCatalogLoad);
            Task.Run(InternalServiceCatalogLoad);
		}

        async Task InternalOnlineCatalogLoad()
        {
            if (Mvx.TryResolve(out IFileCachePlugin cachePlugin))
            {
                try
                {
                    var catalogContainer = Mvx.Resolve<CatalogServicesContainer>();
                    var catalog = await catalogContainer.LoadCatalog();

                    if (catalog != null)
                    {
                        // Icons download one after another; an exception stops the remaining
                        // downloads and is only traced.
                        foreach (var passport in catalogContainer.GetAllPassportsForAllCategories())
                        {
                            if (passport.IconUrl.HasValue())
                            {
                                await cachePlugin.LoadAndSaveFile(passport.IconUrl);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Mvx.Trace(e.Message + e.StackTrace);
                }
            }
        }

        async Task InternalServiceCatalogLoad()
        {
            // Categories finish before departments start, and each method catches its own
            // exceptions, so a category failure does not stop the department load.
            await LoadCategories();
            await LoadDepartments();
        }

        async Task LoadCategories()
        {
            try
            {
                if (Mvx.TryResolve(out IFileCachePlugin cachePlugin))
                {
                    var catalogContentProvider = Mvx.Resolve<ICatalogContentProvider>();
                    // Falls back to CommonConsts.DefaultRegion when no region entry is stored.
                    string regionCode = Helpers.Settings.RegionEntry == null ? CommonConsts.DefaultRegion : Helpers.Settings.RegionEntry.Code;
                    var response = await catalogContentProvider.GetCatalogCategories(regionCode);

                    if (response != null && !response.HasError && response.Data.Any())
                    {
                        foreach (CatalogCategory category in response.Data)
                        {
                            if (category.ImageUrl.HasValue())
                            {
                                await cachePlugin.LoadAndSaveFile(category.ImageUrl);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Mvx.Trace(e.Message + e.StackTrace);
            }
        }

        async Task LoadDepartments()
        {
            try
            {
                if (Mvx.TryResolve(out IFileCachePlugin cachePlugin))
                {
                    var response = await Mvx.Resolve<ICatalogContentProvider>().GetFederalDepartments();

                    if (response != null && !response.HasError && response.Data.FederalDepartments.Any())
                    {
                        // Only the children of the first federal department entry are flattened
                        // and scanned.
                        var childs = response.Data.FederalDepartments.First().Children;
                        var plainDepts = ToPlainListDepartments(childs, true);

                        foreach (var dept in plainDepts)
                        {
                            if (dept.IsTopLevel && dept.FullIconPath.HasValue())
                            {
                                await cachePlugin.LoadAndSaveFile(dept.FullIconPath);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Mvx.Trace(e.Message + e.StackTrace);
            }
        }


        /// <summary>
        /// Flattens the tree depth-first, parent before children, skipping the listed Ids but still
        /// descending into them. Children of a skipped department are marked top-level and others
        /// are not; e.g. a child under "SPEC_2" gets IsTopLevel true, while a child of an ordinary
        /// department gets false. Children is set to null afterwards, which alters the response
        /// objects.
        /// </summary>
        private List<FederalDepartment> ToPlainListDepartments(IList<FederalDepartment> depts, bool isTopLevel)
        {
            List<FederalDepartment> result = new List<FederalDepartment>();
            const string BIO = "SPEC_1";
            string[] excludeCategories = { "10000000234", BIO, "SPEC_2" };

            foreach (FederalDepartment department in depts)
            {
                department.IsTopLevel = isTopLevel;
                if (!excludeCategories.Contains(department.Id))
                    result.Add(department);

                if (department.Children != null && department.Children.Any())
                {
                    result.AddRangeList(ToPlainListDepartments(department.Children, excludeCategories.Contains(department.Id)));
                    department.Children = null;
                }
            }

            return result;
        }
    }
}
