/*
 * Pre-fetches a URL into Glide's cache on a background task, ignoring any failure, so that later
 * loads of the same URL can be served from the cache.
 */
using Android.App;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using SolnoLor.Common.CustomPlugins;
using System.Threading.Tasks;

namespace SolnoLor.Client.Droid.Plugins
{
    public class FileCachePlugin : IFileCachePlugin
    {
        public void Init() { }

        public Task LoadAndSaveFile(string url)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    // Any exception is swallowed, so the returned task always completes without a
                    // fault.
                    Glide.With(Application.Context).Load(url).Preload(int.MinValue, int.MinValue);
                }
                catch { }
            });
        }
    }
}
