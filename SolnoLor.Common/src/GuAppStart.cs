/*
 * Chooses the first screen. With no stored pincode, it prepares settings and shows the login view,
 * passing whether this is a real first launch; otherwise it shows the pincode view. InitSettings
 * runs only on the login path, and it creates the salt and pincode addition only when they are
 * missing, so both persist across launches.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Extensions;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Cryptography;
using System;

namespace SolnoLor.Common
{
    public class GuAppStart : MvxNavigatingObject, IMvxAppStart
    {
        public virtual void Start(object hint = null)
        {
            if (string.IsNullOrEmpty(Settings.UserPincode))
            {
                // InitSettings is evaluated here, before the flag is cleared below, so it still
                // reads the original IsFirstLaunch value.
                ShowViewModel<LoginViewModel>(new { isFirstLaunch = InitSettings() });
            }
            else
            {
                ShowViewModel<UserPincodeViewModel>();
            }

            // Cleared after navigation on either path, so only the first Start ever sees it true.
            if (Settings.IsFirstLaunch)
            {
                Settings.IsFirstLaunch = false;
            }
        }

        protected virtual bool InitSettings()
        {
            // A stored ValnozoOid means a user logged in before, so it is not treated as first launch
            // even if the flag is still set.
            bool isFirstLaunch = Settings.IsFirstLaunch && !Settings.ValnozoOid.HasValue();

            if (string.IsNullOrEmpty(Settings.Salt))
            {
                // 8 salt bytes encode to a 12-character Base64 string, stored once.
                Settings.Salt = Convert.ToBase64String(RSACryptoHelper.CreateSalt(8));
            }

            if (string.IsNullOrEmpty(Settings.PincodeAddition))
            {
                // The device vendor id is stored only when no value exists yet.
                Settings.PincodeAddition = MvvmCross.Platform.Mvx.Resolve<IDeviceService>().VendorId;
            }

            // A new session id is generated on every call.
            Session.Instance.MobileSessionId = Guid.NewGuid().ToString();

            RequestUrls.CurrentServer = Settings.ServerType;

            MvvmCross.Platform.Mvx.Trace("Setting init salt");

            return isFirstLaunch;
        }
    }
}
