/*
 * Supplies fixed configuration values for the Android business app: its main and full catalog
 * codes, and an IsBusinessApp flag that is always true.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.Common.TargetPlatform;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Business.Droid.TargetPlatform
{
    public class DroidAppConfiguration : IAppConfiguration
    {
        public string MainCatalogCode => "biz_main";
        public string FullCatalogCode => "biz_catalog";
        public bool IsBusinessApp => true;
    }
}
