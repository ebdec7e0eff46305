/*
 * Base adapter that adds an optional header row and footer row around a subclass's items.
 * ItemCount is the subclass's GetItemCount plus one for each enabled extra. GetItemViewType gives
 * the header position 0 and the footer the last position. For the rows between, it asks the
 * subclass for a standard or detail type, shifting the position back by one when a header is
 * present. OnCreateViewHolder and OnBindViewHolder switch on these four types and pass each case
 * to an abstract hook that the subclass implements.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public abstract class UniversalRecyclerAdapter : RecyclerView.Adapter
    {
        public const int HEADER_ITEM_VIEW_TYPE = 0;
        public const int STANDART_ITEM_VIEW_TYPE = 1;
        public const int DETAIL_ITEM_VIEW_TYPE = 2;
        public const int FOOTER_ITEM_VIEW_TYPE = 3;

        protected const int SIZE_DIFF = 1;

        public bool EnableHeader { get; set; }
        public bool EnableFooter { get; set; }

        #region getItemViewType
        public override int GetItemViewType(int position)
        {
            if (EnableFooter && EnableHeader)
                return GetItemViewTypeWithHeaderAndFooter(position);

            if (EnableHeader)
                return GetItemViewTypeWithHeader(position);

            if (EnableFooter)
                return GetItemViewTypeWithFooter(position);

            // With neither extra, adapter positions equal positions in the subclass's list.
            return GetStandartOrDetailItemType(position);
        }

        /// <summary>
        /// Receives an index into the subclass's own items, header already subtracted. It should
        /// return STANDART_ITEM_VIEW_TYPE or DETAIL_ITEM_VIEW_TYPE.
        /// </summary>
        protected abstract int GetStandartOrDetailItemType(int positionInBaseList);

        /// <summary>
        /// With 3 items, ItemCount is 5: position 0 is the header, 4 is the footer, and 1 to 3 map
        /// to items 0 to 2.
        /// </summary>
        private int GetItemViewTypeWithHeaderAndFooter(int position)
        {
            if (position == 0)
                return HEADER_ITEM_VIEW_TYPE;

            if (position == ItemCount - 1)
                return FOOTER_ITEM_VIEW_TYPE;

            if (ItemCount >= 2)
                return GetStandartOrDetailItemType(position - 1);

            return STANDART_ITEM_VIEW_TYPE;
        }

        /// <summary>
        /// With 2 items, ItemCount is 3 and position 2 maps to item 1.
        /// </summary>
        private int GetItemViewTypeWithHeader(int position)
        {
            if (position == 0)
                return HEADER_ITEM_VIEW_TYPE;

            if (ItemCount > 1)
                return GetStandartOrDetailItemType(position - 1);

            return STANDART_ITEM_VIEW_TYPE;
        }

        /// <summary>
        /// Only the last position is special, so other positions index the items directly.
        /// </summary>
        private int GetItemViewTypeWithFooter(int position)
        {
            if (position == ItemCount - 1)
                return FOOTER_ITEM_VIEW_TYPE;

            if (ItemCount > 1)
                return GetStandartOrDetailItemType(position);

            return STANDART_ITEM_VIEW_TYPE;
        }

        #endregion

        #region Item Count

        public override int ItemCount
        {
            get { return GetItemCount() + (EnableHeader ? 1 : 0) + (EnableFooter ? 1 : 0); }
        }

        protected abstract int GetItemCount();

        #endregion

        #region OnBindViewHolder
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // ItemViewType is the type GetItemViewType gave when this holder's row was laid out.
            switch (holder.ItemViewType)
            {
                case HEADER_ITEM_VIEW_TYPE:
                    OnBindHeaderViewHolder(holder);
                    break;
                case STANDART_ITEM_VIEW_TYPE:
                    // Standard and detail hooks get the raw adapter position, not an item index.
                    // When a header is enabled, subclasses must subtract one themselves.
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

        protected abstract void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder);
        protected abstract void OnBindStandartViewHolder(RecyclerView.ViewHolder holder, int position);
        protected abstract void OnBindDetailViewHolder(RecyclerView.ViewHolder holder, int position);
        protected abstract void OnBindFooterViewHolder(RecyclerView.ViewHolder holder);
        #endregion

        #region OnCreateViewHolder
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case HEADER_ITEM_VIEW_TYPE: return OnCreateHeaderViewHolder(parent);
                case STANDART_ITEM_VIEW_TYPE: return OnCreateStandartViewHolder(parent, viewType);
                case DETAIL_ITEM_VIEW_TYPE: return OnCreateDetailViewHolder(parent, viewType);
                case FOOTER_ITEM_VIEW_TYPE: return OnCreateFooterViewHolder(parent);
            }

            // Any type outside the four constants still gets a standard holder, and the hook
            // receives that type value.
            return OnCreateStandartViewHolder(parent, viewType);
        }

        protected abstract RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent);
        protected abstract RecyclerView.ViewHolder OnCreateStandartViewHolder(ViewGroup parent, int viewType);
        protected abstract RecyclerView.ViewHolder OnCreateDetailViewHolder(ViewGroup parent, int viewType);
        protected abstract RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent);
        #endregion

    }
}
