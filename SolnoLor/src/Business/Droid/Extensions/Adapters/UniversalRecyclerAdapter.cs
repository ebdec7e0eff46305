/*
 * Base adapter that wraps a subclass-supplied list with an optional header row at position 0 and
 * an optional footer row at the last position. ItemCount adds one to GetItemCount for each enabled
 * extra. GetItemViewType maps each position to header, footer, or the subclass's standard or
 * detail type. OnCreateViewHolder and OnBindViewHolder then dispatch by that type to the abstract
 * hooks.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public abstract class UniversalRecyclerAdapter : RecyclerView.Adapter
    {
        public const int HEADER_ITEM_VIEW_TYPE = 0;
        public const int STANDART_ITEM_VIEW_TYPE = 1;
        public const int DETAIL_ITEM_VIEW_TYPE = 2;
        public const int FOOTER_ITEM_VIEW_TYPE = 3;
        public bool EnableHeader { get; set; }

        public bool EnableFooter { get; set; }
        /// <summary>
        /// Position offset added for each enabled header or footer.
        /// </summary>
        protected const int SIZE_DIFF = 1;

        #region Abstract methods
        /// <summary>
        /// Receives a position in the subclass's own list, already shifted past any header.
        /// </summary>
        protected abstract int GetStandartOrDetailItemType(int positionInBaseList);

        protected abstract int GetItemCount();

        protected abstract void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder);
        protected abstract void OnBindStandartViewHolder(RecyclerView.ViewHolder holder, int position);
        protected abstract void OnBindDetailViewHolder(RecyclerView.ViewHolder holder, int position);
        protected abstract void OnBindFooterViewHolder(RecyclerView.ViewHolder holder);

        protected abstract RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent);
        protected abstract RecyclerView.ViewHolder OnCreateStandartViewHolder(ViewGroup parent, int viewType);
        protected abstract RecyclerView.ViewHolder OnCreateDetailViewHolder(ViewGroup parent, int viewType);
        protected abstract RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent);
        #endregion

        #region Overrided methods
        public override int GetItemViewType(int position)
        {
            if (this.EnableFooter && this.EnableHeader)
                return GetItemViewTypeWithHeaderAndFooter(position);

            if (this.EnableHeader)
                return GetItemViewTypeWithHeader(position);

            if (this.EnableFooter)
                return GetItemViewTypeWithFooter(position);

            return GetStandartOrDetailItemType(position);
        }

        /// <summary>
        /// Example with three base items: ItemCount is 5, position 0 is the header, 4 is the
        /// footer, and position 2 asks the subclass about base index 1.
        /// </summary>
        private int GetItemViewTypeWithHeaderAndFooter(int position)
        {
            if (position == 0)
                return HEADER_ITEM_VIEW_TYPE;

            if (position == ItemCount - 1)
                return FOOTER_ITEM_VIEW_TYPE;

            if (ItemCount >= 2)
                return GetStandartOrDetailItemType(position - SIZE_DIFF);

            return STANDART_ITEM_VIEW_TYPE;
        }

        private int GetItemViewTypeWithHeader(int position)
        {
            if (position == 0)
                return HEADER_ITEM_VIEW_TYPE;

            // ItemCount above one means at least one base item exists behind the header.
            if (ItemCount > SIZE_DIFF)
                return GetStandartOrDetailItemType(position - SIZE_DIFF);

            return STANDART_ITEM_VIEW_TYPE;
        }

        /// <summary>
        /// No header, so positions map to the base list unshifted; with two items, position 2 is
        /// the footer.
        /// </summary>
        private int GetItemViewTypeWithFooter(int position)
        {
            if (position == ItemCount - SIZE_DIFF)
                return FOOTER_ITEM_VIEW_TYPE;

            if (ItemCount > SIZE_DIFF)
                return GetStandartOrDetailItemType(position);

            return STANDART_ITEM_VIEW_TYPE;
        }

        public override int ItemCount => GetItemCount() + (EnableHeader ? SIZE_DIFF : 0) + (EnableFooter ? SIZE_DIFF : 0);

        /// <summary>
        /// Dispatch follows the holder's view type. The position passed on is the adapter position
        /// with the header offset included, and types outside the four constants bind nothing.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            switch (holder.ItemViewType)
            {
                case HEADER_ITEM_VIEW_TYPE:
                    OnBindHeaderViewHolder(holder);
                    break;
                case STANDART_ITEM_VIEW_TYPE:
                    OnBindStandartViewHolder(holder, position);
                    break;
                case DETAIL_ITEM_VIEW_TYPE:
                    OnBindDetailViewHolder(holder, position);
                    break;
                case FOOTER_ITEM_VIEW_TYPE:
                    OnBindFooterViewHolder(holder);
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case HEADER_ITEM_VIEW_TYPE:
                    return OnCreateHeaderViewHolder(parent);
                case STANDART_ITEM_VIEW_TYPE:
                    return OnCreateStandartViewHolder(parent, viewType);
                case DETAIL_ITEM_VIEW_TYPE:
                    return OnCreateDetailViewHolder(parent, viewType);
                case FOOTER_ITEM_VIEW_TYPE:
                    return OnCreateFooterViewHolder(parent);
                // Unknown view types fall back to a standard holder, which receives the type
                // value.
                default:
                    return OnCreateStandartViewHolder(parent, viewType);
            }
        } 
        #endregion
    }
}
