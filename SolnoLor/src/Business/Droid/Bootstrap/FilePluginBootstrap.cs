/*
 * Lets MvvmCross load the File plugin on Android.
 */
namespace SolnoLor.Business.Droid.Bootstrap
{
	using MvvmCross.Platform.Plugins;

    public class FilePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.File.PluginLoader>{
	}
}
