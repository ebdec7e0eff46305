/*
 * Android permission plugin whose feature check answers false for every mobile payment system
 * type.
 */
using SolnoLor.Common.CustomPlugins;
using System;
using System.Threading.Tasks;

namespace SolnoLor.Client.Droid.Plugins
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
