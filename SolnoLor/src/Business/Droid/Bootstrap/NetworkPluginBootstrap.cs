/*
 * Lets MvvmCross load the Network plugin on Android.
 */
namespace SolnoLor.Business.Droid.Bootstrap
{
	using MvvmCross.Platform.Plugins;

    public class NetworkPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Network.PluginLoader>{
	}
}
