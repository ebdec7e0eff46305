using System.IO;
using System.Threading.Tasks;
using File = SolnoLor.Common.CustomPlugins.File;
using Android.App;
using Android.Content;
using MvvmCross.Platform.Droid.Platform;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Client.Droid.Plugins
{
    /// <summary>
    /// Lets the user pick a file through the top activity; the activity hands the result back with
    /// OnActivityResult.
    /// </summary>
    public class FilePickerPlugin : MvxAndroidTask, IFilePickerPlugin
    {
        public const int PickFileRequestCode = 43;

        private TaskCompletionSource<File> _pick;

        /// <summary>
        /// fileTypes is a MIME type such as "application/pdf"; empty means any file. A cancel gives
        /// null.
        /// </summary>
        public Task<File> ChooseFile(string fileTypes = "")
        {
            _pick?.TrySetResult(null);
            _pick = new TaskCompletionSource<File>();
            var intent = new Intent(Intent.ActionGetContent);
            intent.SetType(string.IsNullOrEmpty(fileTypes) ? "*/*" : fileTypes);
            StartActivityForResult(PickFileRequestCode, intent);
            return _pick.Task;
        }

        /// <summary>
        /// Returns false for other request codes.
        /// </summary>
        public bool OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != PickFileRequestCode)
            {
                return false;
            }
            var pick = _pick;
            _pick = null;
            if (resultCode == Result.Ok && data?.Data != null)
            {
                using (var stream = Application.Context.ContentResolver.OpenInputStream(data.Data))
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    pick?.TrySetResult(new File { Name = data.Data.LastPathSegment, Body = memory.ToArray() });
                }
            }
            else
            {
                pick?.TrySetResult(null);
            }
            return true;
        }
    }
}
