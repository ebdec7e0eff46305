/*
 * Shows a list of order result files and downloads, saves and opens them on tap. For each bound
 * row, GetBindableView makes a new StandartViewHolder, which builds the file's local path from the
 * attachments folder, the order id and the item name, and picks an icon. Tapping the file area
 * checks storage permission, then opens a file already on disk. If the file is not on disk, it
 * waits for the item's Body to change after the view model's download command, writes the bytes,
 * refreshes the list and opens the file through a FileProvider chooser. Tapping the signature area
 * runs the view model's sign-details command for that row's item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Utilities.Helpers;
using Object = Java.Lang.Object;

namespace SolnoLor.Client.Droid.Extensions
{
    public class OrdersAttachmentsAdapter : MvxAdapterWithChangedEvent, View.IOnClickListener
    {
        /// <summary>
        /// Per-row state that ties one OrderResultFileDecor to its views, its local file and the
        /// owning adapter; it derives from Java Object so it can be stored in View.Tag.
        /// </summary>
        private class StandartViewHolder : Object, View.IOnClickListener
        {
            private readonly IOrderFiles _viewModel;
            private readonly Context _context;

            [BindView(Resource.Id.Icon)]
            private readonly ImageView Icon;

            [BindView(Resource.Id.FileName)]
            private readonly TextView FileName;

            private readonly OrdersAttachmentsAdapter _adapter;

            /// <summary>
            /// Set by SetFile on every rebind; SaveAndOpenFile reads it, so RebindViewHolder must
            /// run before any tap.
            /// </summary>
            private Java.IO.File _file { get; set; }

            /// <summary>
            /// The settings folder is joined with no separator, so it must end with one; e.g.
            /// "…/Orders/" and OrderId 42 give "…/Orders/42/", and a null view model or
            /// OrderDetails gives "…/Orders/order/".
            /// </summary>
            private string GetOrdersFolder
                => AppCondition.Instance.Settings.OrdersAttachementsFolder + (_viewModel?.OrderDetails?.OrderId.ToString() ?? "order") + "/";

            public StandartViewHolder(Context context, View itemView, IOrderFiles viewModel,
                OrdersAttachmentsAdapter adapter)
            {
                _context = context;
                _viewModel = viewModel;
                _adapter = adapter;
                // The fields are also looked up explicitly below, and SignDocumentsLayout has no
                // BindView attribute, so only the FindViewById call fills it.
                Cheeseknife.Bind(this, itemView);
                Icon = itemView.FindViewById<ImageView>(Resource.Id.Icon);
                FileName = itemView.FindViewById<TextView>(Resource.Id.FileName);
                SignDocumentsLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.SignDocumentsLayout);
            }

            private RelativeLayout SignDocumentsLayout { get; }


            public void OnClick(View view)
            {
                SaveAndOpenFile();
            }

            /// <summary>
            /// async void, so callers cannot await it; when permission is refused it returns
            /// without any message.
            /// </summary>
            public async void SaveAndOpenFile()
            {
                var havePermission =
                    await PermissionsCheckHelper.GetInstance()
                        .CheckPermissions(PermissionType.AccessWriteStorage);
                if (!havePermission)
                {
                    return;
                }

                if (!_file.Exists())
                {
                    // Subscribing before Execute means a Body change raised while the command runs
                    // is still seen by the handler.
                    Item.PropertyChanged += Item_PropertyChanged;
                    _viewModel.DownloadResultFileCommand.Execute(Item);
                }
                else
                {
                    OpenFile();
                }
            }

            /// <summary>
            /// The handler reacts only to "Body" and detaches only when SaveFile returns true, so
            /// after a failed save it stays attached and a later Body change tries again;
            /// NotifyDataSetChanged rebinds the rows before the file opens.
            /// </summary>
            private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName.Equals("Body"))
                {
                    if (SaveFile())
                    {
                        Item.PropertyChanged -= Item_PropertyChanged;
                        _adapter.NotifyDataSetChanged();
                        OpenFile();
                    }
                }
            }

            private void SetImageDrawable()
            {
                SetImageFromRecources();
            }

            private async void SetImageFromFile(int w, int h)
            {
                try
                {
                    BitmapFactory.Options options = new BitmapFactory.Options();
                    options.InJustDecodeBounds = true;

                    options.InSampleSize = Utils.CalculateInSampleSize(options, w * 3, h * 3);
                    options.InJustDecodeBounds = false;
                    Bitmap bitmap = await BitmapFactory.DecodeFileAsync(GetPath(Item.Name), options);
                    if (bitmap != null)
                    {
                        var opns = await ThumbnailUtils.ExtractThumbnailAsync(bitmap, w, h);
                        Icon.SetImageBitmap(opns);
                    }
                }
                catch (Exception ex)
                {
                    Log.Debug("OrderHistoryAttachmentAdapter", ex.Message);
                }
            }

            private void SetImageFromRecources()
            {
                Icon.SetImageResource(GetImageByFileExtention());
            }


            private bool IsImage()
            {
                string extention = Item.Name.Split('.')[1];

                var imageExts = new[] { "png", "bmp", "jpeg", "jpg" };
                return imageExts.Any(x => x.Equals(extention, StringComparison.OrdinalIgnoreCase));
            }


            /// <summary>
            /// Item must be set first because SetFile, the file name and the icon all read it; the
            /// signature area is shown only when HasDigitalSignature is true.
            /// </summary>
            public void RebindViewHolder(OrderResultFileDecor item)
            {
                Item = item;
                Utils.SetBooleanVisibility(SignDocumentsLayout, item.HasDigitalSignature);
                SetFile();
                FileName.Text = Item.Name;

                SetImageDrawable();
            }

            private void SetFile()
            {
                _file = new Java.IO.File(GetPath(Item.Name));
            }


            private string GetFileSize()
            {
                if (_file.Exists())
                {
                    Android.Net.Uri uri = Android.Net.Uri.FromFile(_file);
                    double c = (_context as Activity).ContentResolver
                        .OpenFileDescriptor(uri, "r").StatSize / 1024;
                    return c.ToString("N1");
                }

                return "0";
            }

            /// <summary>
            /// The item's IsImage flag wins over the MIME type; otherwise the first substring match
            /// in the order pdf, doc, rtf, png, jpg, txt decides, e.g. "application/pdf" gives
            /// icon_pdf1, and a null or unmatched MIME keeps icon_default.
            /// </summary>
            private int GetImageByFileExtention()
            {
                int resIcon = Resource.Drawable.icon_default;
                if (Item.IsImage)
                {
                    resIcon = Resource.Drawable.icon_image2;
                }
                else if (Item.Mime != null)
                {
                    if (Item.Mime.Contains("pdf"))
                    {
                        resIcon =
                           Resource.Drawable.icon_pdf1;
                    }
                    else if (Item.Mime.Contains("doc") || Item.Mime.Contains("docx"))
                    {
                        resIcon = Resource.Drawable.icon_doc1;
                    }
                    else if (Item.Mime.Contains("rtf"))
                    {
                        resIcon = Resource.Drawable.icon_rtf1;
                    }
                    else if (Item.Mime.Contains("png"))
                    {
                        resIcon = Resource.Drawable.icon_image2;
                    }
                    else if (Item.Mime.Contains("jpg"))
                    {
                        resIcon = Resource.Drawable.icon_jpg1;
                    }
                    else if (Item.Mime.Contains("txt"))
                    {
                        resIcon = Resource.Drawable.icon_txt1;
                    }
                }

                return resIcon;
            }

            /// <summary>
            /// Plain concatenation of the order folder and the name, with no check on the name;
            /// SaveFile does its own containment check before writing.
            /// </summary>
            private string GetPath(string fileName)
            {
                return GetOrdersFolder + fileName;
            }

            /// <summary>
            /// Canonical paths resolve ".." parts, and the appended separator stops a sibling
            /// folder that shares the prefix from passing, e.g. "…/Orders/42x/a.pdf" does not match
            /// "…/Orders/42/".
            /// </summary>
            private static bool IsInsideFolder(Java.IO.File folder, Java.IO.File file)
            {
                var folderPath = folder.CanonicalPath + Java.IO.File.Separator;
                return file.CanonicalPath.StartsWith(folderPath, StringComparison.Ordinal);
            }

            /// <summary>
            /// Returns true when Body is null without writing anything, so the caller still
            /// detaches and opens; any exception, including from Mkdirs or the stream, is logged
            /// and returns false.
            /// </summary>
            private bool SaveFile()
            {
                try
                {
                    var folder = new Java.IO.File(GetOrdersFolder);
                    if (!folder.Exists())
                    {
                        folder.Mkdirs();
                    }

                    if (Item.Body != null)
                    {
                        // A name containing ".." or path separators could resolve outside the
                        // order folder, which the check below rejects.
                        var file = new Java.IO.File(folder, Item.Name);
                        if (!IsInsideFolder(folder, file))
                        {
                            Log.Debug("OrderHistoryAttachmentAdapter", "File name is outside the orders folder: " + Item.Name);
                            return false;
                        }

                        // OpenOrCreate writes over the start of an existing file of the same name.
                        var outputStream = new System.IO.FileStream(file.Path, System.IO.FileMode.OpenOrCreate);
                        outputStream.Write(Item.Body, 0, Item.Body.Length);
                        outputStream.Flush();
                        outputStream.Close();
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    var tr = ex.StackTrace;
                    Log.Debug("OrderHistoryAttachmentAdapter", ex.Message + "\r\n" + tr);
                    return false;
                }
            }

            private void OpenFile()
            {
                try
                {
                    // Android's MimeTypeMap is tried first from the name's extension; FileHelper
                    // gives the MIME type only when Android knows none.
                    string extension = MimeTypeMap.GetFileExtensionFromUrl(Item.Name);
                    string mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
                    if (mimeType == null)
                    {
                        extension = FileHelper.FileExtensionFromFileName(Item.Name);
                        mimeType = FileHelper.GetMimeType(extension);
                    }

                    // The authority must match a FileProvider declared in the app manifest with
                    // the package name plus ".fileProvider", or GetUriForFile throws and the catch
                    // below logs it.
                    Android.Net.Uri fileUri = FileProvider.GetUriForFile(_context, _context.PackageName + ".fileProvider",
                                _file);
                    var install = new Intent(Intent.ActionView);
                    install.SetDataAndType(fileUri, mimeType);
                    // SetFlags replaces all flags, so it has to come before AddFlags or the
                    // NewTask flag would be lost.
                    if ((int)Build.VERSION.SdkInt >= 19) // 19 = KitKat
                    {
                        install.SetFlags(ActivityFlags.GrantReadUriPermission);
                    }

                    install.AddFlags(ActivityFlags.NewTask);
                    // If the context is not an Activity, the chooser is built but never started.
                    var i = Intent.CreateChooser(install, "Открыть..");
                    (_context as Activity)?.StartActivity(i);
                }
                catch (Exception e)
                {
                    var tr = e.StackTrace;
                    Log.Debug("OrderHistoryAttachmentAdapter.Attachments", e.Message + "\r\n" + tr);
                }
            }

            private OrderResultFileDecor Item { get; set; }
        }

        private List<OrderResultFileDecor> _items;
        private readonly IOrderFiles _viewModel;
        private readonly Context _context;

        public OrdersAttachmentsAdapter(Context context) : base(context)
        {
            _context = context;
            // The as-cast yields null when the current view model is not IOrderFiles; only
            // GetOrdersFolder and the sign-details handler guard against that with ?. operators.
            _viewModel = (Mvx.Resolve<ICurrentViewModelPlugin>().ViewModel as IOrderFiles);
            // Runs once per adapter instance, before any row is bound, on the root attachments
            // folder rather than on a per-order subfolder.
            AppCondition.Instance.CleanFolder(AppCondition.Instance.Settings.OrdersAttachementsFolder);
        }

        /// <summary>
        /// Each call builds a fresh holder for the view the base returns and stores it in Tag.
        /// </summary>
        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            View view = base.GetBindableView(convertView, dataContext, parent, templateId);

            var viewHolder = new StandartViewHolder(_context, view, _viewModel, this);
            viewHolder.RebindViewHolder(dataContext as OrderResultFileDecor);

            view.Tag = viewHolder.ToJavaObject();

            // Taps on the file-name area, not the whole row, start the save-and-open flow.
            view.FindViewById<LinearLayout>(Resource.Id.LayoutFileShortname)
                .Click += (sender, e) => { viewHolder.SaveAndOpenFile(); };
            view.FindViewById<RelativeLayout>(Resource.Id.SignDocumentsLayout).Click += (sender, args) =>
            {
                   // dataContext is captured from this bind call, so the command gets the item
                   // this view was bound to at that time.
                   _viewModel?.ShowOrderSignDetailsCommand.Execute(dataContext);
            };
            return view;
        }


        /// <summary>
        /// Satisfies View.IOnClickListener with no action; row clicks go through the Click handlers
        /// attached in GetBindableView.
        /// </summary>
        public void OnClick(View v)
        {
        }
    }
}
