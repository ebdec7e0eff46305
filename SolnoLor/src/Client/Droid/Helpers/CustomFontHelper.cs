/*
 * Extension method that sets a TextView's typeface from a font asset path. Each loaded Typeface is
 * cached by path in a static dictionary, so each asset is loaded once per process. A null TextView
 * is ignored.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.Widget;
using Android.App;

namespace SolnoLor.Client.Droid.Helpers
{
    public static class CustomFontHelper
    {
        private static readonly Dictionary<string, Typeface> _fonts = new Dictionary<string, Typeface>();        

        public static void ChangeStandartFont(this TextView text, string pathFont, TypefaceStyle typefaceStyle = TypefaceStyle.Normal)
        {
            if (text != null)
            {
                Typeface typeFace;
                if (_fonts.ContainsKey(pathFont) && _fonts.TryGetValue(pathFont, out typeFace))
                {
                    text.SetTypeface(typeFace, typefaceStyle);
                    return;
                }

                // If CreateFromAsset throws, nothing is cached, and the next call for that path
                // tries again.
                var typefaceNew = Typeface.CreateFromAsset(Application.Context.Assets, pathFont);
                _fonts.Add(pathFont, typefaceNew);
                text.SetTypeface(typefaceNew, typefaceStyle);
            }
        }
    }
}
