/*
 * Makes MvvmCross setup load the Email plugin through its PluginLoader.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Email;

namespace SolnoLor.Client.Droid.Bootstrap
{
    public class EmailPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
