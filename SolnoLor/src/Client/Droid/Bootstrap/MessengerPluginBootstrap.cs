/*
 * Makes MvvmCross setup load the Messenger plugin through its PluginLoader.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Client.Droid.Bootstrap
{
    public class MessengerPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
