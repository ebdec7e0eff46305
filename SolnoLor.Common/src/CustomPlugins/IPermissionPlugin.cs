/*
 * Declares a feature availability test per mobile payment system and an asynchronous permission
 * check that takes no arguments.
 */
using System.Threading.Tasks;

namespace SolnoLor.Common.CustomPlugins
{
    //avaliability+permissions
    public interface IPermissionPlugin
    {
        bool IsFeatureAvailable(MobilePaymentSystemType type);

        Task<bool> CheckPermission();
    }
}
