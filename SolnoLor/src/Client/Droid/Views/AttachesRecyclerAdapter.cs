/*
 * Shows the attachments picked for a support message in a RecyclerView, each row a small thumbnail
 * decoded from the attachment's in-memory bytes. Assigning Items replaces the whole list and
 * refreshes it. Each ViewHolder keeps the attachment it currently shows, so its tap handlers open
 * or remove the right one. Removal always goes through the view model's RemoveAttahcmentCommand:
 * from the close badge, or when DrawImage finds that the bytes do not decode as an image. The
 * adapter itself never changes the collection.
 */
using System;
using System.Collections.ObjectModel;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    internal class AttachesRecyclerAdapter : RecyclerView.Adapter
    {
        ObservableCollection<BaseSupportMessageViewModel.Attachment> _items;

        /// <summary>
        /// The adapter does not subscribe to CollectionChanged, so items added to or removed from
        /// the same collection show up only when Items is set again or the adapter is notified some
        /// other way.
        /// </summary>
        public ObservableCollection<BaseSupportMessageViewModel.Attachment> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                NotifyDataSetChanged();
            }
        }

        readonly ISupportMessageWithAttachments _viewModel;
        /// <summary>
        /// These hold the bitmaps from the most recent DrawImage call. All rows share them, and
        /// each call resets them at its start.
        /// </summary>
        Bitmap small_bmp;
        Bitmap thumb;

        public AttachesRecyclerAdapter(ISupportMessageWithAttachments vm)
        {
            _viewModel = vm;
        }

        /// <summary>
        /// Item is stored before the asynchronous draw starts, so the click handlers act on the
        /// row's current attachment even before its thumbnail appears. DrawImage is async void, so
        /// binding returns at once.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as ViewHolder;
            if (vh != null)
            {
                var attach = _items[position];
                vh.Item = attach;
                DrawImage(attach, Utils.GetPixels(32), Utils.GetPixels(32), vh.Image);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new ViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.selected_attachment_item, parent, false), _viewModel);
        }

        public override int ItemCount
        {
            get
            {
                // Returning 0 for a null collection lets the adapter be attached before Items is
                // ever assigned.
                return _items == null ? 0 : _items.Count;
            }
        }

        /// <summary>
        /// Decodes in two passes. The first pass, with InJustDecodeBounds, reads only the
        /// dimensions. The sample size is then computed against twice the target (64×64 when w and
        /// h are 32). The second pass decodes the reduced bitmap, which ExtractThumbnailAsync
        /// scales to exactly w×h.
        /// </summary>
        async private void DrawImage(BaseSupportMessageViewModel.Attachment data, int w, int h, ImageView imageView)
        {
            try {
                small_bmp = null;
                thumb = null;

                    var options = new BitmapFactory.Options
                    {
                        InJustDecodeBounds = true
                    };
                    await BitmapFactory.DecodeByteArrayAsync(data.Content, 0, data.Content.Length, options);
                    options.InSampleSize = Utils.CalculateInSampleSize(options, w * 2, h * 2);
                    options.InJustDecodeBounds = false;
                    small_bmp = await BitmapFactory.DecodeByteArrayAsync(data.Content, 0, data.Content.Length, options);
                // A null bitmap means the bytes are not a decodable image. The user sees an error
                // dialog on the current activity, and the attachment is dropped by TempGuid; with
                // no view model, nothing is removed.
                if (small_bmp != null)
                {
                    thumb = await ThumbnailUtils.ExtractThumbnailAsync(small_bmp, w, h);
                    imageView.SetImageBitmap(thumb);
                }
                else {
                    var alert = new Android.App.AlertDialog.Builder(AppCondition.Instance.CurrentActivity);
                    alert.SetTitle("Ошибка");
                    alert.SetMessage("Прикрепляемый файл должен быть изображением!");
                    alert.SetPositiveButton("Закрыть", (o, e) => { });
                    alert.Create().Show();
                    _viewModel?.RemoveAttahcmentCommand.Execute(data.TempGuid);
                }

            }
            catch (System.Exception ex)
            {
                // Only the stack trace is logged, and the image view keeps whatever it showed
                // before.
                Android.Util.Log.Debug("AttachesRecyclerAdapter", ex.StackTrace);
            }
        }

        /// <summary>
        /// The click handlers are wired once, in the constructor. They read Item at click time, so
        /// they follow the holder as it is rebound to other attachments.
        /// </summary>
        class ViewHolder : RecyclerView.ViewHolder
        {
            ISupportMessageWithAttachments viewModel;
            public ImageView Image { get; set; }
            public ImageView CloseBage { get; set; }
            public BaseSupportMessageViewModel.Attachment Item { get; set; }

            public ViewHolder(View itemView, ISupportMessageWithAttachments vm)
                : base(itemView)
            {
                viewModel = vm;
                Image = itemView.FindViewById<ImageView>(Resource.Id.AttachmentThumb);
                Image.Click += OpenAttach;
                CloseBage = itemView.FindViewById<ImageView>(Resource.Id.CloseBage);
                CloseBage.Click += DeleteAttach;
            }

            private void OpenAttach(object sender, EventArgs e)
            {
                var file = Android.Net.Uri.Parse(Item.FullFileName);
                var mime = FileHelper.GetMimeType(Item.Extension);

                var intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
                intent.SetDataAndType(file, "image/*");
                if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                    intent.SetFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                var newIntent = Android.Content.Intent.CreateChooser(intent, "Чем открыть?");
                intent.AddFlags(Android.Content.ActivityFlags.NewTask);
                this.ItemView.Context.StartActivity(newIntent);
            }

            /// <summary>
            /// Only the view model is asked to remove the attachment. The row disappears once Items
            /// is reassigned or the adapter is notified.
            /// </summary>
            private void DeleteAttach(object sender, EventArgs e)
            {
                viewModel.RemoveAttahcmentCommand.Execute(Item.TempGuid);
            }
        }
    }
}
