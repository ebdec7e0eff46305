/*
 * Warms Glide's cache for a URL on a background task; Init does nothing.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Webkit;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using System.Net.Http;
using System.Threading.Tasks;
using Com.Bumptech.Glide;
using Uri = Android.Net.Uri;

namespace SolnoLor.Business.Droid.Plugins
{
    public class FileCachePlugin : IFileCachePlugin
    {
        public void Init()
        {
        }

        public Task LoadAndSaveFile(string url)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    // Any exception is swallowed, so the returned task completes normally even
                    // when loading fails.
                    Glide.With(Application.Context).Load(url).Preload(int.MinValue, int.MinValue);
                }
                catch
                {
                }
            });
        }
    }
}
