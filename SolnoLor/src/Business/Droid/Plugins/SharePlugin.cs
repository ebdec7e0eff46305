/*
 * Shares text through an Android send chooser started from the current activity, and copies text
 * through AppCondition.
 */
using Android.Content;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Business.Droid.Plugins
{
    public class SharePlugin : ISharePlugin
    {
        public void Share(string content, string url)
        {
            var sharingIntent = new Intent();
            sharingIntent.SetAction(Intent.ActionSend);
            sharingIntent.AddFlags(ActivityFlags.ClearWhenTaskReset);
            sharingIntent.PutExtra(Intent.ExtraSubject, content);
            // The content serves as the subject and, followed by a blank line and the URL, as the
            // body; content "Hi" and url "x" give "Hi\r\n\r\nx".
            sharingIntent.PutExtra(
                Intent.ExtraText,
                $"{content}\r\n\r\n{url}");
            sharingIntent.SetType("text/plain");

            AppCondition.Instance.CurrentActivity.StartActivity(Intent.CreateChooser(sharingIntent, "Поделиться!"));
        }
        public void CopyToClipboard(string textToCopy)
        {
            AppCondition.Instance.SetClipboardText(textToCopy);
        }
    }
}
