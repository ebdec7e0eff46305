/*
 * Business variant of the banner container. Hardcoded banners are added only when the caller
 * enables them. The two email banners are shown only to users whose stored access rights allow it.
 * The disclaimer mnemonic gets a business suffix.
 */
using SolnoLor.Common.ViewModels.Banners;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using Newtonsoft.Json;
using SolnoLor.Common.Services;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Banners;
using SolnoLor.Common.Messages;
using SolnoLor.Entities.Catalog;
using SolnoLor.Common.Helpers;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Utilities;
using System;
using System.Linq;
using SolnoLor.Common.Business.ViewModels.Kno;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.ViewModels.Banners 
{
	public class BannersContainer_Business : BannersContainer 
    {
		protected override void InitializeHardcodedBanners(bool isEnabled)
		{
			// When disabled, nothing is added and no change notification is raised.
			if (!isEnabled)
				return;

			AddHardcodeBanners();

			// Raised after the banners are added, so bound views re-read the full set.
			RaiseBannersProperyChanged();
		}

		protected override bool  CheckBannerVisible(Banner banner)
		{
			// Any banner other than the two email ones keeps the base visibility rule.
			if (banner.Mnemonic != "mpbiz_specify_email" && banner.Mnemonic != "mpbiz_confirm_email")
				return base.CheckBannerVisible(banner);

			var s = Mvx.Resolve<ICommonObjectsService>();
		    // Without stored AccessRights the email banners fall back to the base rule instead of
		    // being hidden.
		    if (s.Contains<AccessRights>())
		    {
		        var userRights = s.GetObject<AccessRights>().Rights;
		        // Only FULL, ChangeSettings and RegisterDocs see the email banners; any other
		        // rights value hides them.
		        return  userRights == EmployeeAccessRights.FULL 
		                || userRights == EmployeeAccessRights.ChangeSettings
		                || userRights == EmployeeAccessRights.RegisterDocs;
		    }

		    return base.CheckBannerVisible(banner);
		}

	    protected override string DisclaimerPlatformMnemonic
	    {
	        // A device type of "phone" gives "phone_business"; a null TargetPlatform or device
	        // type gives just "_business".
	        get { return (TargetPlatform?.DeviceType ?? String.Empty) + "_business"; }
	    }
	}
}
