/*
 * Lists the attachments of the current mail message and opens each one the view model reports as
 * downloaded: the adapter checks storage permission, writes the bytes into a per-message folder,
 * then starts a chooser to view the file. The layout subscribes its adapter to the view model's
 * download event when attached to a window and unsubscribes when detached. Item buttons pass taps
 * to view model commands. SaveByteArray and OpenIntent share the last written file through a
 * field, so OpenIntent opens whatever was saved most recently.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Plugin.Permissions;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Common;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Utilities.Helpers;
using Exception = System.Exception;

namespace SolnoLor.Client.Droid.Extensions
{
    [Register("solnolor.client.droid.extensions.GepsAttachementsLinearLayout")]
    public class GepsAttachementsLinearLayout : MvxLinearLayout
    {
        public GepsAttachementsLinearLayout(Context owner, IAttributeSet attrs)
            : base(owner, attrs, new GepsAttachementSelectorAdapter(owner))
        { }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            (Adapter as GepsAttachementSelectorAdapter)?.SetViewModelSubscription(true);
        }

        protected override void OnDetachedFromWindow()
        {
            (Adapter as GepsAttachementSelectorAdapter)?.SetViewModelSubscription(false);
            base.OnDetachedFromWindow();
        }
    }

    public class GepsAttachementSelectorAdapter : MvxAdapterWithChangedEvent
    {
        private List<string> _downloadedAttachments;

        private readonly Context _context;

        private GepsMessageDetailsViewModel _viewModel;

        private Java.IO.File _file;

        /// <summary>
        /// Settings folder plus the message id, or "geps" with no view model; for message id 42
        /// this gives the attachments folder followed by "42/".
        /// </summary>
        public string GetGepsFolder => AppCondition.Instance.Settings.GepsMailAttachementsFolder + (_viewModel?.MessageId.ToString() ?? "geps") + "/";

        public GepsAttachementSelectorAdapter(Context context) : base(context)
        {
            _context = context;
            // The view model is taken from the current-view-model plugin when the adapter is
            // built, and the handler is subscribed at once.
            _viewModel = Mvx.Resolve<ICurrentViewModelPlugin>().ViewModel as GepsMessageDetailsViewModel;
            _viewModel.AttachDownloaded += HandleAttachDownloaded;
            _downloadedAttachments = new List<string>();
        }

        internal void SetViewModelSubscription(bool subscribe)
        {
            if (_viewModel == null)
                return;
            // Removing first keeps at most one subscription even though the constructor already
            // subscribed and attaching subscribes again; removing an absent handler is a no-op in
            // C#.
            _viewModel.AttachDownloaded -= HandleAttachDownloaded;
            if (subscribe)
                _viewModel.AttachDownloaded += HandleAttachDownloaded;
        }

        /// <summary>
        /// Order matters: skip decors without bytes, require storage permission, then open only if
        /// the save succeeded.
        /// </summary>
        private async void HandleAttachDownloaded(object sender, GepsAttachmentDecor e)
        {
            
            if (e?.Data == null)
                return;
            
            if (!await SolnoLor.Common.Helpers.PermissionsCheckHelper.GetInstance().CheckPermissions(Common.Helpers.PermissionType.Storage, null))
                return; 

            if (SaveByteArray(e))
                OpenIntent(e);
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            View view = base.GetBindableView(convertView, dataContext, parent, templateId);

            LinearLayout button = view.FindViewById<LinearLayout>(Resource.Id.btn_view_attachment);
            var _attachment = dataContext as GepsAttachmentDecor;
            
            // The closure captures this item's attachment, so each tap runs the open command for
            // the row it was bound to.
            button.Click += delegate
            {
                if (_attachment != null)
                {
					_viewModel?.OpenFileCommand.Execute(_attachment);
                }
            };

            // The signature button is wired only for attachments that carry a signature.
            if (_attachment?.HasSignature ?? false)
            {
                var button_signature = view.FindViewById<ImageView>(Resource.Id.btn_view_signature);

                button_signature.Click += (sender, args) => {
                    _viewModel?.ShowSignatureDetailsCommand.Execute(_attachment);
                };
            }
            
            return view;
        }

        public void OpenIntent(GepsAttachmentDecor gepsAttachment)
        {
            try
            {
                // _file is set by SaveByteArray; if nothing has been saved yet, no intent is
                // started.
                if (_file != null)
                {
                    string extension = MimeTypeMap.GetFileExtensionFromUrl(gepsAttachment.FileName);
                    string extMimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
                    // Falls back to FileHelper when Android's MIME map has no type for the
                    // extension.
                    if (extMimeType == null)
                    {
                        extension = FileHelper.FileExtensionFromFileName(gepsAttachment.FileName, false);
                        extMimeType = FileHelper.GetMimeType(extension);
                    }
                    var path = GetPath(gepsAttachment.FileName);

                    Intent newIntent = new Intent(Intent.ActionView);
                    Android.Net.Uri uri = null;
                    if ((int)Build.VERSION.SdkInt >= 24)
                    {
                        uri = FileProvider.GetUriForFile(_context, _context.PackageName + ".fileProvider", _file);
                    }
                    else
                    {
                        uri = Android.Net.Uri.FromFile(_file);
                    }

                    newIntent.SetDataAndType(uri, extMimeType.StartsWith("image") ? "image/*" : extMimeType);
                    if ((int)Build.VERSION.SdkInt >= 19) newIntent.SetFlags(ActivityFlags.GrantReadUriPermission);

                    Intent chooser = Intent.CreateChooser(newIntent, "Чем открыть?");

                    newIntent.AddFlags(ActivityFlags.NewTask);
                    _context.StartActivity(chooser);
                }
            }
            catch (Exception ex)
            {
                var debugStackTrace = ex.StackTrace;
                Log.Debug(nameof(GepsAttachementSelectorAdapter), ex.Message + "\r\n" + debugStackTrace);
            }
        }
        
        /// <summary>
        /// Rejects names that resolve outside the message folder, such as "../x.pdf", by comparing
        /// normalized full paths.
        /// </summary>
        private string GetPath(string fileName)
        {
            var path = GetGepsFolder + fileName;
            var folderFullPath = System.IO.Path.GetFullPath(GetGepsFolder);
            // The trailing separator stops a folder ending in "42" from prefix-matching a sibling
            // folder "420".
            if (!folderFullPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                folderFullPath += System.IO.Path.DirectorySeparatorChar;
            var fileFullPath = System.IO.Path.GetFullPath(path);
            if (!fileFullPath.StartsWith(folderFullPath, StringComparison.Ordinal))
                throw new ArgumentException("Attachment file name points outside the attachments folder: " + fileName);
            return path;
        }

        private bool SaveByteArray(GepsAttachmentDecor gepsAttachment)
        {
            try
            {
                var folder = new Java.IO.File(GetGepsFolder);
                // Mkdirs also creates any missing parent folders.
                if (!folder.Exists())
                    folder.Mkdirs();

                _file = new Java.IO.File(GetPath(gepsAttachment.FileName));
                // FileMode.Create overwrites an existing file with the same name.
                using (System.IO.FileStream fs = new System.IO.FileStream(_file.Path, System.IO.FileMode.Create))
                {
                    fs.Write(gepsAttachment.Data, 0, gepsAttachment.Data.Length);
                    fs.Flush();
                    fs.Close();
                    _downloadedAttachments.Add(gepsAttachment.FileName);
                    // Clearing the bytes frees memory, and a repeated event for the same decor is
                    // then skipped by the null check in HandleAttachDownloaded.
                    gepsAttachment.Data = null;
                    return true;
                }
            }
            catch (Exception ex)
            {
                var debugStackTrace = ex.StackTrace;
                Log.Debug(nameof(GepsAttachementSelectorAdapter), ex.Message + "\r\n" + debugStackTrace);
                // Returning false keeps HandleAttachDownloaded from trying to open a file that was
                // not written.
                return false;
            }
        }
    }
}
