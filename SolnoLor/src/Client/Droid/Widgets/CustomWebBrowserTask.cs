/*
 * MvvmCross web browser task that opens a URL in any installed app that handles it except this
 * one. It queries the activities that resolve the URL, builds one ACTION_VIEW intent per foreign
 * package and shows a chooser of them. When no other app matches, it tries a browser-specific
 * scheme, then the plain URL, and shows a toast if starting fails.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins;
using MvvmCross.Plugins.WebBrowser;

namespace SolnoLor.Client.Droid.Widgets
{    
    public class CustomWebBrowserTask : MvxAndroidTask, IMvxWebBrowserTask
    {
        public void ShowWebPage(string url, bool ignoreDeeplink)
        {
            // ignoreDeeplink does not change the behaviour; both ShowWebPage overloads take the
            // same path.
            OpenFileWithInstalledAppExceptCurrentApp(url);
        }

        /// <summary>
        /// Null or empty URLs are ignored. For example, three matching activities, one of them in
        /// this app, give two intents: the chooser wraps the first and offers the second through
        /// EXTRA_INITIAL_INTENTS.
        /// </summary>
        public void OpenFileWithInstalledAppExceptCurrentApp(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            var deepLinkingIntent = Intent.ParseUri(url, IntentUriType.None);
            var context = Application.Context;
            var installedAppsInfo = context.PackageManager
                .QueryIntentActivities(deepLinkingIntent, 0).ToList();

            var currentPackageName = context.PackageName;
            List<Intent> targetedShareIntents = new List<Intent>();

            foreach (ResolveInfo info in installedAppsInfo)
            {
                var packageAppName = info.ActivityInfo.PackageName;

                // Skipping this app's own package keeps the link from reopening in the app that
                // handled it.
                if (currentPackageName != packageAppName)
                {
                    var appIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    appIntent.SetPackage(packageAppName);
                    targetedShareIntents.Add(appIntent);
                }
            }

            if (targetedShareIntents.Count() > 0)
            {
                var firstIntent = Intent.CreateChooser(targetedShareIntents[0], "Выберите приложение");
                // The first intent is removed so it is not listed twice: it is already the
                // chooser's target.
                targetedShareIntents.RemoveAt(0);
                if (targetedShareIntents.Count > 0)
                {
                    firstIntent.PutExtra(Intent.ExtraInitialIntents, targetedShareIntents.ToArray());
                }

                StartActivity(firstIntent);
            }
            else
            {
                try
                {
                    var externalUri = Android.Net.Uri.Parse($"googlechrome://navigate?url={url}");
                    var intent = new Intent(Intent.ActionView, externalUri);
                    // If no app handles the browser scheme, the intent's data is swapped for the
                    // plain URL before starting.
                    if (intent.ResolveActivity(context.PackageManager) == null)
                    {
                        intent.SetData(Android.Net.Uri.Parse(url));
                    }
                    StartActivity(intent);
                }
                catch (System.Exception e)
                {
                    // Any failure to start the fallback intent ends here with a short toast, and
                    // no exception leaves the method.
                    Toast.MakeText(context, "Не удалось открыть ссылку", ToastLength.Short).Show();
                }
            }
        }

        public void ShowWebPage(string url)
        {
            OpenFileWithInstalledAppExceptCurrentApp(url);
        }
    }
}
