/*
 * Fixed MvxColor values for the business screens, each built as red, green, blue, alpha with every
 * channel from 0 to 255.
 */
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business
{
    public static class Colors
    {
        /// <summary>
        /// Alpha 50 of 255 gives about 20% opacity; the next colour's 70 gives about 27%.
        /// </summary>
        public static MvxColor WhiteWith50Alpha = new MvxColor(255, 255, 255, 50);
        public static MvxColor WhiteWith70Alpha = new MvxColor(255, 255, 255, 70);
        public static MvxColor White = new MvxColor(255, 255, 255, 255);
        public static MvxColor Green = new MvxColor(43, 210, 74, 255);
        public static MvxColor Red = new MvxColor(255, 55, 55, 255);
        public static MvxColor Orange = new MvxColor(255, 196, 37, 255);

        public static MvxColor SecondaryTextGray = new MvxColor(111, 111, 111, 255);
        public static MvxColor BrandBrightBlue = new MvxColor(0, 132, 230, 255);
    }
}
