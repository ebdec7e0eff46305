using System.Collections.Generic;
using Android.App;
using Android.Content;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Business.Droid.Plugins
{
    /// <summary>
    /// Checks, opens and installs other apps through the package manager and the store.
    /// </summary>
    public class DroidExternalApplication : ExternalApplication
    {
        public override bool AppInstalled(string applicationId)
        {
            return Application.Context.PackageManager.GetLaunchIntentForPackage(applicationId) != null;
        }

        /// <summary>
        /// The parameters go to the other app as string extras; false when it is not installed.
        /// </summary>
        public override bool OpenApp(string applicationId, Dictionary<string, string> parameters = null)
        {
            var intent = Application.Context.PackageManager.GetLaunchIntentForPackage(applicationId);
            if (intent == null)
            {
                return false;
            }
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    intent.PutExtra(parameter.Key, parameter.Value);
                }
            }
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
            return true;
        }

        public override void OpenStore(string applicationId)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + applicationId));
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }
    }
}
