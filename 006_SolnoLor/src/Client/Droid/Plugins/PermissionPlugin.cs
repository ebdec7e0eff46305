using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Client.Droid.Plugins
{
    public class PermissionPlugin : IPermissionPlugin
    {
        /// <summary>
        /// No mobile payment system is reported as available on this platform.
        /// </summary>
        public bool IsFeatureAvailable(MobilePaymentSystemType type)
        {
            return false;
        }
    }
}
