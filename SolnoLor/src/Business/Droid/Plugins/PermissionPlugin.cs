/*
 * Reports every mobile payment system type as unavailable on this platform.
 */
using SolnoLor.Common.CustomPlugins;
using System;
using System.Threading.Tasks;

namespace SolnoLor.Business.Droid.Plugins
{
    public class PermissionPlugin : IPermissionPlugin
    {
        public bool IsFeatureAvailable(MobilePaymentSystemType type)
        {
            return false;
        }

        public async Task<bool> CheckPermission()
        {
            throw new NotImplementedException();
        }
    }
}
