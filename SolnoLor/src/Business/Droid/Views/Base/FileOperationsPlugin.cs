/*
 * Turns attachments into files in the app's private storage and hands their URIs to a
 * send-multiple mail intent, shown through a chooser. EmailFile wraps its single values into
 * one-element arrays and delegates to EmailFiles. EmailFiles saves every attachment before it
 * starts the chooser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Platform.Droid.Platform;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Business.Droid.Views.Base
{
    /// <summary>
    /// Saves attachments to the app's files folder and e-mails files through the mail app chooser.
    /// </summary>
    public class FileOperationsPlugin : MvxAndroidTask, IFileOperationsPlugin
    {
        /// <summary>
        /// Writes the file under files/attachments (an existing one with the same name is
        /// replaced) and returns its file URI.
        /// </summary>
        public static Android.Net.Uri SaveAttachment(File file)
        {
            var folder = new Java.IO.File(Application.Context.FilesDir, "attachments");
            folder.Mkdirs();
            var saved = new Java.IO.File(folder, file.Name);
            // WriteAllBytes creates or overwrites the file. Two attachments with the same Name in
            // one call therefore end up as one file holding the last body, and both URIs point to
            // it.
            System.IO.File.WriteAllBytes(saved.AbsolutePath, file.Body);
            return Android.Net.Uri.FromFile(saved);
        }

        public static Android.Net.Uri SaveAttachmentAndGetPath(File file)
        {
            return SaveAttachment(file);
        }

        public Task EmailFiles(IEnumerable<File> attachments, IEnumerable<string> to = null, IEnumerable<string> cc = null, string subject = null, string body = null)
        {
            var intent = new Intent(Intent.ActionSendMultiple);
            intent.SetType("message/rfc822");
            if (to != null)
            {
                intent.PutExtra(Intent.ExtraEmail, to.ToArray());
            }
            if (cc != null)
            {
                intent.PutExtra(Intent.ExtraCc, cc.ToArray());
            }
            if (subject != null)
            {
                intent.PutExtra(Intent.ExtraSubject, subject);
            }
            if (body != null)
            {
                intent.PutExtra(Intent.ExtraText, body);
            }
            // Every attachment is written to disk here, before the chooser opens, and this class
            // never deletes the files afterwards.
            var uris = attachments.Select(attachment => (IParcelable)SaveAttachment(attachment)).ToList();
            intent.PutParcelableArrayListExtra(Intent.ExtraStream, uris);
            // A null subject becomes an empty chooser title. The returned task is already
            // complete, so it does not wait for a mail to be sent.
            StartActivity(Intent.CreateChooser(intent, subject ?? string.Empty));
            return Task.CompletedTask;
        }

        public Task EmailFile(File attachment, string to = null, string cc = null, string subject = null, string body = null)
        {
            // A null to or cc stays null instead of becoming a one-element array holding null, so
            // EmailFiles skips that extra.
            return EmailFiles(new[] { attachment }, to == null ? null : new[] { to }, cc == null ? null : new[] { cc }, subject, body);
        }
    }
}
