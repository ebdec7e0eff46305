// Stand-in for Mono.Android (plain host stand-in): Android.Preferences (the default shared preferences file).
using Android.Content;

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return context.GetSharedPreferences((context?.PackageName ?? Android.App.Application.PackageNameValue) + "_preferences", FileCreationMode.Private);
        }
    }
}
