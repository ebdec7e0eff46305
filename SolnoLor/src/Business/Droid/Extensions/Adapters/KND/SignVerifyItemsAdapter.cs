/*
 * Builds a RecyclerView list of header, status-card and title-value rows from a list of typed
 * items supplied by the caller. Each item subclass sets its ViewType in its constructor.
 * GetItemViewType returns that value, and OnCreateViewHolder uses it to choose the layout and
 * holder class. OnBindViewHolder then tests the holder's class and casts the item to the subclass
 * that belongs with it. Item and holder must therefore agree: a mismatched item becomes null
 * through the "as" cast and throws on its first member access.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND
{
    /// <summary>
    /// Signature-verification results list: a header, status cards and plain title-value rows.
    /// </summary>
    public class SignVerifyItemsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The constructor replaces this empty list with the caller's list.
        /// </summary>
        private readonly List<AdapterItem> _items = new List<AdapterItem>();

        public SignVerifyItemsAdapter(List<AdapterItem> list)
        {
            // The caller's list is kept by reference; later edits need an explicit notify.
            _items = list;
        }

        public override int ItemCount => _items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];

            // Only one branch of this chain runs for each holder, chosen by holder class rather
            // than by the item's ViewType.
            if (holder is HeaderViewHolder headerViewHolder)
            {
                headerViewHolder.TitleView.Text = (item as HeaderAdapterItem).Title;
            }
            else if (holder is StatusViewHolder statusViewHolder)
            {
                var status = (item as StatusAdapterItem);

                // A null Icon clears any image left over from the previous row this recycled
                // holder showed.
                statusViewHolder.IconView.SetImageDrawable(status.Icon);
                statusViewHolder.HeadView.Text = status.Head;

				// Collapse the subhead when it is empty so the card does not leave a blank line; a
				// recycled view is made visible again in the other branch.
				if (String.IsNullOrEmpty(status.SubHead))
				{
					statusViewHolder.SubheadView.Visibility = ViewStates.Gone;
				}
				else
				{
					statusViewHolder.SubheadView.Visibility = ViewStates.Visible;
					// This reads the same item as status, cast a second time.
					statusViewHolder.SubheadView.Text = ((item as StatusAdapterItem).SubHead);
				}

                // Background is a drawable resource id set on the item's root view.
                statusViewHolder.BackgroundView
                    .SetBackgroundResource((item as StatusAdapterItem).Background);
            }
            else if (holder is ViewHolder viewHolder)
            {
                var viewItem = (item as SimpleAdapterItem);

                viewHolder.TitleView.Text = viewItem.Title;
                viewHolder.ValueView.Text = viewItem.Value;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // HEAD is 1, STATUS is 2 and SIMPLE is 3, so 3 or any value other than 1 and 2 creates
            // the simple row holder.
            switch (viewType)
            {
                case (int)AdapterItemViewType.HEAD:
                    return new HeaderViewHolder(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSigVerifyItemHeadHolderView, parent, false));
                case (int)AdapterItemViewType.STATUS:
                    return new StatusViewHolder(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSigVerifyItemStatusHolderView, parent, false));
                // Unknown view types fall back to the simple row layout.
                case (int)AdapterItemViewType.SIMPLE:
                default:
                    return new ViewHolder(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSigVerifyItemHolderView, parent, false));
            }
        }

        /// <summary>
        /// The enum value is returned unchanged, which keeps this in step with the case labels in
        /// OnCreateViewHolder.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return (int)_items[position].ViewType;
        }

        public abstract class AdapterItem
        {
            /// <summary>
            /// Only subclass constructors can assign this. A subclass that never sets it keeps 0,
            /// gets the simple holder, and throws on bind unless it is a SimpleAdapterItem.
            /// </summary>
            public AdapterItemViewType ViewType { get; protected set; }
        }

	    public enum AdapterItemViewType
	    {
		    /// <summary>
		    /// Numbered from 1 so no item type equals the default view type 0.
		    /// </summary>
		    HEAD = 1,
		    STATUS,
		    SIMPLE
	    }

        public class SimpleAdapterItem : AdapterItem
        {
            public string Title { set; get; }
            public string Value { set; get; }

            public SimpleAdapterItem()
            {
                ViewType = AdapterItemViewType.SIMPLE;
            }
        }

        public class HeaderAdapterItem : AdapterItem
        {
            public string Title { set; get; }

            public HeaderAdapterItem()
            {
                ViewType = AdapterItemViewType.HEAD;
            }
        }

        public class StatusAdapterItem : AdapterItem
        {
            public string Head { set; get; }
            public string SubHead { set; get; }
            public Drawable Icon { set; get; }
            /// <summary>
            /// This is a resource id passed to SetBackgroundResource on the whole row. Android
            /// treats 0 as removing the background.
            /// </summary>
            public int Background { set; get; }

            public StatusAdapterItem()
            {
                ViewType = AdapterItemViewType.STATUS;
            }
        }

        /// <summary>
        /// The class is private, so only this adapter creates and binds header rows.
        /// </summary>
        private class HeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView TitleView { get; }

            public HeaderViewHolder(View itemView) : base(itemView)
            {
                // The header layout's root must itself be a TextView.
                TitleView = (TextView) itemView;
            }
        }

        private class StatusViewHolder : RecyclerView.ViewHolder
        {
            public TextView HeadView { get; }
            public TextView SubheadView { get; }
            public ImageView IconView { get; }
            public View BackgroundView { get; }

            public StatusViewHolder(View itemView) : base(itemView)
            {
                // The whole row acts as the background target so the status color fills the card.
                BackgroundView = itemView;
                // Each lookup depends on an id in the status layout; a missing id gives a null
                // view that throws on bind.
                HeadView = itemView.FindViewById<TextView>(Resource.Id.Head);
                SubheadView = itemView.FindViewById<TextView>(Resource.Id.Subhead);
                IconView = itemView.FindViewById<ImageView>(Resource.Id.Icon);
            }
        }

        /// <summary>
        /// Within this adapter the unqualified name ViewHolder means this class, so the last bind
        /// branch matches only simple rows and not every RecyclerView.ViewHolder.
        /// </summary>
        private class ViewHolder : RecyclerView.ViewHolder
        {
            public TextView TitleView { get; }
            public TextView ValueView { get; }

            public ViewHolder(View itemView) : base(itemView)
            {
                // Title and Value are looked up by id, so both must exist in the simple row
                // layout.
                TitleView = itemView.FindViewById<TextView>(Resource.Id.Title);
                ValueView = itemView.FindViewById<TextView>(Resource.Id.Value);
            }
        }
    }
}
