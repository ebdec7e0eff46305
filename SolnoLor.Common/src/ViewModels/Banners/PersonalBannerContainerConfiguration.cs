/*
 * Personal-profile banner settings. The mnemonics request dashboard banner groups for the device
 * type plus the critical group, and the filter keeps only dashboard groups from the response. A
 * local SNILS banner is added for lite profiles, but only when documents, personal data and
 * vehicles are all present in the common objects service.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Entities.Banners;
using SolnoLor.Common.Services;
using SolnoLor.Entities.Profile;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.Entities;

namespace SolnoLor.Common.ViewModels.Banners
{
    public class PersonalBannerContainerConfiguration : BannersContainerConfiguration
    {
        /// <summary>
        /// With a DeviceType of "Phone" this yields "dashboard,dashboard_phone,dashboard_critical";
        /// DeviceType must not be null.
        /// </summary>
        public override string MainTargetingBannerMnemonic => $"dashboard,dashboard_{this.Platform.DeviceType.ToLower()},{CriticatlBannerMnemonic}";
        public override string CriticatlBannerMnemonic => "dashboard_critical";
            
        public override IEnumerable<TargetingBannersGroup> FilterBanner(IEnumerable<TargetingBannersGroup> banners)
        {
            // Matching on "dashboard" or any "dashboard_" prefix ignores case, so the critical
            // group passes too; groups with a null name are dropped.
            return banners.Where(x => x.Group?.ToLower() == "dashboard" || (x.Group?.ToLower().StartsWith("dashboard_") ?? false));
        }

        public override List<Banner> GetHardcoreBanners(ICommonObjectsService commonObjectService)
        {
            var banners = new List<Banner>();

            // If any of the three objects is missing, an empty list is returned.
            if (commonObjectService.Contains<Documents>()
                && commonObjectService.Contains<PersonalData>()
                   && commonObjectService.Contains<Vehicles>())
            {
                var personalData = new PersonalDataDecor(commonObjectService.GetObject<PersonalData>())
                {
                    Documents = commonObjectService.GetObject<Documents>()
                };
                var vehicles = commonObjectService.GetObject<Vehicles>();

                var shownSnils = personalData.IsLiteProfile;
                var fineShop = personalData.IsStandardProfile;

                var btype = BannerType.DeepLink;

                if (shownSnils)
                {
                    banners.Add(new Banner()
                    {
                        Level = BanerLevel.Critical,
                        Header = StringResources.Banner_Text1,
                        Text = StringResources.Banner_Text2,
                        Selected = () =>
                        {
                            ShowViewModel<VerificationSnilsViewModel>();
                        },
                        Type = btype,
                        Mnemonic = "PassportSnils"
                    });
                }
            }
            return banners;
        }
    }
}
