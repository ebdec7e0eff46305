/*
 * A RecyclerView adapter that shows a mixed list of document rows: section heads, heads in a
 * loading state, file entries and separators. GetItemViewType turns each item's ViewType into the
 * int that OnCreateViewHolder switches on to inflate a layout, and OnBindViewHolder then picks a
 * bind method by holder class. Taps are not handled here: file-name, sign-check and reload taps go
 * to the three delegates passed to the constructor. File taps and sign-check taps pass the
 * attachment id as a string. The list reference is shared with the caller and swapped through
 * ChangeItems, which also refreshes the view.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using SolnoLor.Business.Droid;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND
{
    /// <summary>
    /// Item classes carry their own view type, so one list can hold every kind of row and each
    /// position maps to its layout.
    /// </summary>
    public class KndDocumentsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The numbering starts at 1, so FILE, HEAD, SEPARATOR and HEAD_LOADING are 1, 2, 3 and 4,
        /// the same ints returned by GetItemViewType.
        /// </summary>
        public enum DocumentsAdapterItemType
        {
            FILE = 1,
            HEAD,
            SEPARATOR,
            HEAD_LOADING
    }
    /// <summary>
    /// A bare instance keeps the SEPARATOR default and is drawn as a separator row; each subclass
    /// sets its own type in its constructor.
    /// </summary>
    public class DocumentsAdapterItem
        {
            public DocumentsAdapterItemType ViewType = DocumentsAdapterItemType.SEPARATOR;
        }
        
        public class DocumentsAdapterItemHead : DocumentsAdapterItem
        {
            public string Head { get; set; }

            public string SubHead { get; set; }

            public int IconResource { get; set; }

            /// <summary>
            /// When true, BindHeadHolder shows SubHead as the reload link text instead of as the
            /// subtitle.
            /// </summary>
            public bool ShowReloadLink { get; set; }

            /// <summary>
            /// Drives both Enabled and Clickable on the reload link, so a disabled link shows but
            /// ignores taps.
            /// </summary>
            public bool ReloadLinkEnabled { get; set; }

            public DocumentsAdapterItemHead()
            {
                ViewType = DocumentsAdapterItemType.HEAD;
            }
        }

        public class DocumentsAdapterItemHeadLoading : DocumentsAdapterItem
        {
            public string Head { get; set; }

            public string SubHead { get; set; }

            public DocumentsAdapterItemHeadLoading()
            {
                ViewType = DocumentsAdapterItemType.HEAD_LOADING;
            }
        }

        public class DocumentsAdapterItemFile : DocumentsAdapterItem
        {
            public string FileName { get; set; }

            public string FileSize { get; set; }

            public int IconResource { get; set; }

            /// <summary>
            /// When true, the row shows a sign-check link that reports this item's AttachmentId.
            /// </summary>
            public bool Sign { get; set; }

            /// <summary>
            /// Stored in the view Tag of the file name and sign-check link and handed to the
            /// delegates as decimal text.
            /// </summary>
            public long AttachmentId { get; set; }

            public DocumentsAdapterItemFile()
            {
                ViewType = DocumentsAdapterItemType.FILE;
            }
        }

        public class KndDocumentsListSeparatorHolderView : RecyclerView.ViewHolder
        {
            public KndDocumentsListSeparatorHolderView(View itemView) : base(itemView){}
        }

        /// <summary>
        /// Looks up the row's child views once per inflated row, so binding a recycled row does not
        /// search the view tree again.
        /// </summary>
        public class KndDocumentsListFileHolderView : RecyclerView.ViewHolder
        {
            public TextView FileName { get; }

            public TextView FileSize { get; }

            public ImageView Icon { get; }

            public TextView SignCheckLink { get; }

            public KndDocumentsListFileHolderView(View itemView) : base(itemView)
            {
                FileName = itemView.FindViewById<TextView>(Resource.Id.fizDocAttDocLinkTitle);
                FileSize = itemView.FindViewById<TextView>(Resource.Id.fizDocAttDocLinkInfo);
                Icon = itemView.FindViewById<ImageView>(Resource.Id.appBullet);
                SignCheckLink = itemView.FindViewById<TextView>(Resource.Id.fskNsiSignFileDocumentsSignCheckLink);
            }
        }

        public class KndDocumentsListHeadHolderView : RecyclerView.ViewHolder
        {
            public TextView Title { get; }

            public TextView SubTitle { get; }

            public ImageView Icon { get; }

            public TextView ReloadLink { get; }

            public KndDocumentsListHeadHolderView(View itemView) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.subtitle1_tv);
                SubTitle = itemView.FindViewById<TextView>(Resource.Id.subtitle_tv);
                Icon = itemView.FindViewById<ImageView>(Resource.Id.appBullet);
                ReloadLink = itemView.FindViewById<TextView>(Resource.Id.fskNsiVersionStarRefreshLink);
            }
        }

        public class KndDocumentsListHeadLoadingHolderView : RecyclerView.ViewHolder
        {
            public TextView Title { get; }

            public TextView SubTitle { get; }

            public KndDocumentsListHeadLoadingHolderView(View itemView) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.subtitle1_tv);
                SubTitle = itemView.FindViewById<TextView>(Resource.Id.subtitle_tv);
            }
        }

        /// <summary>
        /// Replaced wholesale by the constructor and ChangeItems; the adapter reads it, and
        /// ChangeItems may clear it.
        /// </summary>
        private List<DocumentsAdapterItem> _items = new List<DocumentsAdapterItem>();

        private readonly Action<string> _openFileAction;
        private readonly Action<string> _signVerifyAction;
        private readonly Action _reloadErrorItemsAction;

        public KndDocumentsAdapter(List<DocumentsAdapterItem> list, Action<string> openFileAction, 
            Action<string> signVerifyAction, Action reloadErrorItemsAction)
        {
            _items = list;
            _openFileAction = openFileAction;
            _signVerifyAction = signVerifyAction;
            _reloadErrorItemsAction = reloadErrorItemsAction;
        }

		/// <summary>
		/// When a different list is passed, Clear empties the old list, which is the caller's if it
		/// came from the constructor or an earlier call, before the reference is swapped.
		/// </summary>
		public void ChangeItems(List<DocumentsAdapterItem> list)
		{
            if (!ReferenceEquals(_items, list))
                _items.Clear();
            _items = list;
			NotifyDataSetChanged();
		}

        public override int ItemCount => _items.Count;

        void ClickOnItem(object sender, EventArgs args)
        {
            var view = (View)sender;

            // BindFileHolder put the AttachmentId in Tag, so the id's text is what the open-file
            // delegate receives.
            string attachmentId = view.Tag.ToString();
            _openFileAction.Invoke(attachmentId);
        }

        void ClickOnSignVerify(object sender, EventArgs args)
        {
            var view = (View)sender;

            string attachmentId = view.Tag.ToString();
            _signVerifyAction.Invoke(attachmentId);
        }

        void ClickOnReloadErrorItems(object sender, EventArgs args)
        {
            // No tag is read here: the reload action needs no argument, so every head's reload
            // link calls the same delegate.
            _reloadErrorItemsAction.Invoke();
        }

        public override int GetItemViewType(int position)
        {
            // The int returned here is the viewType given to OnCreateViewHolder, which is how each
            // item gets a holder of the matching class.
            return (int)_items[position].ViewType;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];

            // Separator rows have nothing to bind.
            if (holder is KndDocumentsListSeparatorHolderView)
                return;

            // The casts rely on each item's ViewType matching its class, as the subclass
            // constructors set it; otherwise the cast throws InvalidCastException.
            if (holder is KndDocumentsListFileHolderView fileView)
                BindFileHolder(fileView, (DocumentsAdapterItemFile)item);
            else if (holder is KndDocumentsListHeadHolderView headView)
                BindHeadHolder(headView, (DocumentsAdapterItemHead)item);
            else if (holder is KndDocumentsListHeadLoadingHolderView loadingView)
                BindHeaderLoadingHolder(loadingView, (DocumentsAdapterItemHeadLoading)item);
            
        }

        private void BindFileHolder(KndDocumentsListFileHolderView fileView, DocumentsAdapterItemFile f)
        {
            fileView.FileName.Text = f.FileName;
            fileView.FileSize.Text = f.FileSize;
            fileView.Icon.SetImageResource(f.IconResource);

            // Holders are reused for other positions, so the handler is detached before it is
            // attached again. Without this, a recycled row would gain one more subscription per
            // bind, and one tap would open the file several times.
            fileView.FileName.Click -= ClickOnItem;
            fileView.FileName.Tag = f.AttachmentId;
            fileView.FileName.Click += ClickOnItem;

            // With Sign false the link is only hidden, so a recycled row cannot show another
            // file's sign-check link.
            if (f.Sign)
            {
                fileView.SignCheckLink.Visibility = ViewStates.Visible;
                fileView.SignCheckLink.Click -= ClickOnSignVerify;
                fileView.SignCheckLink.Tag = f.AttachmentId;
                fileView.SignCheckLink.Click += ClickOnSignVerify;
            }
            else
            {
                fileView.SignCheckLink.Visibility = ViewStates.Gone;
            }
        }

        private void BindHeadHolder(KndDocumentsListHeadHolderView headView, DocumentsAdapterItemHead f)
        {
            headView.Title.Text = f.Head;

            // The reload link and the subtitle share the SubHead text, and only one of them is
            // visible. For example, ShowReloadLink true with ReloadLinkEnabled false shows SubHead
            // in a greyed link that does not react to taps.
            if (f.ShowReloadLink)
            {
                headView.ReloadLink.Text = f.SubHead;
                headView.ReloadLink.Click -= ClickOnReloadErrorItems;
                headView.ReloadLink.Click += ClickOnReloadErrorItems;
                headView.ReloadLink.Enabled = f.ReloadLinkEnabled;
                headView.ReloadLink.Clickable = f.ReloadLinkEnabled;
                headView.ReloadLink.Visibility = ViewStates.Visible;
                headView.SubTitle.Visibility = ViewStates.Gone;
            }
            else
            {
                headView.ReloadLink.Visibility = ViewStates.Gone;
                // A null or empty SubHead hides the subtitle, so the row collapses to the title
                // alone.
                if (string.IsNullOrEmpty(f.SubHead))
                {
                    headView.SubTitle.Visibility = ViewStates.Gone;
                }
                else
                {
                    headView.SubTitle.Text = f.SubHead;
                    headView.SubTitle.Visibility = ViewStates.Visible;
                }
            }

            // The icon is set on both paths, so a recycled head row never keeps the previous
            // item's icon.
            headView.Icon.SetImageResource(f.IconResource);
        }

        private void BindHeaderLoadingHolder(KndDocumentsListHeadLoadingHolderView loadingView, DocumentsAdapterItemHeadLoading f)
        {
            loadingView.Title.Text = f.Head;

            // Same rule as the head row: the subtitle shows only when SubHead has text.
            if (string.IsNullOrEmpty(f.SubHead))
            {
                loadingView.SubTitle.Visibility = ViewStates.Gone;
            }
            else
            {
                loadingView.SubTitle.Text = f.SubHead;
                loadingView.SubTitle.Visibility = ViewStates.Visible;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case (int)DocumentsAdapterItemType.FILE:
                    return new KndDocumentsListFileHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.app_knd_documents_introduce_list_file_item, parent, false));
                case (int)DocumentsAdapterItemType.HEAD:
                    return new KndDocumentsListHeadHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.app_knd_documents_introduce_list_head_item, parent, false));
                case (int)DocumentsAdapterItemType.HEAD_LOADING:
                    return new KndDocumentsListHeadLoadingHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.app_knd_documents_introduce_list_head_loading_item, parent, false));
                // SEPARATOR and any unknown view type both inflate the separator layout.
                default:
                    return new KndDocumentsListSeparatorHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.app_knd_documents_introduce_list_separator_item, parent, false));
            }
        }
    }
}
