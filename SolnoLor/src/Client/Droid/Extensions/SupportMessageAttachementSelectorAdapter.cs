/*
 * Builds one thumbnail view per attached file in a bound list. For the item template, each view
 * sets imgDeleteStar's visibility to false, decodes the file's bytes into a 72 by 72 thumbnail
 * without blocking, and on tap opens the file's Name as a URI through an app chooser. Bytes that
 * do not decode as a bitmap raise an alert dialog, while other exceptions are only logged.
 */
using MvvmCross.Binding.Droid.Views;
using Android.Content;
using Android.Views;
using SolnoLor.Entities.Support;
using Android.Util;
using Android.Widget;
using Android.Graphics;
using Android.App;
using SolnoLor.Utilities.Helpers;
using Android.Media;
using Android.Runtime;
using System;

namespace SolnoLor.Client.Droid.Extensions
{
    public class SupportMessageAttachementSelectorAdapter : MvxAdapterWithChangedEvent
    {
        private readonly Context _context;

        public SupportMessageAttachementSelectorAdapter(Context context) : base(context)
        {
            _context = context;

            DataSetChanged += this.OnDataSetChanged;
        }

        private void OnDataSetChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            // The context must be an Activity, because its LayoutInflater inflates each item.
            var inflater = (_context as Activity).LayoutInflater;
            var view = inflater.Inflate(Resource.Layout.W_LocalImageView, null);

            // Views for other template ids are returned inflated but not filled in.
            if (templateId == ItemTemplateId)
            {
                var file = dataContext as File;

                try
                {
                    int maxHeight = 72, maxWidth = 72;

                    var img = view.FindViewById<ImageView>(Resource.Id.localImg);
                    view.FindViewById<ImageView>(Resource.Id.imgDeleteStar).SetBooleanVisibility(false);

                    // Files without a body keep an empty image view but still open on tap.
                    if (file.Body != null)
                    {
                        // DrawImage is async void, so the view is returned before the thumbnail is
                        // set.
                        DrawImage(file, maxWidth, maxHeight, img);
                    }

                    view.Click += (object sender, System.EventArgs e) =>
                        {
                            var uri = Android.Net.Uri.Parse(file.Name);
                            var type = FileHelper.GetMimeType(file.Ext);

                            Intent intent = new Intent(Intent.ActionView);
                            intent.SetDataAndType(uri, "image/*");
                            // On API 19 and above the intent carries a grant of read access to the
                            // URI.
                            if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                                intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                            Intent chooser = Intent.CreateChooser(intent, "Чем открыть?");

                            intent.AddFlags(ActivityFlags.NewTask);
                            Context.StartActivity(chooser);
                        };
                }
                catch (System.Exception ex)
                {
                    string stackTrace = ex.StackTrace;
                    Log.Debug("AttachmentsLinearLayout", ex.Message + "\r\n" + stackTrace);
                }
            }

            return view;
        }

        private async void DrawImage(File data, int w, int h, ImageView imageView)
        {
            try
            {
                // The first pass with InJustDecodeBounds only reads the image size into options
                // and decodes no pixels.
                var options = new BitmapFactory.Options { InJustDecodeBounds = true };
                var bitmap = await BitmapFactory.DecodeByteArrayAsync(data.Body, 0, data.Body.Length, options);
                // The sample size is computed against three times the target, 216 by 216 for the
                // 72 pixel thumbnail.
                options.InSampleSize = Utils.CalculateInSampleSize(options, w * 3, h * 3);

                options.InJustDecodeBounds = false;
                // The second pass decodes pixels at that sample size; a null result means
                // BitmapFactory could not read the bytes as an image, which leads to the alert.
                if ((bitmap = await BitmapFactory.DecodeByteArrayAsync(data.Body, 0, data.Body.Length, options)) != null)
                {
                    // ThumbnailUtils scales and center-crops the bitmap to exactly w by h.
                    var thumnail = await ThumbnailUtils.ExtractThumbnailAsync(bitmap, w, h);
                    imageView.SetImageBitmap(thumnail);
                }
                else
                {
                    var builder = new AlertDialog.Builder(this.Context);
                    builder.SetTitle("Ошибка");
                    builder.SetMessage("Прикрепляемый файл должен быть изображением!");
                    builder.SetPositiveButton("Закрыть", delegate
                    {
                    });

                    builder.Create().Show();
                }
            }
            catch (System.Exception ex)
            {
                Log.Debug("AttachmentsLinearLayout", ex.Message);
            }
        }
    }
}
