/*
 * Lets MvvmCross load the DownloadCache plugin on Android.
 */
namespace SolnoLor.Business.Droid.Bootstrap
{
	using MvvmCross.Platform.Plugins;

    public class DownloadCachePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.DownloadCache.PluginLoader>{
	}
}
