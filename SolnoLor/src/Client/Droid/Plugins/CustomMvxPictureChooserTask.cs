/*
 * Starts a gallery pick or a camera capture through the MvvmCross top activity and turns the
 * activity result back into a stream callback. Start stores the two callbacks in fields before
 * launching, and OnActivityResult reads and clears them. Only one request can therefore be pending
 * at a time: a second call made before the result arrives replaces the first pair of callbacks.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Provider;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.PictureChooser;

namespace SolnoLor.Client.Droid.Plugins
{
    /// <summary>
    /// Picks a picture from the gallery or the camera through the top activity; the result comes
    /// back to the task through MvvmCross's intent results.
    /// </summary>
    public class CustomMvxPictureChooserTask : MvxAndroidTask, IMvxPictureChooserTask
    {
        /// <summary>
        /// These request codes pick this task's results out of the activity's other results; any
        /// other code is ignored.
        /// </summary>
        public const int PickFromFileRequestCode = 41;
        public const int TakePictureRequestCode = 42;

        private Action<Stream, string> _pictureAvailable;
        private Action _assumeCancelled;

        public void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            // Adapter that drops the file name for callers that want only the stream.
            ChoosePictureFromLibrary(maxPixelDimension, percentQuality, (stream, name) => pictureAvailable(stream), assumeCancelled);
        }

        public void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream, string> pictureAvailable, Action assumeCancelled)
        {
            var intent = new Intent(Intent.ActionGetContent);
            intent.SetType("image/*");
            Start(PickFromFileRequestCode, intent, pictureAvailable, assumeCancelled);
        }

        public void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            // The camera capture goes through the same Start and result path as a gallery pick,
            // with the name dropped.
            Start(TakePictureRequestCode, new Intent(MediaStore.ActionImageCapture), (stream, name) => pictureAvailable(stream), assumeCancelled);
        }

        private void Start(int requestCode, Intent intent, Action<Stream, string> pictureAvailable, Action assumeCancelled)
        {
            _pictureAvailable = pictureAvailable;
            _assumeCancelled = assumeCancelled;
            // The callbacks have to be stored first because the result arrives later, through a
            // different call.
            StartActivityForResult(requestCode, intent);
        }

        protected override bool ProcessMvxIntentResult(MvxIntentResultEventArgs result)
        {
            // Bridges the MvvmCross result event to OnActivityResult; the return value says
            // whether this task consumed the result.
            return OnActivityResult(result.RequestCode, result.ResultCode, result.Data);
        }

        /// <summary>
        /// The picked picture's stream goes to the waiting callback; a cancel or an empty result
        /// calls assumeCancelled. Returns false for other request codes.
        /// </summary>
        public bool OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != PickFromFileRequestCode && requestCode != TakePictureRequestCode)
            {
                return false;
            }
            // The callbacks are copied to locals and the fields cleared before invoking. A
            // callback that starts a new request therefore isn't wiped, and a repeated result
            // finds nothing to call.
            var pictureAvailable = _pictureAvailable;
            var assumeCancelled = _assumeCancelled;
            _pictureAvailable = null;
            _assumeCancelled = null;
            // A result of Ok with no data URI is treated the same as a cancel.
            if (resultCode == Result.Ok && data?.Data != null)
            {
                // This task never closes the stream; closing it is left to the callback.
                var stream = Application.Context.ContentResolver.OpenInputStream(data.Data);
                pictureAvailable?.Invoke(stream, data.Data.LastPathSegment);
            }
            else
            {
                assumeCancelled?.Invoke();
            }
            // Returns true even for a cancel, because the request code belonged to this task.
            return true;
        }
    }
}
