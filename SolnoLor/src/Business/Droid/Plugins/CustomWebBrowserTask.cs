/*
 * Opens a URL in another installed app, never handing it back to the current app. Both ShowWebPage
 * overloads delegate to OpenFileWithInstalledAppExceptCurrentApp, which finds the activities that
 * can handle the intent parsed from the URL and builds one view intent for each one outside this
 * app. If any are found, a chooser is started with the first as its target and the rest as extra
 * choices. Otherwise it tries a Chrome navigate URI, falling back to the plain URL, and shows a
 * toast if starting fails.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.WebBrowser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Business.Droid.Plugins
{
    public class CustomWebBrowserTask : MvxAndroidTask, IMvxWebBrowserTask
    {
        public void ShowWebPage(string url, bool ignoreDeeplink)
        {
            OpenFileWithInstalledAppExceptCurrentApp(url);
        }

        /* Открывает файл с помощью сторонних приложений (игнорируя текущее приложение) */
        public void OpenFileWithInstalledAppExceptCurrentApp(string url)
        {
            // A null or empty URL does nothing.
            if (string.IsNullOrEmpty(url))
                return;

            var intent = Intent.ParseUri(url, IntentUriType.None);

            var context = Android.App.Application.Context;
            var defaultInfos = context.PackageManager.QueryIntentActivities(intent, 0).ToList();
            var curAppPackageName = context.PackageName;

            var list = new List<Intent>();
            foreach (Android.Content.PM.ResolveInfo defaultInfo1 in defaultInfos)
            {
                var defaultPackageName = defaultInfo1.ActivityInfo.PackageName;
                // Matching is by package name, so every activity belonging to this app is left
                // out.
                if (curAppPackageName != defaultPackageName)
                {
                    // Each intent is pinned to one package so the chooser entry opens exactly that
                    // app.
                    var intent2 = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    intent2.SetPackage(defaultPackageName);
                    list.Add(intent2);
                }
            }

            if (list.Count() > 0)
            {
                // Example: with three packages, the chooser targets the first, which is then
                // removed, and the remaining two go into ExtraInitialIntents.
                var intent3 = Intent.CreateChooser(list[0], "Выберите приложение");
                list.RemoveAt(0);

                if (list.Count > 0)
                {
                    intent3.PutExtra(Intent.ExtraInitialIntents, list.ToArray<IParcelable>());
                }

                StartActivity(intent3);
                return;
            }

            try
            {
                var uri = Android.Net.Uri.Parse($"googlechrome://navigate?url={url}");
                var _intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                // If no app handles the Chrome scheme, the data is replaced with the original URL
                // so any viewer can take it.
                if (_intent.ResolveActivity(context.PackageManager) == null)
                {
                    _intent.SetData(Android.Net.Uri.Parse(url));
                }

                StartActivity(_intent);
            }
            catch (Exception)
            {
                Toast.MakeText(context, "Не удалось открыть ссылку", ToastLength.Short).Show();
            }
        }

        public void ShowWebPage(string url)
        {
            OpenFileWithInstalledAppExceptCurrentApp(url);
        }
    }
}
