using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang.Reflect;

namespace SolnoLor.Business.Droid.NotificationUtils
{
    /// <summary>
    /// Checks whether the user allows notifications from this app.
    /// </summary>
    public class NotificationsUtils
    {
        private const string CHECK_OP_NO_THROW = "checkOpNoThrow";
        private const string OP_POST_NOTIFICATION = "OP_POST_NOTIFICATION";

        public static bool IsNotificationEnabled(Context context)
        {
            var builder = NotificationManagerCompat.From(context);
            // Returns false when the user has switched off notifications for this app.
            return builder.AreNotificationsEnabled();
        }
    }
}
