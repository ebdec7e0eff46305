/*
 * Shares text through the system share chooser and copies text through AppCondition.
 */
using Android.Content;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Client.Droid.Plugins
{
	public class SharePlugin : ISharePlugin
	{
		public void Share(string content, string url)
		{
			Intent sendIntent = new Intent();
			sendIntent.SetAction(Intent.ActionSend);
			// ClearWhenTaskReset removes the target activity from this task when the task is
			// reset.
			sendIntent.AddFlags(ActivityFlags.ClearWhenTaskReset);
			sendIntent.PutExtra(Intent.ExtraSubject, content);
			sendIntent.PutExtra(Intent.ExtraText, content + "\r\n\r\n" + url);
			sendIntent.SetType("text/plain");
			AppCondition.Instance.CurrentActivity.StartActivity(Intent.CreateChooser(sendIntent, "Поделиться!"));
		}

		public void CopyToClipboard(string textToCopy)
		{
			AppCondition.Instance.SetClipboardText(textToCopy);
		}
	}
}
