// Stand-in for Mono.Android (plain host stand-in): Android.Provider (setting, media and calendar names; the device id is fixed per machine).
using System;
using Android.Content;

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";

        public sealed class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// The Android id is a 16-digit hex value that stays the same on this machine; other names have no value.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                // Only android_id has a value here, while Android also serves other secure
                // settings; the id is a hash of the host's machine name followed by its bitwise
                // complement, so it changes when the host is renamed.
                if (name != AndroidId)
                {
                    return null;
                }
                uint hash = 2166136261;
                foreach (char c in Environment.MachineName)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash.ToString("x8") + (~hash).ToString("x8");
            }
        }
    }

    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class MediaColumns
        {
            public const string Data = "_data";
            public const string DisplayName = "_display_name";
        }

        public sealed class Images : Java.Lang.Object
        {
            public sealed class Media : Java.Lang.Object
            {
                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                    public const string DisplayName = "_display_name";
                }
            }
        }
    }

    public sealed class CalendarContract : Java.Lang.Object
    {
        public sealed class Events : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://com.android.calendar/events");

            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string Title = "title";
                public const string Description = "description";
                public const string Dtstart = "dtstart";
                public const string Dtend = "dtend";
            }
        }
    }
}
