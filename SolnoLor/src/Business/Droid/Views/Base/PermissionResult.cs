using Android.App;
using Android.Content;
using Android.Content.PM;
using Java.Interop;
using Java.Lang;

namespace SolnoLor.Business.Droid.Views.Base
{
    /// <summary>
    /// Outcome of a permission request, either from per-permission results or from a flag that
    /// marks everything as fine.
    /// </summary>
    public class PermissionResult
    {
        public int RequestCode { get; set; }
        public string[] Permissions { get; set; }
        public Permission[] PermissionResults { get; set; }
        public bool EverythingOk { get; set; } = false;

        /// <summary>
        /// Success holds when the flag is set or when results are present and none is Denied.
        /// </summary>
        public bool Success => EverythingOk || (PermissionResults != null && AllGranted());

        public bool AllGranted()
        {
            // A null results array counts as all granted here; Success checks for null itself.
            if (PermissionResults == null)
            {
                return true;
            }
            foreach (var res in PermissionResults)
            {
                if (res == Permission.Denied)
                {
                    return false;
                }
            }
            return true;
        }

        public PermissionResult(int requestCode, string[] perm, Permission[] permResults)
        {
            RequestCode = requestCode;
            Permissions = perm;
            PermissionResults = permResults;
        }

        public PermissionResult(int requestCode, bool everythingOk)
        {
            RequestCode = requestCode;
            EverythingOk = everythingOk;
        }
    }
}
