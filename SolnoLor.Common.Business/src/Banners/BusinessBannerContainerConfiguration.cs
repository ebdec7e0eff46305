/*
 * Banner configuration for the business app. It defines the critical and main targeting mnemonics
 * and leaves targeting groups unfiltered. It also builds two hardcoded banners whose tap handlers
 * first report a metrics click event and then navigate. Implementing IApplicationRouting gives it
 * the IsAppInstalled and DoOpenClientApplication extension methods, which the redirection banner
 * uses.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Entities.Banners;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.Business.ViewModels.Banners
{
    public class BusinessBannerContainerConfiguration : BannersContainerConfiguration, IApplicationRouting
    {
		public override string CriticatlBannerMnemonic { get { return "main_bzn_critical"; } }
        /// <summary>
        /// Comma-joined list with the critical mnemonic last, yielding
        /// "main_bzn,main_bzn_critical".
        /// </summary>
        public override string MainTargetingBannerMnemonic { get { return $"main_bzn,{CriticatlBannerMnemonic}"; } }

		public override IEnumerable<TargetingBannersGroup> FilterBanner(IEnumerable<TargetingBannersGroup> banners)
		{
			// Pass-through: the groups come back unchanged and in the same order.
			return banners;
		}

        public const string APP_REDIRECTION = "AppRedirection";
        public const string APP_OPEN_NOTIFICATIONS = "AppOpenNotifications";

        public const string APP_OPEN_VALIDATION_SERVICE = "OpenService_KndSanctionedValidationViewModel";

		/// <summary>
		/// Builds a new list on every call, so the redirection text reflects whether the app is
		/// installed at that moment.
		/// </summary>
		public override List<Banner> GetHardcoreBanners(ICommonObjectsService commonObjectService)
		{
            var ea = Mvx.Resolve<ExternalApplication>();

			var bannerCommand = new List<Banner>()
			{
				new Banner()
				{
					// The sanctioned-validation banner cannot be closed, unlike the redirection
					// banner below it.
					Level = BanerLevel.V60,
					Header = StringResources_Business.Banner_Sanctioned_Validation_Header,
					Text = StringResources_Business.Banner_Sanctioned_Validation_Text,
					Selected = OpenSactionedValidation,
					Type = BannerType.Suggestion,
					Mnemonic = BusinessBannerContainerConfiguration.APP_OPEN_VALIDATION_SERVICE,
					CanClose = false
				},
				new Banner()
				{
					Level = BanerLevel.V60,
					Header = StringResources_Business.Banner_App_Redirection_Header,
                    Text = this.IsAppInstalled() ? StringResources_Business.Banner_App_Redirection_Text2 : StringResources_Business.Banner_App_Redirection_Text,
                    Selected = OpenClientApplication,
					Type = BannerType.Support,
					Mnemonic = BusinessBannerContainerConfiguration.APP_REDIRECTION,
					CanClose = true
				},
			};

			return bannerCommand;
		}

		/// <summary>
		/// Reports a click with the page address, then opens that page in the device browser.
		/// </summary>
		private void OpenNotifications()
		{
			Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.BannerСlick, "Hardcode banner: https://account.portal.example/info");
			Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://account.portal.example/info");
		}

        private void OpenClientApplication()
        {
			Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.BannerСlick, "Hardcode banner: AppRedirection");
            // Tries to launch the native client app and opens the store page if launching fails.
            this.DoOpenClientApplication();
        }

        private void OpenSactionedValidation()
        {
			Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.BannerСlick, "Hardcode banner: Santioned Validation");

            // Navigates within the app rather than opening an external page.
            ShowViewModel<KndSanctionedValidationViewModel>();
        }
    }
}
