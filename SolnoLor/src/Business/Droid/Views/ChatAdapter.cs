/*
 * Renders a support chat thread as a RecyclerView list and picks an incoming or a sent layout per
 * message. Each row shows the text, a timestamp, a sent marker and a strip of attachment previews.
 * Attachments without a link are written to a temp folder under a name hashed from a new GUID.
 * Linked ones are looked up in the thread folder under a name hashed from the link. Tapping a
 * preview opens the file in an external app through a FileProvider URI if it is on disk. Otherwise
 * it asks the view model to fetch the file, then saves and redraws it when the file's BodyUpdated
 * event fires.
 */
namespace SolnoLor.Business.Droid.Views
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Android.Content;
	using Android.Graphics;
	using Android.Media;
	using Android.Support.V4.Content;
	using Android.Support.V7.Widget;
	using Android.Util;
	using Android.Views;
	using Android.Webkit;
	using Android.Widget;
	using SolnoLor.Common.ViewModels.Interfaces;
	using SolnoLor.Common.ViewModels.Support;
	using SolnoLor.Entities.Support;
	using SolnoLor.Utilities.Helpers;
	using Java.IO;
	using File = Java.IO.File;
	using SupportFile = SolnoLor.Entities.Support.File;

	internal class ChatAdapter : RecyclerView.Adapter
	{
		public const int INCOMING_ITEM_VIEW_TYPE = 0;
		public const int SENDED_ITEM_VIEW_TYPE = 1;

		private List<ISupportMessage> _items;
		private SupportMessageDetailsViewModel _viewModel;
		private SupportMessageDetailsView _context;
		private bool _isSelectebleMode;

		public ChatAdapter(SupportMessageDetailsView context, List<ISupportMessage> items, SupportMessageDetailsViewModel viewModel)
		: base()
		{
			this._context = context;
			this._items = items;
			this._viewModel = viewModel;
			AppCondition.Instance.CleanFolder(AppCondition.Instance.Settings.SupportAttachementsFolder);
		}

		public void SetItems(List<ISupportMessage> items)
		{
			this._items = items;
			NotifyDataSetChanged();
		}

		public override int ItemCount
		{
			get { return this._items != null ? this._items.Count : 0; }
		}

		public override int GetItemViewType(int position)
		{
			var item = this._items[position];
			// A null entry does not compare equal to true, so it gets the sent layout just like a
			// non-incoming message.
			return item?.IsIncoming == true ? ChatAdapter.INCOMING_ITEM_VIEW_TYPE : ChatAdapter.SENDED_ITEM_VIEW_TYPE;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var inflater = LayoutInflater.From(parent.Context);
			View itemView;
			// Both branches create the same holder type and differ only in the inflated layout, so
			// every id the holder looks up must exist in both layouts.
			if(viewType == ChatAdapter.INCOMING_ITEM_VIEW_TYPE)
			{
				itemView = inflater.Inflate(Resource.Layout.adapter_support_message_reply, parent, false);
				return new ChatAdapter.ViewHolder(this._context, itemView, this._viewModel);
			}
			else
			{
				itemView = inflater.Inflate(Resource.Layout.adapter_support_message_item, parent, false);
				return new ChatAdapter.ViewHolder(this._context, itemView, this._viewModel);
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var vh = holder as ChatAdapter.ViewHolder;
			if(vh != null)
			{
				vh.RebindViewHolder(this._items[position]);
			}
		}
		// Holder

		private class ViewHolder : RecyclerView.ViewHolder
		{
			/// <summary>
			/// These hold the last bitmaps decoded for this row; with several image attachments
			/// each DrawImage call replaces them, so Dispose recycles only the latest pair.
			/// </summary>
			private Bitmap small_bmp;
			private Bitmap thumb;

			public TextView Message { get; set; }

			public TextView Date { get; set; }

			public LinearLayout AttachmentLayout { get; set; }

			public ImageView DoneIcon { get; set; }

			private ISupportMessage _item;

			public ISupportMessage Item
			{
				get { return this._item; }
				set { this._item = value; }
			}

			private SupportMessageDetailsView _context;

			private readonly SupportMessageDetailsViewModel _vm;

			private string _threadAttachmentsFolder;

			public ViewHolder(SupportMessageDetailsView context, View itemView, SupportMessageDetailsViewModel vm)
			: base(itemView)
			{
				this._context = context;
				// The thread folder is read once per holder, and GetPath appends file names to it
				// with no separator.
				this._threadAttachmentsFolder = this._context.ThreadFolder;
				this._vm = vm;
				this.Message = itemView.FindViewById<TextView>(Resource.Id.support_message);
				this.Date = itemView.FindViewById<TextView>(Resource.Id.support_message_date);
				this.AttachmentLayout = itemView.FindViewById<LinearLayout>(Resource.Id.support_message_attachements_container);
				this.DoneIcon = itemView.FindViewById<ImageView>(Resource.Id.support_messsage_done_icon);
				itemView.LongClickable = true;
				itemView.Clickable = true;
				itemView.Click += OnClick;
				itemView.LongClick += this.OnLongClick;
			}

			private void OnClick(object sender, EventArgs e)
			{
				ItemView.Selected = !ItemView.Selected;
			}

			private void OnLongClick(object sender, View.LongClickEventArgs e)
			{ }

			protected override void Dispose(bool disposing)
			{
				if (this.small_bmp != null)
				{
					this.small_bmp.Recycle();
					this.small_bmp = null;
				}

				if (this.thumb != null)
				{
					this.thumb.Recycle();
					this.thumb = null;
				}

				base.Dispose(disposing);
			}

			public void RebindViewHolder(ISupportMessage item)
			{
				if(item != null)
				{
					this.Item = item;
					// A null or empty message is shown as empty text.
					this.Message.Text = !string.IsNullOrEmpty(item.Message) ? this.Item.Message : "";
					// Shown as day.month.year with 24-hour time.
					this.Date.Text = this.Item.CreatedDate.ToString("dd.MM.yyyy HH:mm");
					this.SetAttachments();
					// Invisible rather than Gone keeps the icon's space, so row layout does not
					// shift between sent and unsent messages.
					this.DoneIcon.Visibility = this.Item.IsSended ? ViewStates.Visible : ViewStates.Invisible;
				}
			}

			private void SetAttachments()
			{
				if(this.Item.Files != null && this.Item.Files.Count > 0)
				{
					Utils.SetBooleanVisibility(this.AttachmentLayout, true);
					// Holders are reused for other messages, so previews from the previous binding
					// are cleared before adding new ones.
					this.AttachmentLayout.RemoveAllViewsInLayout();
					foreach(var file in this.Item.Files)
					{
						var view = this.GetAttachmentPreview(file);
						this.AttachmentLayout.AddView(view);
					}
				}
				else
				{
					Utils.SetBooleanVisibility(this.AttachmentLayout, false);
				}
			}

			private bool SaveFile(SupportFile attachment, File fpath)
			{
				try
				{
					// Creates both the thread folder and the target's own parent, so temp files
					// that lie outside the thread folder still get their directory.
					var directory = new File(this._threadAttachmentsFolder);
					if(!directory.Exists())
						directory.Mkdirs();

					if(!fpath.ParentFile.Exists())
						fpath.ParentFile.Mkdirs();

					// A null body writes nothing but the method still returns true.
					if(attachment.Body != null)
					{
						var outputStream = new System.IO.FileStream(fpath.Path, System.IO.FileMode.OpenOrCreate);
						outputStream.Write(attachment.Body, 0, attachment.Body.Length);
						outputStream.Flush();
						outputStream.Close();
					}
					return true;
				}
				catch(Exception e)
				{
					var stackTrace = e.StackTrace;
					Log.Debug("ChatAdapter", e.Message + "\r\n" + stackTrace);
					// Any IO failure is logged and reported as false, so the click handler skips
					// the redraw.
					return false;
				}
			}

			private void OpenFile(SupportFile file, File filePath)
			{
				try
				{
					// Asks the platform extension map first; if it knows no type, falls back to
					// the app helper with the extension from the file name.
					var extension = MimeTypeMap.GetFileExtensionFromUrl(file.Name);
					var mime = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
					if(mime == null)
					{
						extension = FileHelper.FileExtensionFromFileName(file.Name, false);
						mime = FileHelper.GetMimeType(extension);
					}
					// Builds a content URI under the "<package>.fileProvider" authority; any
					// exception here is logged and nothing opens.
					var uri = FileProvider.GetUriForFile(this._context.Context, this._context.Context.PackageName + ".fileProvider", filePath);
					var intent = new Intent(Intent.ActionView);
					intent.SetDataAndType(uri, mime);

					if((int)Android.OS.Build.VERSION.SdkInt >= 19)
						intent.SetFlags(ActivityFlags.GrantReadUriPermission);
					intent.AddFlags(ActivityFlags.NewTask);
					var chooser = Intent.CreateChooser(intent, "Открыть..");
					this._context.StartActivity(chooser);
				}
				catch(Exception e)
				{
					var stackTrace = e.StackTrace;
					Log.Debug("ChatAdapter.OpenFile", e.Message + "\r\n" + stackTrace);
				}
			}

			private string GetPath(string fileName)
			{
				// Plain concatenation with no separator inserted.
				return this._threadAttachmentsFolder + fileName;
			}

			private View GetAttachmentPreview(SupportFile file)
			{
				// Inflating with a null root drops the XML root's layout parameters until the view
				// is added to AttachmentLayout.
				var inflater = (LayoutInflater) global::Android.App.Application.Context.GetSystemService("layout_inflater");
				var view = inflater.Inflate(Resource.Layout.adapter_support_message_attachment, null);
				var imageView = view.FindViewById<ImageView>(Resource.Id.support_message_attachments_image);
				// Previews are 24 dp squares converted to pixels.
				var height = Utils.GetPixels(24);
				var width = Utils.GetPixels(24);

				File filePath = null;
				var extension = "";
				// A non-empty Ext gets a leading dot, e.g. "pdf" becomes ".pdf"; only linked files
				// use it, in their file name.
				if(!string.IsNullOrEmpty(file.Ext)) extension = "." + file.Ext;
				// The default type does not start with "image", so DrawImage shows the generic
				// file icon unless a better type is found.
				var mime = "*/*";
				// Files with no Link are written to a temp folder under a name hashed from a new
				// unique id, so each attachment gets its own file.
				if(string.IsNullOrEmpty(file.Link))
				{
					var dirs = new File(AppCondition.Instance.Settings.SupportAttachementsFolder + "temp/");
					if(!dirs.Exists())
						dirs.Mkdirs();
					var md5 = CryptoHelper.MD5Base64(Guid.NewGuid().ToString());
					var fileForSave = new File(dirs, md5);
					if(!string.IsNullOrEmpty(file.Name))
					{
						// Takes the text after the last dot, e.g. "scan.final.png" gives "png"; a
						// name with no dot yields the whole name.
						var fileExt = file.Name.Split('.').Last();
						var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(fileExt);
						if(!string.IsNullOrEmpty(mimeType))
							mime = mimeType;
					}
					this.SaveFile(file, fileForSave);
					filePath = fileForSave;
				}
				else
				{
					if(!string.IsNullOrEmpty(file.Mime))
	                    mime = file.Mime;
					// The same link always hashes to the same file name in the thread folder.
					var md5 = CryptoHelper.MD5Base64(file.Link) + extension;
					filePath = new File(this.GetPath(md5));
				}

				if(filePath != null && filePath.Exists())
				{
					this.DrawImage(filePath, mime, width, height, imageView);
				}
				else
				{
					imageView.SetImageResource(Resource.Drawable.ic_file);
				}

				// For unlinked files, this click path is reached when no body was written at
				// preview time.
				imageView.Click += (sender, e) =>
				{
					// No file
					if(!filePath.Exists())
					{
						var pb = view.FindViewById<ProgressBar>(Resource.Id.support_message_attachments_update_progress);
						pb.Visibility = ViewStates.Visible;
						file.BodyUpdated += (s, ev) =>
						{
							if(this.SaveFile(file, filePath))
							{
								this.DrawImage(filePath, file.Mime, width, height, imageView);
								pb.Visibility = ViewStates.Gone;
							}
						};
						// The view model fetches the body; the handler above then saves it to
						// filePath and draws it with the file's own Mime.
						this._vm.OpenAttachmentCommand.Execute(file);
					}
					else
					{
						this.OpenFile(file, filePath);
					}
				};

				return view;
			}

			private async void DrawImage(File data, string mime, int w, int h, ImageView imageView)
			{
				this.small_bmp = null;
				this.thumb = null;
				try
				{
					// Non-image types skip decoding; a null mime throws here and the catch shows
					// the error icon.
					if(!mime.StartsWith("image"))
					{
						imageView.SetImageResource(Resource.Drawable.ic_file);
						return;
					}
					var options = new BitmapFactory.Options();
					options.InJustDecodeBounds = true;
					// Decodes at one eighth of each dimension, e.g. a 4000x3000 photo becomes
					// 500x375 before it is cropped to the preview size.
					options.InSampleSize = 8;
					options.InJustDecodeBounds = false;
					this.small_bmp = await BitmapFactory.DecodeFileAsync(data.AbsolutePath, options);
					if(this.small_bmp != null)
					{
						this.thumb = await ThumbnailUtils.ExtractThumbnailAsync(this.small_bmp, w, h);
						imageView.SetImageBitmap(this.thumb);
					}
					else
					{
						// A file that does not decode as a bitmap shows the error icon.
						imageView.SetImageResource(Resource.Drawable.ic_error);
					}
				}
				catch(Exception e)
				{
					Log.Debug("SupportMessageAttachments.DrawImage", e.Message);
					imageView.SetImageResource(Resource.Drawable.ic_error);
				}
			}
		}
	}
}
