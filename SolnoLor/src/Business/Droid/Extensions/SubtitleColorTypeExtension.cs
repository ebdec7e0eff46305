/*
 * Maps a SubtitleColorType to Android resources: an oval drawable or a color resource id, with
 * Yellow mapped to orange.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using static SolnoLor.Common.Business.ViewModels.Knd.DetailSection;

namespace SolnoLor.Business.Droid.Extensions
{
    public static class SubtitleColorTypeExtension
    {
        /// <summary>
        /// Picks the oval icon for the type and loads it; for example, Red selects ic_oval_s_red,
        /// and any unlisted value falls back to the gray oval.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable ToColoredDrawableOval(this SubtitleColorType colorType)
        {
            var resId = Resource.Drawable.ic_oval_s_gray;
            switch (colorType)
            {
                case SubtitleColorType.Yellow:
                    resId = Resource.Drawable.ic_oval_s_orange;
                    break;
                case SubtitleColorType.Gray:
                    resId = Resource.Drawable.ic_oval_s_gray;
                    break;
                case SubtitleColorType.Green:
                    resId = Resource.Drawable.ic_oval_s_green;
                    break;
                case SubtitleColorType.Red:
                    resId = Resource.Drawable.ic_oval_s_red;
                    break;

                default:
                    resId = Resource.Drawable.ic_oval_s_gray;
                    break;
            }

            // Loads the drawable through the application context, so no Activity is required.
            return Android.Support.V4.Content.ContextCompat.GetDrawable(Android.App.Application.Context, resId);
        }

        /// <summary>
        /// Returns the resource id rather than a resolved color value; Gray has no case of its own
        /// and, like any unlisted value, keeps subtitle_default_color.
        /// </summary>
        public static int ToColorId(this SubtitleColorType colorType)
        {
            var resId = Resource.Color.subtitle_default_color;
            switch (colorType)
            {
                case SubtitleColorType.Yellow:
                    resId = Resource.Color.subtitle_orange_color;
                    break;
                case SubtitleColorType.Green:
                    resId = Resource.Color.subtitle_green_color;
                    break;
                case SubtitleColorType.Red:
                    resId = Resource.Color.subtitle_red_color;
                    break;
            }

            return resId;
        }
    }
}
