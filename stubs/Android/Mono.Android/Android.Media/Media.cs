// Stand-in for Mono.Android (plain host stand-in): Android.Media (ringtone addresses, audio attributes, blank thumbnails).
using System;
using System.Threading.Tasks;
using Android.Graphics;

namespace Android.Media
{
    /// <summary>
    /// Thumbnails are blank bitmaps of the asked size, and combined ringtone types give the
    /// ringtone address where Android gives null.
    /// </summary>
    [Flags]
    public enum RingtoneType
    {
        Ringtone = 1,
        Notification = 2,
        Alarm = 4,
        All = 7,
    }

    public class RingtoneManager : Java.Lang.Object
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            switch (type)
            {
                case RingtoneType.Notification: return Android.Net.Uri.Parse("content://settings/system/notification_sound");
                case RingtoneType.Alarm: return Android.Net.Uri.Parse("content://settings/system/alarm_alert");
                default: return Android.Net.Uri.Parse("content://settings/system/ringtone");
            }
        }
    }

    public sealed class AudioAttributes : Java.Lang.Object
    {
    }

    public class ThumbnailUtils : Java.Lang.Object
    {
        public static Bitmap ExtractThumbnail(Bitmap source, int width, int height)
        {
            return source == null ? null : Bitmap.CreateScaledBitmap(source, width, height, true);
        }

        public static Task<Bitmap> ExtractThumbnailAsync(Bitmap source, int width, int height)
        {
            return Task.FromResult(ExtractThumbnail(source, width, height));
        }
    }
}
