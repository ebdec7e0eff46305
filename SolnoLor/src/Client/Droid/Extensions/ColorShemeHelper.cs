/*
 * Holds one shared, mutable static list of four RGB colors, each with lower red, green and blue
 * values than the one before.
 */
using System.Collections.Generic;
using Android.Graphics;

namespace SolnoLor.Client.Droid.Extensions
{
    public class ColorShemeHelper
    {
        public static List<Color> Colors = new List<Color>
        {
            new Color(91, 106, 195),
            new Color(58, 75, 180),
            new Color(16, 33, 135),
            new Color(10, 23, 106)
        };
    }
}
