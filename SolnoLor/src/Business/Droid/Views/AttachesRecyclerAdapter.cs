/*
 * Binds attachment items from an observable collection to RecyclerView rows, and each row shows a
 * thumbnail decoded from the attachment's in-memory bytes. Binding a row starts an async decode in
 * DrawImage. If the bytes do not decode as an image, an error dialog is shown and the view model's
 * RemoveAttahcmentCommand is asked to drop the item. Each row's holder lets the user open the
 * attachment in an external app or remove it through that same command. The most recently decoded
 * bitmaps are kept in adapter fields and recycled on Dispose.
 */
namespace SolnoLor.Business.Droid.Views
{
	using System;
	using System.Collections.ObjectModel;
	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.Media;
	using Android.Support.V7.Widget;
	using Android.Util;
	using Android.Views;
	using Android.Widget;
	using SolnoLor.Common.ViewModels.Support;
	using SolnoLor.Utilities.Helpers;

	internal class AttachesRecyclerAdapter : RecyclerView.Adapter
	{
		private ObservableCollection<BaseSupportMessageViewModel.Attachment> _items;

		/// <summary>
		/// Assigning a new collection redraws the whole list; the adapter does not subscribe to the
		/// collection's own change events.
		/// </summary>
		public ObservableCollection<BaseSupportMessageViewModel.Attachment> Items
		{
			get { return this._items; }
			set
			{
				this._items = value;
				NotifyDataSetChanged();
			}
		}

		private readonly ISupportMessageWithAttachments _viewModel;
		/// <summary>
		/// Only the latest decode is held here, because each DrawImage call overwrites both fields,
		/// so Dispose recycles just the last pair.
		/// </summary>
		private Bitmap small_bmp;
		private Bitmap thumb;

		public AttachesRecyclerAdapter(ISupportMessageWithAttachments vm)
		{
			this._viewModel = vm;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var item = holder as ViewHolder;
			if(item != null)
			{
				var data = this._items[position];
				item.Item = data;
				// The target size is 32 dp converted to pixels for both width and height.
				this.DrawImage(data, Utils.GetPixels(32), Utils.GetPixels(32), item.Image);
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var inflater = LayoutInflater.From(parent.Context);
			var itemView = inflater.Inflate(Resource.Layout.post_new_account_attachment_adapter, parent, false);
			return new ViewHolder(itemView, this._viewModel);
		}

		public override int ItemCount
		{
			get
			{
				// A null collection counts as an empty list instead of throwing.
				if(this._items == null)
					return 0;
				return this._items.Count;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(this.small_bmp != null)
			{
				this.small_bmp.Recycle();
				this.small_bmp = null;
			}

			if(this.thumb != null)
			{
				this.thumb.Recycle();
				this.thumb = null;
			}

			base.Dispose(disposing);
		}

		private async void DrawImage(BaseSupportMessageViewModel.Attachment data, int w, int h, ImageView imageView)
		{
			try
			{
				this.small_bmp = null;
				this.thumb = null;
				var options = new BitmapFactory.Options();
				// The first pass reads only the image dimensions into options, so a sample size
				// can be chosen before any pixels are allocated.
				options.InJustDecodeBounds = true;
				await BitmapFactory.DecodeByteArrayAsync(data.Content, 0, data.Content.Length, options);
				// The sample size is computed against double the target; for example, a 32 dp
				// target at 96 px asks for 192 px, so the thumbnail crop that follows keeps
				// detail.
				options.InSampleSize = Utils.CalculateInSampleSize(options, w * 2, h * 2);
				options.InJustDecodeBounds = false;
				var small_bmp = await BitmapFactory.DecodeByteArrayAsync(data.Content, 0, data.Content.Length, options);
				this.small_bmp = small_bmp;

				// A null result means the bytes are not a decodable image.
				if(small_bmp != null)
				{
					var thumb = await ThumbnailUtils.ExtractThumbnailAsync(this.small_bmp, w, h);
					this.thumb = thumb;
					imageView.SetImageBitmap(this.thumb);
				}
				else
				{
					var alert = new AlertDialog.Builder(AppCondition.Instance.CurrentActivity);
					alert.SetTitle("Ошибка");
					alert.SetMessage("Прикрепляемый файл должен быть изображением!");
					alert.SetPositiveButton("Закрыть", (o, e) => {});
					alert.Create().Show();
					// The rejected attachment is removed by its TempGuid; the null-conditional
					// skips removal when there is no view model.
					this._viewModel?.RemoveAttahcmentCommand.Execute(data.TempGuid);
				}
			}
			catch(Exception e)
			{
				// Failures are only logged, and the row keeps whatever image it already had.
				Log.Debug("AttachesRecyclerAdapter", e.StackTrace);
			}
		}

		// Holder
		private class ViewHolder : RecyclerView.ViewHolder
		{
			private ISupportMessageWithAttachments viewModel;
			public ImageView Image { get; set; }
			public ImageView CloseBage { get; set; }

			public BaseSupportMessageViewModel.Attachment Item { get; set; }

			public ViewHolder(View itemView, ISupportMessageWithAttachments vm) : base(itemView)
			{
				this.viewModel = vm;
				this.Image = itemView.FindViewById<ImageView>(Resource.Id.support_message_attachments_thumb);
				this.Image.Click += OpenAttach;
				this.CloseBage = itemView.FindViewById<ImageView>(Resource.Id.support_message_attachments_delete_bage);
				this.CloseBage.Click += DeleteAttach;
			}

			private void OpenAttach(object sender, EventArgs e)
			{
				// Opens the attachment's full file name as a URI, typed as an image, through a
				// chooser.
				var uri = Android.Net.Uri.Parse($"{this.Item.FullFileName}");
				var mime = FileHelper.GetMimeType(this.Item.Extension);
				var intent = new Intent(Intent.ActionView);
				intent.SetDataAndType(uri, "image/*");
				// On API 19 and later, grants the chosen app read access to the URI.
				if((int)Android.OS.Build.VERSION.SdkInt >= 19)
					intent.SetFlags(ActivityFlags.GrantReadUriPermission);
				var srvIntent = Intent.CreateChooser(intent, @"Чем открыть?");
				intent.AddFlags(ActivityFlags.NewTask);
				this.ItemView.Context.StartActivity(srvIntent);
			}

			private void DeleteAttach(object sender, EventArgs e)
			{
				this.viewModel.RemoveAttahcmentCommand.Execute(this.Item.TempGuid);
			}
		}
	}
}
