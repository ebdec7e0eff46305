/*
 * Compares the running assembly's version with the one stored in Settings. On any difference,
 * including the first run when nothing is stored yet, it clears LastCatalogUpdateDate and then
 * records the current version.
 */
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Base;
using System;
using SolnoLor.Common.Helpers;
using System.Reflection;

namespace SolnoLor.Common
{
    public class VersionCheckHelper
    {
        public string CurrentVersion => GetType().GetTypeInfo().Assembly.GetName().Version.ToString();

        public void UpdateCatalogueCacheData()
        {
            if (CurrentVersion != Settings.AppVersion)
            {
                Settings.LastCatalogUpdateDate = null;
            }
            // Written unconditionally, so the catalog reset happens only on the first call after a
            // version change.
            Settings.AppVersion = CurrentVersion;
        }
    }
}
