/*
 * Holds an app badge count as a plain in-memory settable integer.
 */
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Business.Droid.Plugins
{
    public class BadgePlugin : IBadgePlugin
    {
        public BadgePlugin()
        {

        }

        public int Badge { get; set; }
    }
}
