using Android.Support.V7.Widget;
using Android.Views;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    /// <summary>
    /// Extended RecyclerView.Adapter
    /// </summary>
    public abstract class HeaderRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// RecyclerView item type
        /// </summary>
        public const int EMPTY_ITEM_VIEW_TYPE = -666;
        /// <summary>
        /// RecyclerView item type
        /// </summary>
        public const int HEADER_ITEM_VIEW_TYPE = int.MaxValue;
        /// <summary>
        /// Diff between EnableHeader true/false positions
        /// </summary>
        protected const int SIZE_DIFF = 1;

        /// <summary>
        /// Switch between EnableHeader true/false
        /// </summary>
        /// <value>
        /// Is <value>true</value> - EnableHeader enable or disable
        /// </value>
        public bool EnableHeader { get; set; }

        /// <summary>
        /// Gets the item type
        /// </summary>
        /// <returns>Int type</returns>
        public override int GetItemViewType(int position)
        {
            // With EnableHeader, position 0 has the header type; main types are looked up with the header
            // offset removed, so adapter position 3 asks GetMainItemType(2).
            return EnableHeader && position == 0 ? HEADER_ITEM_VIEW_TYPE : GetMainItemType(EnableHeader ? position - 1 : position);
        }

        /// <summary>
        /// Bind empty/main View Hodlers
        /// </summary>
        /// <param name="holder">View Holder to Bind</param>
        /// <param name="position">Target position</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A null holder is ignored.
            if (holder != null)
            {
                // Dispatch is by the holder's view type, not by position, so header and empty
                // holders are bound without any index.
                if (holder.ItemViewType == HEADER_ITEM_VIEW_TYPE)
                {
                    OnBindHeaderViewHolder(holder);
                    return;
                }
                else if (holder.ItemViewType == EMPTY_ITEM_VIEW_TYPE)
                {
                    OnBindEmptyViewHolder(holder);
                    return;
                }
                // Main holders get the same index as GetItemViewType, e.g. with EnableHeader adapter
                // position 1 binds main item 0.
                OnBindMainViewHolder(holder, EnableHeader ? position - 1 : position);
            }
        }

        /// <summary>
        /// Gets subclassed item type.
        /// </summary>
        /// <param name="position">Target position</param>
        /// <returns>
        /// Item type to create
        /// </returns>
        protected abstract int GetMainItemType(int position);

        /// <summary>
        /// Ons the bind empty view holder.
        /// </summary>
        /// <param name="holder">Holder.</param>
        protected abstract void OnBindEmptyViewHolder(RecyclerView.ViewHolder holder);

        /// <summary>
        /// Ons the bind main view holder.
        /// </summary>
        /// <param name="holder">View Holder to Bind,</param>
        /// <param name="position">Target position</param>
        protected abstract void OnBindMainViewHolder(RecyclerView.ViewHolder holder, int position);

        /// <summary>
        /// Ons the bind header view holder.
        /// </summary>
        /// <param name="holder">Holder.</param>
        protected abstract void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder);

        /// <summary>
        /// Creates a new ViewHolder.
        /// </summary>
        /// <returns>The empty view holder.</returns>
        /// <param name="parent">Parent.</param>
        protected abstract RecyclerView.ViewHolder OnCreateEmptyViewHolder(ViewGroup parent);

        /// <summary>
        /// Creates a new ViewHolder.
        /// </summary>        /// <returns>The main view holder.</returns>
        /// <param name="viewType">View type.</param>
        /// <param name="parent">Parent.</param>
        protected abstract RecyclerView.ViewHolder OnCreateMainViewHolder(ViewGroup parent, int viewType);

        /// <summary>
        /// Creates a new ViewHolder.
        /// </summary>        /// <returns>The header view holder.</returns>
        /// <param name="parent">Parent.</param>
        protected abstract RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent);

        /// <summary>
        /// Creates a new ViewHolder
        /// </summary>
        /// <returns>New view holder</returns>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // HEADER_ITEM_VIEW_TYPE and EMPTY_ITEM_VIEW_TYPE are reserved; a GetMainItemType
            // result equal to either would be created as a header or empty holder instead.
            if (viewType == HEADER_ITEM_VIEW_TYPE)
            {
                return OnCreateHeaderViewHolder(parent);
            }
            else if (viewType == EMPTY_ITEM_VIEW_TYPE)
            {
                return OnCreateEmptyViewHolder(parent);
            }
            // Any other type goes to the subclass unchanged, so it must accept every value
            // GetMainItemType can return.
            return OnCreateMainViewHolder(parent, viewType);
        }
    }
}
