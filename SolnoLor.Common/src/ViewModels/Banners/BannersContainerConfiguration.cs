/*
 * Base for banner container settings: subclasses supply the mnemonic strings used to request
 * banners, a filter over fetched banner groups, and locally built banners. The target platform is
 * resolved from the MvvmCross container in the constructor, so it must be registered before any
 * subclass is created.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Services;
using SolnoLor.Entities.Banners;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using System.Collections.Generic;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Common.ViewModels.Banners
{
    public abstract class BannersContainerConfiguration : MvxNavigatingObject
    {
        protected readonly ITargetPlatform Platform = null;

        public BannersContainerConfiguration() : base()
        {
            this.Platform = Mvx.Resolve<ITargetPlatform>();
        }
            
        public abstract string CriticatlBannerMnemonic { get; }
        public abstract string MainTargetingBannerMnemonic { get; }

        public abstract IEnumerable<TargetingBannersGroup> FilterBanner(IEnumerable<TargetingBannersGroup> banners);
        public abstract List<Banner> GetHardcoreBanners(ICommonObjectsService commonObjectService);
    }
}
