/*
 * Base adapter that pads the first row down by the search view's measured height. Subclasses
 * supply the rest of the adapter.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;


namespace SolnoLor.Client.Droid
{
    public abstract class SearchHeaderAdapter : RecyclerView.Adapter
    {
        View _searchView;
        public SearchHeaderAdapter(View searchView)
        {
            _searchView = searchView;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (position == 0)
            {
                var h = _searchView.MeasuredHeightAndState;
                holder.ItemView.SetPadding(0, h, 0, 0);
            }
            else
            {
                // Padding is reset to zero because a recycled holder may have been the first row
                // before.
                holder.ItemView.SetPadding(0, 0, 0, 0);
            }
        }
    }

    
}
