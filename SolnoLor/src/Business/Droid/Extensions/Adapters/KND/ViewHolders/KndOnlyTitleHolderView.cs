/*
 * Holds a row with only a title TextView, looked up once in the constructor so binding skips
 * repeated view searches.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
    class KndOnlyTitleHolderView : RecyclerView.ViewHolder
    {
        public TextView Title { get; private set; }

        public KndOnlyTitleHolderView(View itemView) : base(itemView)
        {
            Title = itemView.FindViewById<TextView>(Resource.Id.itemTextView);
        }
    }
}
