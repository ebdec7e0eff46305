/*
 * Shows a view model's document blocks as one flat list of block headers, file rows and
 * separators, and lets the user open a file, verify a signature or reload blocks that failed.
 * Setup, run in OnStart, builds the adapter and subscribes to three view model events, and OnStop
 * removes the same handlers. Whichever event fires, the whole list is rebuilt from
 * ViewModel.Documents and passed to the adapter through ChangeItems. Row clicks come back through
 * the three callbacks given to the adapter's constructor.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using System;
using System.Xml.Serialization;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Android.Util;
using CheeseBind;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using System.Collections.Generic;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Extensions.Adapters.KND;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.Business.ViewModels.Knd.Entities.Documents;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels;
using Math = System.Math;
using SHA256 = System.Security.Cryptography.SHA256;

namespace SolnoLor.Business.Droid.Views.Knd.Fragment
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(Common.Business.ViewModels.Knd.KndDocumentsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class KndDocumentsFragment : BusyCapableMvxFragment<KndDocumentsViewModel>
    {
        protected RecyclerView ListView;

        private KndDocumentsAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.knd_act_documents, container, false);
            // The layout's root is the RecyclerView itself, so the inflated view is cast directly;
            // a different root type would make this cast throw.
            ListView = (RecyclerView)view;
            return view;
        }


        public override void OnStart()
        {
            base.OnStart();
            Setup();
        }

        public override void OnStop()
        {
            base.OnStop();
            // Removing the handlers here balances the subscriptions made in Setup; without it,
            // every return to the screen would add another handler and rebuild the list several
            // times per change.
            ViewModel.Documents.CollectionChanged -= Documents_CollectionChanged;
            ViewModel.PropertyChanged -= OnPropertyChanged;
            ViewModel.OnDataLoaded -= OnDataLoaded;
        }

        protected void Setup()
        {
            // Without a view model there is nothing to convert and no events to subscribe to, so
            // the list is left without an adapter.
            if (ViewModel == null)
            {
                return;
            }

            var dataItems = ConvertDocumentsToAdapterItems();
            _adapter = new KndDocumentsAdapter(dataItems,
                OpenFile,
                ClickOnSignVerify,
                ClickOnReloadErrorItems);
            var layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager(layoutManager);
            ListView.SetAdapter(_adapter);


            ViewModel.Documents.CollectionChanged += Documents_CollectionChanged;
            ViewModel.PropertyChanged += OnPropertyChanged;
            ViewModel.OnDataLoaded += OnDataLoaded;
        }

        private void OnDataLoaded(object sender, EventArgs e)
        {
            var dataItems = ConvertDocumentsToAdapterItems();
            _adapter.ChangeItems(dataItems);
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the Documents property itself triggers a rebuild; every other
            // property notification is ignored.
            if (e.PropertyName == nameof(KndDocumentsViewModel.Documents))
            {
                var dataItems = ConvertDocumentsToAdapterItems();
                _adapter.ChangeItems(dataItems);
            }
        }

        private void Documents_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var dataItems = ConvertDocumentsToAdapterItems();
            _adapter.ChangeItems(dataItems);
        }

        /// <summary>
        /// Flattens blocks into rows in display order: a separator before a block once the list is
        /// non-empty, then a header chosen by load status, then one row per file. Example: a loaded
        /// block with two files followed by a loading block with none gives head, file, file,
        /// separator, loading head, which is five rows. A block whose load status matches no case
        /// gets no header row.
        /// </summary>
        private List<KndDocumentsAdapter.DocumentsAdapterItem> ConvertDocumentsToAdapterItems()
        {
            var items = new List<KndDocumentsAdapter.DocumentsAdapterItem>();
            foreach (var block in ViewModel.Documents)
            {
                if (items.Count > 0)
                {
                    items.Add(new KndDocumentsAdapter.DocumentsAdapterItem());
                }
                switch (block.LoadStatus)
                {
                    case BlockLoadStatus.LoadComplete:
                        items.Add(new KndDocumentsAdapter.DocumentsAdapterItemHead
                        {
                            Head = block.Head,
                            SubHead = block.SubHead,
                            IconResource = ConvertStatusToImage(block.Status)
                        });
                        break;
                    case BlockLoadStatus.LoadError:
                        // Failed blocks show the cross icon whatever their status. The reload link
                        // is disabled while the view model is busy, and that flag is fixed when
                        // the rows are built, so it changes only on the next rebuild.
                        items.Add(new KndDocumentsAdapter.DocumentsAdapterItemHead
                        {
                            Head = block.Head,
                            SubHead = block.SubHead,
                            IconResource = Resource.Drawable.icn_knd_document_cross,
                            ShowReloadLink = block.ShowReloadLink,
                            ReloadLinkEnabled = !ViewModel.IsBusy
                        });
                        break;
                    case BlockLoadStatus.Loading:
                        items.Add(new KndDocumentsAdapter.DocumentsAdapterItemHeadLoading
                        {
                            Head = block.Head,
                            SubHead = block.SubHead
                        });
                        break;
                }

                // File rows follow any block with a non-null Files collection, whatever its load
                // status; a null collection adds no rows.
                if (block.Files != null)
                {
                    foreach (var blockFile in block.Files)
                    {
                        items.Add(new KndDocumentsAdapter.DocumentsAdapterItemFile
                        {
                            AttachmentId = blockFile.AttachmentId,
                            FileName = blockFile.FileName,
                            FileSize = blockFile.FileSizeText,
                            Sign = blockFile.Signed,
                            IconResource = ConvertMimeTypeToIcon(blockFile.MimeType)
                        });
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Matches the MIME string exactly and case-sensitively; any other value, null included,
        /// gets the generic icon.
        /// </summary>
        private int ConvertMimeTypeToIcon(string mimeType)
        {
            switch (mimeType)
            {
                case "application/doc":
                    return Resource.Drawable.icn_knd_doc;
                case "application/pdf":
                    return Resource.Drawable.icn_knd_pdf;
                case "application/xml":
                    return Resource.Drawable.icn_knd_xml;
                case "application/xls":
                    return Resource.Drawable.icn_knd_xls;
                case "application/ppt":
                    return Resource.Drawable.icn_knd_ppt;
                default:
                    return Resource.Drawable.icn_knd_any;
            }
        }

        /// <summary>
        /// Ready and Work have their own icons; every other status gets icn_knd_document_back.
        /// </summary>
        private int ConvertStatusToImage(BlockStatus status)
        {
            switch (status)
            {
                case BlockStatus.Ready:
                    return Resource.Drawable.icn_knd_document_ok;
                case BlockStatus.Work:
                    return Resource.Drawable.icn_knd_document_work;
                default:
                    return Resource.Drawable.icn_knd_document_back;
            }
        }

        /// <summary>
        /// Fetches the file through the view model, saves it with FileOperationsPlugin to get a URI
        /// and offers it to viewer apps through a chooser. A null file opens nothing. As an async
        /// void method it has no caller to receive exceptions, so any failure while loading, saving
        /// or starting the activity is logged and swallowed here.
        /// </summary>
        private async void OpenFile(string attachementId)
        {
            try
            {
                var file = await ViewModel.OnLoadFileAsync(attachementId);

                if (file != null)
                {
                    var uri = FileOperationsPlugin.SaveAttachment(file);

                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetDataAndType(uri, file.Mime);
                    // NoHistory keeps the viewer out of the activity history. Read permission on
                    // the URI lets the chosen app open the saved file.
                    intent.SetFlags(ActivityFlags.NoHistory);
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);

                    Log.Debug(nameof(KndDocumentsFragment), $"open file: {uri} {file.Mime}");
                    var openIntent = Intent.CreateChooser(intent, "Просмотр файла");
                    ParentActivity.StartActivity(openIntent);
                }
            }
            catch (Exception ex)
            {
                Log.Debug(nameof(KndDocumentsFragment), $"error in open file: {ex.Message}");
            }
        }

        /// <summary>
        /// Passes the clicked item's id straight to the view model's command, with no checks in the
        /// fragment.
        /// </summary>
        private void ClickOnSignVerify(string itemId)
        {
            ViewModel.SignVerifyCommand.Execute(itemId);
        }

        private async void ClickOnReloadErrorItems()
        {
            ViewModel.ReloadErrorItemsCommand.Execute();
        }
    }
}
