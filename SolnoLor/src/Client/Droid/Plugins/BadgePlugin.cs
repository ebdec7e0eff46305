/*
 * Android implementation of IBadgePlugin that only keeps the badge number in a plain settable
 * property and does nothing else with it.
 */
using Android.App;
using Android.Content;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Client.Droid.Plugins
{
    public class BadgePlugin : IBadgePlugin
    {
        public BadgePlugin()
        {

        }

        public int Badge { get; set; }
    }
}
