/*
 * Lets MvvmCross load the Email plugin on Android.
 */
namespace SolnoLor.Business.Droid.Bootstrap
{
	using MvvmCross.Platform.Plugins;

    public class EmailPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Email.PluginLoader>{
	}
}
