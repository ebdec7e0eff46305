/*
 * Renders a support chat thread in a RecyclerView, with one layout for incoming messages and
 * another for sent ones, and builds a preview for each attachment of a message. Attachments become
 * files in the app's external Pictures directory. Inline bodies are written there when the message
 * is bound. Linked ones are requested on tap through the view model's OpenAttachmentCommand, and
 * the file's BodyUpdated event saves and draws them once the body arrives. Every path built from a
 * file name is checked to resolve inside that directory before use. Tapping a file that exists
 * opens it in an external viewer through a FileProvider Uri.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using MvvmCross.Platform;

using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    internal class ChatAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// GetItemViewType returns these values, and OnCreateViewHolder turns them back into
        /// layouts.
        /// </summary>
        public const int INCOMING_ITEM_VIEW_TYPE = 0;
        public const int SENDED_ITEM_VIEW_TYPE = 1;

        List<ISupportMessage> _items;
        SupportMessageDetailsViewModel _viewModel;
        SupportMessageDetailsView _context;

        bool _isSelectebleMode;

        /// <summary>
        /// Each new adapter clears the folder named by Settings.SupportAttachementsFolder before
        /// any row is bound.
        /// </summary>
        public ChatAdapter(SupportMessageDetailsView context,
                List<ISupportMessage> items,
                SupportMessageDetailsViewModel viewModel)
        {
            _context = context;
            _items = items;
            _viewModel = viewModel;
            AppCondition.Instance.CleanFolder(AppCondition.Instance.Settings.SupportAttachementsFolder);
        }

        /// <summary>
        /// The list is replaced outright and fully redrawn; item positions are not diffed.
        /// </summary>
        public void SetItems(List<ISupportMessage> items)
        {
            _items = items;
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get
            {
                return _items != null ? _items.Count : 0;
            }
        }

        /// <summary>
        /// A null item gets the sent layout; RebindViewHolder later ignores it and leaves the
        /// holder's old content in place.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = _items[position];
            if (item != null && item.IsIncoming)
                return INCOMING_ITEM_VIEW_TYPE;

            return SENDED_ITEM_VIEW_TYPE;
        }

        /// <summary>
        /// Both branches build the same ViewHolder, so both layouts must contain the ids it looks
        /// up. A missing id leaves its property null, and RebindViewHolder then throws when it sets
        /// it.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = Android.Views.LayoutInflater.From(parent.Context);
            if (INCOMING_ITEM_VIEW_TYPE == viewType)
            {
                var v = inflater.Inflate(Resource.Layout.chat_incoming_message_view_item, parent, false);
                return new ViewHolder(_context, v, _viewModel);
            }

            var view = inflater.Inflate(Resource.Layout.chat_sended_message_view_item, parent, false);
            return new ViewHolder(_context, view, _viewModel);
        }

        /// <summary>
        /// The as-cast with ?. skips holders of any other type instead of throwing.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as ViewHolder;
            vh?.RebindViewHolder(_items[position]);
        }

        class ViewHolder : RecyclerView.ViewHolder
        {
            private readonly SupportMessageDetailsView _context;
            private string _threadAttachmentsFolder;

            private ISupportMessage _item;

            private readonly SupportMessageDetailsViewModel _vm;

            public ISupportMessage Item
            {
                get { return _item; }
                set { _item = value; }
            }

            public TextView Message { get; set; }
            public TextView Date { get; set; }

            public LinearLayout AttachmentLayout { get; set; }

            public ImageView DoneIcon { get; set; }

            /// <summary>
            /// small_bmp holds the last bitmap DrawImage decoded for any attachment of this row;
            /// Dispose recycles whatever these fields hold at that moment.
            /// </summary>
            Bitmap small_bmp;
            Bitmap thumb;

            public ViewHolder(SupportMessageDetailsView context, View itemView, SupportMessageDetailsViewModel vm)
                : base(itemView)
            {
                _context = context;
                _threadAttachmentsFolder = _context.ThreadFolder;
                _vm = vm;
                Message = itemView.FindViewById<TextView>(Resource.Id.message);
                Date = itemView.FindViewById<TextView>(Resource.Id.date);
                AttachmentLayout = itemView.FindViewById<LinearLayout>(Resource.Id.attachmentLayout);
                DoneIcon = itemView.FindViewById<ImageView>(Resource.Id.messageDone);

                itemView.LongClickable = true;
                itemView.Clickable = true;

                itemView.Click += OnClick;
                itemView.LongClick += OnLongClick;
            }

            /// <summary>
            /// Tapping a row toggles only the view's Selected state. Nothing in the adapter records
            /// it, and RebindViewHolder does not reset it.
            /// </summary>
            private void OnClick(object sender, EventArgs e)
            {
                ItemView.Selected = !ItemView.Selected;
            }

            private void OnLongClick(object sender, View.LongClickEventArgs e)
            {
            }

            /// <summary>
            /// Every bind rebuilds all text and the attachment previews. DoneIcon uses Invisible
            /// rather than Gone, so the row keeps its space whether or not the message was sent.
            /// </summary>
            public void RebindViewHolder(ISupportMessage item)
            {
                if (item != null)
                {
                    Item = item;

                    Message.Text = !string.IsNullOrEmpty(item.Message) ? Item.Message : "";
                    Date.Text = Item.CreatedDate.ToString("dd.MM.yyyy HH:mm");
                    DoneIcon.Visibility = Item.IsSended ? ViewStates.Visible : ViewStates.Invisible;
                    SetAttachments();
                }
            }

            /// <summary>
            /// Bitmaps are recycled before the base dispose. A failure while recycling is only
            /// traced, so base.Dispose still runs.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (small_bmp != null)
                    {
                        small_bmp.Recycle();
                        small_bmp = null;
                    }
                    if (thumb != null)
                    {
                        thumb.Recycle();
                        thumb = null;
                    }
                }
                catch (Exception ex)
                {
                    Mvx.Trace("Dispose exception " + ex.Message);
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// The old previews are removed first because the holder is reused for other messages;
            /// otherwise previews would pile up across binds. A null or empty Files list hides the
            /// whole area.
            /// </summary>
            private void SetAttachments()
            {
                if (Item.Files != null && Item.Files.Count > 0)
                {
                    Utils.SetBooleanVisibility(AttachmentLayout, true);

                    AttachmentLayout.RemoveAllViewsInLayout();
                    foreach (var attachment in Item.Files)
                    {
                        var attachmentView = GetAttachmentPreview(attachment);
                        AttachmentLayout.AddView(attachmentView);
                    }
                }
                else
                    Utils.SetBooleanVisibility(AttachmentLayout, false);
            }

            private View GetAttachmentPreview(SolnoLor.Entities.Support.File file)
            {
                var inflater = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);
                var view = inflater.Inflate(Resource.Layout.attachment_thumb, null);
                var imageView = view.FindViewById<ImageView>(Resource.Id.imageThumb);
                var size = Utils.GetPixels((int)_context.Resources.GetDimension(Resource.Dimension.thumb_size));
                Java.IO.File filePath = null;

                var mime = "*/*";
                if (!string.IsNullOrEmpty(file.Name))
                {
                    string filext = file.Name.Split('.').Last();
                    var newmime = Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(filext);
                    if (!string.IsNullOrEmpty(newmime))
                    {
                        mime = newmime;
                    }
                }
                if (string.IsNullOrEmpty(file.Link))
                {
                    // External app storage may not exist yet, so the directory is created before
                    // files are written into it.
                    var directory = new Java.IO.File(_context.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures) + "/");

                    if (!directory.Exists())
                        directory.Mkdirs();
                    var fpath = new Java.IO.File(directory, file.Name);
                    // A name such as "../x" resolves outside the directory. filePath then stays
                    // null, the placeholder icon is shown, and taps are ignored.
                    if (IsInsideFolder(directory, fpath))
                    {
                        // The result of SaveFile is not checked here; whether the file actually
                        // exists is checked just below, before drawing.
                        SaveFile(file, fpath);
                        filePath = fpath;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(file.Mime))
                        mime = file.Mime;
                    var path = GetPath(file.Name);
                    filePath = path != null ? new Java.IO.File(path) : null;
                }

                if (filePath != null && filePath.Exists())
                    DrawImage(filePath, mime, size, size, imageView);
                else
                    imageView.SetImageResource(Resource.Drawable.attachment);

                // A missing file shows the row's progress bar, subscribes to BodyUpdated, and only
                // then runs OpenAttachmentCommand. The order matters: if the body arrived during
                // the command, a later subscription would miss it. When SaveFile succeeds, the
                // handler draws the preview and hides the bar. A file that exists is opened
                // directly.
                imageView.Click += (sender, e) =>
                {
                    if (filePath == null)
                        return;
                    if (!filePath.Exists())
                    {
                        var pb = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
                        pb.Visibility = ViewStates.Visible;
                        file.BodyUpdated += (s, ev) =>
                        {
                            if (SaveFile(file, filePath))
                            {
                                DrawImage(filePath, mime, size, size, imageView);
                                pb.Visibility = ViewStates.Gone;
                            }
                        };
                        _vm.OpenAttachmentCommand.Execute(file);
                    }
                    else
                        OpenFile(file, filePath);
                };

                return view;
            }

            /// <summary>
            /// Only MIME types starting with "image" are decoded. The fixed InSampleSize of 8
            /// divides each dimension by 8, so a 4000×3000 photo decodes to 500×375. A null decode
            /// or any exception shows the close-circle icon.
            /// </summary>
            async private void DrawImage(Java.IO.File data, string mime, int w, int h, ImageView imageView)
            {
                small_bmp = null;
                thumb = null;
                try
                {
                    if (!mime.StartsWith("image"))
                    {
                        imageView.SetImageResource(Resource.Drawable.attachment);
                        return;
                    }

                    var options = new BitmapFactory.Options
                    {
                        InJustDecodeBounds = true,
                    };

                    options.InSampleSize = 8;
                    options.InJustDecodeBounds = false;

                    small_bmp = await BitmapFactory.DecodeFileAsync(data.AbsolutePath, options);
                    if (small_bmp != null)
                        imageView.SetImageBitmap(small_bmp);
                    else
                        imageView.SetImageResource(Resource.Drawable.ic_mtrl_chip_close_circle);
                } catch (System.Exception ex)
                {
                    Android.Util.Log.Debug("SupportMessageAttachments.DrawImage",ex.Message);
                    imageView.SetImageResource(Resource.Drawable.ic_mtrl_chip_close_circle);
                }
            }

            /// <summary>
            /// An existing file counts as saved and is not rewritten, so an earlier file with the
            /// same name is kept. A null Body also returns true without writing anything; callers
            /// rely on Exists() afterwards. Any I/O exception is logged and returns false.
            /// </summary>
            private bool SaveFile(SolnoLor.Entities.Support.File attachment, Java.IO.File fpath)
            {
                try
                {
                    if (fpath.Exists()) return true;

                    if (attachment.Body != null)
                    {
                        var writer = new System.IO.FileStream(fpath.Path, FileMode.OpenOrCreate);
                        writer.Write(attachment.Body, 0, attachment.Body.Length);
                        writer.Flush();
                        writer.Close();
                    }
                    return true;
                }
                catch (Exception e)
                {
                    var st = e.StackTrace;
                    Android.Util.Log.Debug("ChatAdapter", e.Message + "\r\n" + st);
                    return false;
                }
            }
            
            /// <summary>
            /// The MimeTypeMap lookup by the name's extension comes first, with FileHelper as the
            /// fallback. The FileProvider authority is the package name plus ".fileProvider" and
            /// must match a provider declared for this path, or GetUriForFile throws. Every failure
            /// is only logged.
            /// </summary>
            private void OpenFile(SolnoLor.Entities.Support.File file, Java.IO.File filePath)
            {
                try
                {
                    var mimetype = MimeTypeMap.GetFileExtensionFromUrl(file.Name);
                    var mime = MimeTypeMap.Singleton.GetMimeTypeFromExtension(mimetype);
                    if (mime == null)
                    {
                        var ext = FileHelper.FileExtensionFromFileName(file.Name, false);
                        mime = FileHelper.GetMimeType(ext);
                    }

                    var uri = Android.Support.V4.Content.FileProvider.GetUriForFile(this._context.Context, this._context.Context.PackageName + ".fileProvider", filePath);

                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
                    intent.SetDataAndType(uri, mime);
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                        intent.SetFlags(Android.Content.ActivityFlags.GrantReadUriPermission); 
                    intent.AddFlags(Android.Content.ActivityFlags.NewTask);

                    var newIntent = Android.Content.Intent.CreateChooser(intent, "Открыть..");

                    _context.StartActivity(newIntent);
                }
                catch (Exception e)
                {
                    var st = e.StackTrace;
                    Android.Util.Log.Debug("ChatAdapter.OpenFile", e.Message + "\r\n" + st);
                }
            }

            /// <summary>
            /// Resolves a linked attachment's expected location in the same Pictures directory that
            /// inline bodies are saved to. Returns null when the name escapes it.
            /// </summary>
            private string GetPath(string fileName)
            {
                    var directory = new Java.IO.File(_context.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures) + "/");
                    var path = new Java.IO.File(directory, fileName);
                    return IsInsideFolder(directory, path) ? path.Path : null;
            }

            /// <summary>
            /// Canonical paths resolve ".." and links before the comparison. Appending "/" stops a
            /// sibling such as ".../Pictures2/a" from matching ".../Pictures". For example,
            /// "../secret" inside ".../Pictures" becomes ".../secret", which fails the test. Any
            /// exception counts as outside.
            /// </summary>
            private static bool IsInsideFolder(Java.IO.File directory, Java.IO.File file)
            {
                try
                {
                    var basePath = directory.CanonicalPath.TrimEnd('/') + "/";
                    return file.CanonicalPath.StartsWith(basePath, StringComparison.Ordinal);
                }
                catch (Exception)
                {
                    return false;
                }
            }

        }
    }
}
