/*
 * Lets MvvmCross load the Share plugin on Android.
 */
namespace SolnoLor.Business.Droid.Bootstrap
{
	using MvvmCross.Platform.Plugins;

    public class SharePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Share.PluginLoader>{
	}
}
