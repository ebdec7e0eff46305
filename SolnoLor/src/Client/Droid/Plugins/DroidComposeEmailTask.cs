/*
 * Builds a mailto: send intent from the given fields and shows the system chooser so the user can
 * pick a mail app.
 */
using Android.Content;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.Email;

namespace SolnoLor.Client.Droid.Plugins
{
    /// <summary>
    /// Opens the mail app chooser with a new message filled in.
    /// </summary>
    public class DroidComposeEmailTask : MvxAndroidTask, IMvxComposeEmailTask
    {
        public void ComposeEmail(string to, string cc = null, string subject = null, string body = null, bool isHtml = false)
        {
            // SENDTO with a mailto: URI limits the chooser to apps that handle email.
            var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:"));
            if (!string.IsNullOrEmpty(to))
            {
                // Address extras must be string arrays; an empty to or cc is left out.
                intent.PutExtra(Intent.ExtraEmail, new[] { to });
            }
            if (!string.IsNullOrEmpty(cc))
            {
                intent.PutExtra(Intent.ExtraCc, new[] { cc });
            }
            if (subject != null)
            {
                intent.PutExtra(Intent.ExtraSubject, subject);
            }
            if (body != null)
            {
                intent.PutExtra(Intent.ExtraText, body);
            }
            // The subject doubles as the chooser title; a null subject gives an empty title.
            StartActivity(Intent.CreateChooser(intent, subject ?? string.Empty));
        }
    }
}
