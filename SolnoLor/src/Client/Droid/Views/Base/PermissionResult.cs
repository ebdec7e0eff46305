/*
 * Carries the outcome of a permission request in one of two forms: the per-permission grant array
 * or a single overall flag. Success folds both forms into one answer.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Content.PM;

namespace SolnoLor.Client.Droid.Views.Base
{
    public class PermissionResult
    {
        public int RequestCode
        {
            get;
            set;
        }

        public string[] Permissions
        {
            get;
            set;
        }

        /// <summary>
        /// Only Permission.Denied entries count as failure in AllGranted.
        /// </summary>
        public Permission[] PermissionResults
        {
            get;
            set;
        }

        public bool EverythingOk
        {
            get;
            set;
        }

        public bool Success
        {
            // Treated as success when the flag is set or no entry is denied; a result built from
            // the flag alone has null arrays and so relies on the flag only.
            get { return EverythingOk || (PermissionResults != null && AllGranted()); }
        }

        /// <summary>
        /// Returns true for a null or empty array and false at the first Denied entry; for example,
        /// [Granted, Denied] gives false.
        /// </summary>
        public bool AllGranted()
        {
            if (PermissionResults == null)
            {
                return true;
            }
            foreach (var pr in PermissionResults)
            {
                if (pr == Permission.Denied)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Leaves EverythingOk false, so Success depends entirely on the grant array.
        /// </summary>
        public PermissionResult(int requestCode, string[] perm, Permission[] permResults)
        {
            RequestCode = requestCode;
            Permissions   = perm;
            PermissionResults = permResults;
        }

        /// <summary>
        /// Leaves both arrays null, so AllGranted returns true, though Success reads only the flag.
        /// </summary>
        public PermissionResult(int requestCode, bool everythingOk)
        {
            RequestCode = requestCode;
            EverythingOk = everythingOk;
        }

    }
}
