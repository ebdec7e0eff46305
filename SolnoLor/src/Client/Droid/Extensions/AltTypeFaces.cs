/*
 * Static typeface slots shared app-wide; RubbleTextWatcher reads RubbleFont for its rouble-sign
 * spans.
 */
using Android.Graphics;

namespace SolnoLor.Client.Droid.Extensions
{
    public static class AltTypeFaces
    {
        public static Typeface RubbleFont { get; set; }
        public static Typeface RobotoLightFont { get; set; }
    }
}
